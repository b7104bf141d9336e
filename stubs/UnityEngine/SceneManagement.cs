// Stand-in for Unity (UnityEngine.SceneManagement): scenes are built by the builders the host
// registered; a load happens at the end of the frame, as in Unity.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int ActiveBuildIndex;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = ActiveBuildIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.RequestScene(sceneBuildIndex);
        }

        internal static void RaiseSceneLoaded()
        {
            Host.Invoke(() => sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single));
        }
    }
}
