// A stand-in for the Unity engine: the log writes to standard output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object mensaje) => System.Console.WriteLine(mensaje);
    }
}
