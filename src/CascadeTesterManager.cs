/*
 * Drives a test screen that plays ads by placement through AdCentral and shows or hides a left
 * column. Whenever the column's visibility changes, the debugging panel's left anchor moves to sit
 * beside the column, or back to 10% of the width when the column is hidden.
 */
using Sylenex.CascadeAds;
using UnityEngine;

public class CascadeTesterManager : MonoBehaviour
{
	[SerializeField]
	private RectTransform debuggingRect;

	[SerializeField]
	private RectTransform leftColumnRect;

	[SerializeField]
	private GameObject leftColumn;

	private void Start()
	{
		this.ActiveToggleLeftColumn(false);
	}

	public void PlayAd(string placement)
	{
		AdCentral.ShowAd(placement);
	}

    public void ToggleLeftColumn()
	{
		this.leftColumn.SetActive(!this.leftColumn.activeSelf);
		this.UpdateDebuggingRect();
	}

	private void ActiveToggleLeftColumn(bool value)
	{
		this.leftColumn.SetActive(value);
		this.UpdateDebuggingRect();
	}

	private void UpdateDebuggingRect()
	{
		if (this.leftColumn.activeSelf)
		{
			this.debuggingRect.anchorMin = new Vector2(this.leftColumnRect.anchorMax.x, this.debuggingRect.anchorMin.y);
			// Zeroing offsetMin.x keeps the panel's left edge exactly on its anchor.
			this.debuggingRect.offsetMin = new Vector2(0f, this.debuggingRect.offsetMin.y);
		}
		else
		{
			this.debuggingRect.anchorMin = new Vector2(0.1f, this.debuggingRect.anchorMin.y);
			this.debuggingRect.offsetMin = new Vector2(0f, this.debuggingRect.offsetMin.y);
		}
	}
}
