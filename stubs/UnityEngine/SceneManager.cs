// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): a load requested in a frame
// happens at its end; the host builds the scene's objects in its sceneLoaded handler.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static string active = "", pending;
        public static event System.Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => pending = sceneName;

        internal static void EndOfFrame()
        {
            if (pending == null) return;
            active = pending;
            pending = null;
            Host.Clear();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = "";
            pending = null;
            sceneLoaded = null;
        }
    }
}
