using UnityEngine;

public class UIMenu : MonoBehaviour
{
}
