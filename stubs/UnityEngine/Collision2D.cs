// A stand-in for the Unity engine: what a collision message tells of the other side.
namespace UnityEngine
{
    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collider2D collider;
        internal Vector2 normal;
        public Transform transform => collider.transform;
        public ContactPoint2D GetContact(int indice) => new ContactPoint2D { normal = normal };
    }
}
