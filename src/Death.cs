/*
 * A trigger volume that sends Die to enemies entering it. When the player enters, it tells the
 * save-life button about the fall and opens the save-me popup, but only if Start found both the UI
 * manager and the player through Locator.
 */
using UnityEngine;

public class Death : MonoBehaviour
{
    private UIManager UI;
	public float damage;
	public string methodName = "Damage";
	private CharacterDamage NPCDamage;
	private int numberOfDeaths;
	private FPSPlayer player;

	private void Start() {
        UI = Locator.Get<UIManager>();
        player = Locator.Get<FPSPlayer>();
	}

	public void OnTriggerEnter(Collider o)
	{
		if (o.CompareTag("Enemy"))
		{
			o.SendMessage("Die", SendMessageOptions.DontRequireReceiver);
		}
        if (o.CompareTag("Player")&& player && UI) {
            UI.m_SaveLifeButton.FallingDown();
            UI.saveMe.gameObject.SetActive(true);
            Debug.LogFormat(o,  "<color=blue> Save popup actived it due to falling </color>");
        }
	}
}
