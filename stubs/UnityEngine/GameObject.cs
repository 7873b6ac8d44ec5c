// A stand-in for the Unity engine: an object of the scene and its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        // The objects of the running scene; a prefab kept by the host is not among them.
        internal static List<GameObject> scene = new List<GameObject>();

        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        private bool activo = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool active { get => activo; set => activo = value; }
        public bool activeInHierarchy => activo && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activo = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        // Calls the method by name on each script of the object, as the engine's animation events do.
        public void SendMessage(string metodo)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Send(metodo);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal static IEnumerable<GameObject> Live() => scene.Where(g => g.activeInHierarchy).ToList();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Live().Where(g => g.CompareTag(tag)).ToArray();
    }
}
