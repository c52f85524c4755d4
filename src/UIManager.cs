using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's UI root. It outlives scene loads and exists once: a later copy removes itself.
/// </summary>
public class UIManager : MonoBehaviour
{
    public GameObject m_PowerUpCanvas;
    public SaveLifeButton m_SaveLifeButton;
    public GameObject saveMe;

    private void Awake()
    {
        if (Locator.Get<UIManager>() != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Loads the scene and calls onLoaded once it has loaded.
    /// </summary>
    public static void LoadScene(string sceneName, Action onLoaded)
    {
        UnityEngine.Events.UnityAction<Scene, LoadSceneMode> loaded = null;
        loaded = (scene, mode) =>
        {
            SceneManager.sceneLoaded -= loaded;
            onLoaded();
        };
        SceneManager.sceneLoaded += loaded;
        SceneManager.LoadScene(sceneName);
    }
}
