// A stand-in for the Unity engine: nothing is drawn; sprites and particles keep their state only.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public bool flipX;
    }

    public class ParticleSystem : Component
    {
        public int plays;
        public void Play() => plays++;
    }
}
