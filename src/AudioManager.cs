/*
 * Plays named one-shot sound effects from a pool of child AudioSources. Awake creates the empty
 * pool and clip lookup, and Start builds the sources and registers each with SoundSetting.
 * PlaySingleSound borrows a source and plays the clip, and a coroutine returns the source once
 * playback stops.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class AudioManager : MonoBehaviour
{

    private static AudioManager _instance;

    public static AudioManager instance
    {
        get { return _instance; }
    }

    public AudioClip[] audioClips;
    public int audioSourcesCount;

    Stack<AudioSource> avaibleSources;
    Dictionary<string, AudioClip> audioDictionary;


    void Awake()
    {
        // Only the first AudioManager to wake becomes the shared instance.
        if (!_instance)
        {
            _instance = this;
        }

        audioDictionary = new Dictionary<string, AudioClip>();
        avaibleSources = new Stack<AudioSource>();

    }

    void Start()
    {
        Init();
    }


    void Init()
    {
        for (int i = 0; i < audioSourcesCount; i++)
        {
            GameObject child = new GameObject();

            AudioSource source = child.AddComponent<AudioSource>();
            source.playOnAwake = false;
            child.transform.parent = transform;
            child.transform.localPosition = Vector3.zero;
            child.name = "AudioSource " + i;
            avaibleSources.Push(source);

            // So this sounds can interact with volume setter
            SoundSetting.instance.AddSfxSource(source);

        }

        foreach (var clip in audioClips)
        {
            // Clip names are the lookup keys, so two clips with the same name make Add throw.
            audioDictionary.Add(clip.name, clip);
        }
    }


    public void PlaySingleSound(string clipName)
    {
        // Pop throws when every pooled source is still playing, so at most audioSourcesCount
        // sounds overlap.
        AudioSource source = avaibleSources.Pop();
        source.clip = audioDictionary[clipName];

        source.Play();

        StartCoroutine(DisableSource(source));
    }

    IEnumerator DisableSource(AudioSource a)
    {
        yield return new WaitWhile(()=>a.isPlaying);
        avaibleSources.Push(a);
    }


   }
