// A stand-in for the Unity engine: the time follows the host's fixed frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time => Host.frame * Host.Paso;
        public static float deltaTime => Host.Paso;
    }

    public class WaitForSeconds
    {
        internal float segundos;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }
}
