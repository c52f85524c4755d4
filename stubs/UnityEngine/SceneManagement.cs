// Stand-in for Unity's SceneManager: a load is carried out at the end of the frame by the Engine,
// from the builder the host registered under that name.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        private readonly string sceneName;

        internal Scene(string name, int buildIndex)
        {
            sceneName = name;
            this.buildIndex = buildIndex;
        }

        public string name
        {
            get { return sceneName ?? ""; }
        }

        public readonly int buildIndex;
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Engine.RequestScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return Engine.activeScene;
        }

        internal static void RaiseLoaded(Scene scene)
        {
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }
}
