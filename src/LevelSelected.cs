/*
 * Forwards a click on a level object to NewLevelSelectManager, ignoring it while the UIManager
 * power-up canvas is showing, and holds a locked flag that starts true.
 */
using UnityEngine;

public class LevelSelected : MonoBehaviour
{
    private UIManager UI;

    [SerializeField]
    private int level;
    [SerializeField]
    private bool isLocked = true;

	void OnMouseDown(){
        if (!UI) {
            UI = Locator.Get<UIManager> ();
        }

        if (UI && UI.m_PowerUpCanvas.activeSelf) {
            return;
        }

        SetLevelSelected ();
	}

	void SetLevelSelected () {
		NewLevelSelectManager.instance.SetLevel (level);
	}

    public void SetLevelSelected (int levelToZoom) {
        NewLevelSelectManager.instance.SetLevel (levelToZoom);
    }

	public void UnlockLevel(){
		isLocked = false;
	}

	/// <summary>
	/// Returns true while the level is locked.
	/// </summary>
	public bool GetState(){
		return isLocked;
	}
}
