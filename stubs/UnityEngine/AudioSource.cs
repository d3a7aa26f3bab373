// Stand-in for UnityEngine.AudioSource (Unity is not available here): silent; it plays for its clip's length.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        float end = -1f;

        public void Play() { end = Time.realtimeSinceStartup + clip.length; }

        public bool isPlaying { get { return enabled && Time.realtimeSinceStartup < end; } }
    }
}
