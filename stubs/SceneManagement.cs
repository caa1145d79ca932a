// Stand-in for the Unity engine's scene loading, not the real one: no scene file is read; loading a
// scene names it the active one and destroys every object not kept by DontDestroyOnLoad.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() => new Scene { name = active };

        public static void LoadScene(string sceneName)
        {
            EngineLoop.LoadScene();
            active = sceneName;
        }
    }
}
