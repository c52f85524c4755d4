using UnityEngine;

/// <summary>
/// The main menu under the UIManager; it is hidden while the weapon upgrade shop is open.
/// </summary>
public class UIMenu : MonoBehaviour
{
}
