/*
 * Registers this object's AudioSource with SoundSetting as a sound effect or as music, by tag.
 * Other tags register nothing.
 */
using UnityEngine;

public class VolumeSetter : MonoBehaviour
{

    void Start()
    {

        if (transform.tag == "Sfx")
        {
            SoundSetting.instance.AddSfxSource(GetComponent<AudioSource>());
        }
        if (transform.tag == "Music")
        {
            SoundSetting.instance.AddMusicSource(GetComponent<AudioSource>());
        }
    }
}
