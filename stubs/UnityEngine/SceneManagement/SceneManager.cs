// A stand-in for the Unity engine: scenes are built by what the host registered under their names.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string activa = "", pendiente;

        // Loads at the end of the frame.
        public static void LoadScene(string nombre) => pendiente = nombre;
        public static Scene GetActiveScene() => new Scene { name = activa };
    }
}
