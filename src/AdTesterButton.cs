/*
 * Replaces the current scene with the scene named AdTestScene when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AdTesterButton : MonoBehaviour
{
	public void LoadAdTestScene()
    {
        SceneManager.LoadScene("AdTestScene");
    }
}
