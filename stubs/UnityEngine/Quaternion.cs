// A stand-in for the Unity engine: a rotation; the game only asks for none.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}
