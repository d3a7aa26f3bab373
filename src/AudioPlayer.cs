/*
 * Starts background music on scene start: it applies the saved music on/off flag and volume, then
 * plays one clip picked at random from audioClips.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{

    public AudioSource audioSource;
    public AudioClip[] audioClips;

    // Use this for initialization
    void Start()
    {
        audioSource.enabled = bool.Parse(PlayerPrefs.GetString("MusicEnabled"));
        audioSource.volume = (PlayerPrefs.GetFloat("MusicVolume"));
        int i = Random.Range(0, audioClips.Length);
        audioSource.clip = audioClips[i];
        audioSource.Play();
    }
}
