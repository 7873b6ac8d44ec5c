// A stand-in for the Unity engine: a 3D vector.
namespace UnityEngine
{
    /// <summary>
    /// Unity's Vector3 also has a two-argument constructor that sets z to 0; this stub offers only
    /// the three-argument one.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }
}
