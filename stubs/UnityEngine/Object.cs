// A stand-in for the Unity engine: the base of every engine object, its life and the finds over it.
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Takes effect at the end of the frame.
        public static void Destroy(GameObject o) => Host.toDestroy.Add(o);

        // A live copy of the original, with copies of its components and their field values.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.components.Clear();
            foreach (var c in original.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m) m.started = false;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.parent = null;
            copy.transform.children = new System.Collections.Generic.List<Transform>();
            copy.transform.position = position;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.Live().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }
}
