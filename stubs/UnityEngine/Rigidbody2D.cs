// A stand-in for the Unity engine: a body that gravity and its velocity move each fixed step.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;

        // The engine's default force mode: the force acts over one step.
        public void AddForce(Vector2 fuerza) => velocity += fuerza * (Host.Paso / mass);
    }
}
