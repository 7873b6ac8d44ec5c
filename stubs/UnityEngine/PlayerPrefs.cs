// A stand-in for the Unity engine: saved values, kept in memory for the life of the process.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

        public static int GetInt(string clave, int porDefecto = 0) => valores.TryGetValue(clave, out var v) ? (int)v : porDefecto;
        public static float GetFloat(string clave, float porDefecto = 0) => valores.TryGetValue(clave, out var v) ? (float)v : porDefecto;
        public static void SetInt(string clave, int valor) => valores[clave] = valor;
        public static void SetFloat(string clave, float valor) => valores[clave] = valor;
        public static void DeleteAll() => valores.Clear();
    }
}
