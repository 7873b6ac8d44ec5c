// A stand-in for the Unity engine: sounds are not heard, only counted as played.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public int plays;
        public void Play() { if (enabled) plays++; }
        public void PlayOneShot(AudioClip clip) => Play();
    }
}
