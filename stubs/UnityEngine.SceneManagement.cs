// Stand-in for Unity's UnityEngine.SceneManagement: loading a scene of the build by name.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame, as Unity's does.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
