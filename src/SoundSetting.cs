/*
 * Holds the music and sound-effect volume settings and applies them to every registered
 * AudioSource. Awake creates the source lists and registers the soundtrack. Start loads saved
 * values from AudioData into the sliders, the toggle buttons and the sources. Each public setter
 * changes one value and reapplies it. Every reapply also saves all four settings, so every slider
 * change is persisted.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameData;

public class SoundSetting : MonoBehaviour
{

    private static SoundSetting _instance;

    public static SoundSetting instance
    {
        get { return _instance; }
    }

    private List<AudioSource> musicSources;
                private List<AudioSource> sfxSources;

    public Slider musicSlider;
    public GameObject musicEnabledButton;
    public GameObject musicDisabledButton;

    public Slider sfxSlider;
    public GameObject sfxEnabledButton;
    public GameObject sfxDisabledButton;


    float musicVolume;
    bool musicEnabled;

    float sfxVolume;
    bool sfxEnabled;


    public AudioSource soundtrackMain;


    void Awake()
    {
        // Only the first SoundSetting to wake creates the lists and becomes the shared instance.
        if (_instance == null)
        {
            _instance = this;
            musicSources = new List<AudioSource>();
            sfxSources = new List<AudioSource>();

            //for background music
            musicSources.Add(soundtrackMain);
        }


    }

    public void SaveTheSettings()
    {
        AudioData.instance.SetAndSave(AudioData.DataName.MusicVolume, musicVolume.ToString());
        AudioData.instance.SetAndSave(AudioData.DataName.MusicEnabled , musicEnabled.ToString());
        AudioData.instance.SetAndSave(AudioData.DataName.SfxVolume , sfxVolume.ToString());
        AudioData.instance.SetAndSave(AudioData.DataName.SfxEnabled , sfxEnabled.ToString());
    }

    void Start()
    {
        Init();
    }


    public void Init()
    {
        musicVolume = AudioData.instance.GetVolume(AudioData.DataName.MusicVolume);
        musicEnabled = AudioData.instance.GetEnabled(AudioData.DataName.MusicEnabled);

        sfxVolume = AudioData.instance.GetVolume(AudioData.DataName.SfxVolume);
        sfxEnabled = AudioData.instance.GetEnabled(AudioData.DataName.SfxEnabled);

        // Sliders may be absent. Each pair of buttons shows whichever of enabled or disabled
        // matches the loaded flag.
        if (musicSlider != null)
        {
            musicSlider.value = musicVolume;
        }
        if (musicEnabled)
        {
            musicDisabledButton.SetActive(false);
            musicEnabledButton.SetActive(true);
        }
        else
        {
            musicDisabledButton.SetActive(true);
            musicEnabledButton.SetActive(false); 
        }



        if (sfxSlider != null)
        {
            sfxSlider.value = sfxVolume;
        }
        if (sfxEnabled)
        {
            sfxDisabledButton.SetActive(false);
            sfxEnabledButton.SetActive(true);
        }
        else
        {
            sfxDisabledButton.SetActive(true);
            sfxEnabledButton.SetActive(false);
        }

        // Sources that registered before Init took their volume from the fields' default values.
        // These two calls overwrite them with the loaded values, because each apply walks every
        // registered source.
        ApplyMusicVolume();
        ApplySfxVolume();
    }

    public void AddMusicSource(AudioSource source)
    {
        musicSources.Add(source);
        // A muted channel is set to volume 0 rather than disabled, so turning it back on restores
        // musicVolume.
        source.volume = musicEnabled ? musicVolume : 0f;
    }

    public void AddSfxSource(AudioSource source)
    {
        sfxSources.Add(source);
        source.volume = sfxEnabled ? sfxVolume : 0f;
    }


    public void SetMusicVolume()
    {
        // Takes the value from musicSlider, which must be assigned for this call.
        musicVolume = musicSlider.value;
        ApplyMusicVolume();
    }

    public void SetSfxVolume()
    {
        sfxVolume = sfxSlider.value;
        ApplySfxVolume();
    }

    public void MusicEnabled(bool enabled)
    {
        musicEnabled = enabled;
        ApplyMusicVolume();
    }


    public void SfxEnabled(bool enabled)
    {
        sfxEnabled = enabled;
        ApplySfxVolume();
    }


    void ApplyMusicVolume()
    {
        foreach (AudioSource s in musicSources)
        {
            s.volume = musicEnabled ? musicVolume : 0f;
        }
        // Saving here means Init, which calls both applies, writes all four settings twice.
        SaveTheSettings();
    }

    void ApplySfxVolume()
    {
        foreach (AudioSource s in sfxSources)
        {
            s.volume = sfxEnabled ? sfxVolume : 0f;
        }
        SaveTheSettings();
    }



}
