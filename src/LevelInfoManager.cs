/*
 * Fills a level information panel for a 1-based level number. It shows the level name, the enemy
 * count and time target from TimeManager, and a permanent weapon sprite chosen by whether that
 * weapon is unlocked. It also sets whether the difficulty and next controls are shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoManager : MonoBehaviour
{
    [SerializeField]
    PlayerWeaponSettings playerWeaponSettings;

    [SerializeField]
    private Text levelNameTxt;
    [SerializeField]
    private Text missionDescriptionTxt;

    [SerializeField]
    private string[] levelsNameList;

    // Permanent weapon texts and icons
    [SerializeField]
    [Header("Permanent weapon")]
    private Text permanentWeaponTxt;
    [SerializeField]
    private Image permanentWeaponImg;
    [SerializeField]
    private Sprite[] lockedWeaponsSprites;
    [SerializeField]
    private Sprite[] unlockedWeaponsSprites;

    [SerializeField]
    [Header("Difficulty and next button parents")]
    private GameObject difficulty;
    [SerializeField]
    private GameObject nextBtn;

    private int level;

    /// <summary>
    /// Every per-level array is read at level - 1, so level 1 uses index 0. The field is set first
    /// because both helpers read it.
    /// </summary>
    public void SetInfo(int level, bool isLocked){
        if (TimeManager.Instance) {
            this.level = level;
            levelNameTxt.text = levelsNameList[level - 1];
            missionDescriptionTxt.text = "Defeat " + TimeManager.Instance.m_EnemiesInLevel[level - 1] + " enemies";
			// With 3 minutes and 30 seconds stored for the level, this reads "within 3:30
			// minutes".
			permanentWeaponTxt.text = "Finish the mission within " + TimeManager.Instance.m_MinutesToBeat[level - 1] + ":" + TimeManager.Instance.m_SecondsToBeat[level - 1] + " minutes and get this permanent weapon.";
            SetPermanentWeaponImage ();
			HideWhenLocked (isLocked);
        } else {
            Debug.LogFormat ("<Color=blue>You need to run from menu level</Color>");
        }
    }

    private void SetPermanentWeaponImage()
    {
        // Unlockables, both sprite arrays and levelsNameList must each hold one entry per level.
        WeaponID unlockable = playerWeaponSettings.Unlockables [level - 1];
        if (Data.WeaponUnlocked (unlockable)) {
            permanentWeaponImg.sprite = unlockedWeaponsSprites[level - 1];
        } else {
            permanentWeaponImg.sprite = lockedWeaponsSprites[level - 1];
        }
    }

	/// <summary>
	/// Runs after the name is set, so a locked level gets " - Locked" appended to it.
	/// </summary>
	private void HideWhenLocked(bool isLocked){
		if(isLocked){
			difficulty.SetActive (false);
			nextBtn.SetActive (false);
			levelNameTxt.text = levelsNameList [level - 1] + " - Locked";
		}
		else{
			difficulty.SetActive (true);
			nextBtn.SetActive (true);			
		}

	}
}
