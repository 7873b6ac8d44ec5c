// A stand-in for the Unity engine: the base of the game's scripts, with coroutines, invokes and messages.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator rutina) => Host.Resume(new Host.Rutina { owner = this, pasos = rutina });
        public void Invoke(string metodo, float tiempo) => InvokeRepeating(metodo, tiempo, 0);
        public void InvokeRepeating(string metodo, float tiempo, float cada) =>
            Host.llamadas.Add(new Host.Llamada { owner = this, metodo = metodo, hora = Time.time + tiempo, cada = cada });

        // The engine finds its messages by name, private or not.
        internal void Send(string mensaje, params object[] args) =>
            GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}
