using UnityEngine.SceneManagement;

/// <summary>
/// The game's scene loading, over Unity's SceneManager.
/// </summary>
public static class SceneManagement
{
    public static string Name
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    public static void Load(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
