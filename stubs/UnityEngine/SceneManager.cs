// Stand-in for the Unity engine: scenes by build index. The host builds a scene's objects when
// sceneLoaded is raised.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        // Destroys what is loaded, makes the index the active scene and lets the host build it.
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var gameObject in GameObject.live.ToList())
                Object.Destroy(gameObject);
            active = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
