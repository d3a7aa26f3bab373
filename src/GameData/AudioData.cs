using UnityEngine;

namespace GameData
{
    /// <summary>
    /// Sound settings keyed by the DataName names: volumes as floats, on/off states as "True" / "False" strings,
    /// the way AudioPlayer reads them. Unsaved, a volume is 1 and a channel is on.
    /// </summary>
    public class AudioData
    {
        public enum DataName
        {
            MusicVolume,
            MusicEnabled,
            SfxVolume,
            SfxEnabled
        }

        static AudioData _instance;

        public static AudioData instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AudioData();
                }
                return _instance;
            }
        }

        public void SetAndSave(DataName name, string text)
        {
            if (name == DataName.MusicVolume || name == DataName.SfxVolume)
            {
                PlayerPrefs.SetFloat(name.ToString(), float.Parse(text));
            }
            else
            {
                PlayerPrefs.SetString(name.ToString(), text);
            }
            PlayerPrefs.Save();
        }

        public float GetVolume(DataName name)
        {
            return PlayerPrefs.GetFloat(name.ToString(), 1f);
        }

        public bool GetEnabled(DataName name)
        {
            return !PlayerPrefs.HasKey(name.ToString()) || bool.Parse(PlayerPrefs.GetString(name.ToString()));
        }
    }
}
