/*
 * When the scene is entered with ComesFromMenu set to 1, waits 0.1 seconds and then zooms to the
 * level stored under LevelToZoom.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelectionManager : MonoBehaviour
{
    [SerializeField]
    private LevelSelected[] levelSelectedList;

    private float timeToWaitForZoom;

    private int levelToZoom;

    void Start () {
        if (PlayerPrefs.GetInt ("ComesFromMenu") == 1) {
            timeToWaitForZoom = 0.1f;
            levelToZoom = PlayerPrefs.GetInt ("LevelToZoom");
            StartCoroutine ("ZoomInToLevel");
        }
    }

    IEnumerator ZoomInToLevel () {
        yield return new WaitForSeconds (timeToWaitForZoom);
        // Only levels 1 to 6 are accepted; level 3 uses list entry 2.
        if (levelToZoom > 0 && levelToZoom < 7) {
            levelSelectedList [levelToZoom - 1].SetLevelSelected (levelToZoom);
        }
    }
}
