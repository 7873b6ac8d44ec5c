// A stand-in for the Unity engine: the keys that the host holds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, L, S, W }

    public static class Input
    {
        internal static HashSet<KeyCode> siguientes = new HashSet<KeyCode>(), ahora = new HashSet<KeyCode>(), antes = new HashSet<KeyCode>();

        internal static void Advance()
        {
            antes = ahora;
            ahora = new HashSet<KeyCode>(siguientes);
        }

        private static KeyCode Code(string nombre) => Enum.Parse<KeyCode>(nombre, true);

        public static bool GetKey(KeyCode k) => ahora.Contains(k);
        public static bool GetKeyDown(KeyCode k) => ahora.Contains(k) && !antes.Contains(k);
        public static bool GetKeyUp(KeyCode k) => !ahora.Contains(k) && antes.Contains(k);
        public static bool GetKey(string k) => GetKey(Code(k));
        public static bool GetKeyDown(string k) => GetKeyDown(Code(k));
        public static bool GetKeyUp(string k) => GetKeyUp(Code(k));

        public static float GetAxisRaw(string eje) => (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
    }
}
