// Stand-in for the Unity engine (not Unity's code): scene loading, the UI Image.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    /// <summary>Loads a scene of the build, registered by Host.Scenes, at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => LoadScene(Host.scenes.FindIndex(s => s.name == sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, "#" + sceneBuildIndex);

        static void LoadScene(int index, string asked)
        {
            if (index >= 0 && index < Host.scenes.Count) Host.pending = index;
            else Debug.Log($"Scene '{asked}' couldn't be loaded because it has not been added to the build");
        }

        public static Scene GetActiveScene() => new Scene { name = Host.scenes[Host.active].name, buildIndex = Host.active };
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}
