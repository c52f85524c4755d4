/*
 * Clicking this object's collider passes ButtonLocation to SceneManagement.Load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonClick : MonoBehaviour
{
	public string ButtonLocation;

	private void OnMouseDown()
	{
		SceneManagement.Load(this.ButtonLocation);
	}
}
