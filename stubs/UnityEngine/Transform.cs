// A stand-in for the Unity engine: where an object stands, its scale and turn, and its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        private Vector3 posicion;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Transform parent;
        internal List<Transform> children = new List<Transform>();

        // The world position; a child moves with its parent.
        public Vector3 position
        {
            get => posicion;
            set
            {
                var delta = value - posicion;
                posicion = value;
                foreach (var hijo in children) hijo.position = hijo.position + delta;
            }
        }

        // Keeps the world position.
        public void SetParent(Transform nuevo)
        {
            parent?.children.Remove(this);
            parent = nuevo;
            nuevo?.children.Add(this);
        }
    }
}
