// Stand-in for the Unity engine: UnityEngine.SceneManagement.SceneManager.

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    /// <summary>The load finishes at the end of the current frame.</summary>
    public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }
}
