// A stand-in for the Unity engine: colliders are boxes around their object, scaled with it.
namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal virtual Vector2 Tamaño => new Vector2(1, 1);

        public Bounds bounds
        {
            get
            {
                var escala = transform.localScale;
                return new Bounds(transform.position + (Vector3)offset, new Vector3(Tamaño.x * Mathf.Abs(escala.x), Tamaño.y * Mathf.Abs(escala.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Tamaño => size;
    }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Tamaño => size;
    }

    // Counts as a 1 x 1 box.
    public class PolygonCollider2D : Collider2D { }

    // Plain state: nothing passes through the platform here.
    public class PlatformEffector2D : Behaviour
    {
        public float rotationalOffset;
    }
}
