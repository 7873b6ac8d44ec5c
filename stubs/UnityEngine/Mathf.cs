// A stand-in for the Unity engine: the math helpers that the game calls.
namespace UnityEngine
{
    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
    }

    public static class Random
    {
        private static readonly System.Random azar = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max) => azar.Next(min, max);
    }
}
