// A stand-in for the Unity engine: the animator keeps its parameters and records the state it plays.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public string playedState;

        public void SetBool(string nombre, bool valor) => parametros[nombre] = valor;
        public void SetFloat(string nombre, float valor) => parametros[nombre] = valor;
        public void SetInteger(string nombre, int valor) => parametros[nombre] = valor;
        public bool GetBool(string nombre) => parametros.TryGetValue(nombre, out var v) && (bool)v;
        public float GetFloat(string nombre) => parametros.TryGetValue(nombre, out var v) ? (float)v : 0;
        public int GetInteger(string nombre) => parametros.TryGetValue(nombre, out var v) ? (int)v : 0;
        public void Play(string estado) => playedState = estado;
    }
}
