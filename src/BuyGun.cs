/*
 * Shows a price or "Owned" label over a shop item and sells the item on click, with PlayerPrefs
 * holding both ownership and the "Currency" balance. Ownership is keyed by the GameObject's name.
 * OnGUI projects the object's position plus an offset into screen space each frame. OnMouseDown
 * rereads the balance so that spending done elsewhere is seen, and on success it writes the flag
 * and the reduced balance and then saves.
 */
using UnityEngine;

public class BuyGun : MonoBehaviour
{
	public int gunCost;

	private string gunName;

	public GUIStyle GunNameStyle;

	public GUIStyle GunBGStyle;

	public GameObject currentObject;

	public float offsetx;

	public float offsety;

	public AudioClip GunClicked;
	public AudioClip CashRegister;
	public AudioClip FailSound;

	private Vector3 offset;

	private float xpos;

	private float ypos;

	private float zpos;

	private bool isPurchased;

	private string gunInfo;

	private int goldAmount;

	private void Start()
	{
		this.currentObject = this.gameObject;
		this.gunName = this.currentObject.name;
		// Any stored value above zero counts as owned, and a missing key gives 0, so items start
		// unowned.
		this.isPurchased = PlayerPrefs.GetInt(this.gunName, 0) > 0;
		this.goldAmount = PlayerPrefs.GetInt("Currency", 0);
		GUI.depth = 2;
		// Font size scales with screen width: for example, a screen 900 pixels wide gives 900 / 45
		// = 20.
		this.GunNameStyle.fontSize = Screen.width / 45;
		this.GunBGStyle.fontSize = this.GunNameStyle.fontSize;
	}

	private void OnGUI()
	{
		this.offset.x = this.offsetx;
		this.offset.y = this.offsety;
		GUI.backgroundColor = new Color(0f, 0f, 0f, 0f);
		Vector3 screenPosition = Camera.main.WorldToScreenPoint(this.currentObject.transform.position + this.offset);
		// GUI y runs downward while screen points run upward, hence Screen.height minus y. The two
		// background labels, shifted by 2 pixels, form a shadow behind the main text.
		GUI.Label(new Rect(screenPosition.x + 2f, Screen.height - screenPosition.y + 2f, 1f, 1f), this.gunInfo, this.GunBGStyle);
		GUI.Label(new Rect(screenPosition.x - 2f, Screen.height - screenPosition.y + 2f, 1f, 1f), this.gunInfo, this.GunBGStyle);
		GUI.Label(new Rect(screenPosition.x, Screen.height - screenPosition.y, 1f, 1f), this.gunInfo, this.GunNameStyle);
		if (!this.isPurchased)
		{
			this.gunInfo = this.gunCost.ToString();
		}
		else
		{
			this.gunInfo = "Owned";
		}
		GUI.Label(new Rect(screenPosition.x, Screen.height - screenPosition.y, 10f, 10f), this.gunInfo, this.GunNameStyle);
	}

	private void OnMouseDown()
	{
        this.GetComponent<AudioSource>().clip = GunClicked;
        this.GetComponent<AudioSource>().Play();
        this.goldAmount = PlayerPrefs.GetInt("Currency", 0);
        if (!this.isPurchased)
		{
			if (this.goldAmount >= this.gunCost)
			{
				PlayerPrefs.SetInt(this.gunName, 1);
				PlayerPrefs.SetInt("Currency", this.goldAmount - this.gunCost);
				PlayerPrefs.Save();
				this.isPurchased = true;
                this.GetComponent<AudioSource>().clip = CashRegister;
                this.GetComponent<AudioSource>().Play();
            }
			else
			{
                this.GetComponent<AudioSource>().clip = FailSound;
                this.GetComponent<AudioSource>().Play();
            }
		}
	}
}
