/*
 * Holds a reference transform and an edge-mode flag for a nav blip.
 */
using UnityEngine;

public class NavBlipReference : MonoBehaviour
{
    public Transform m_NavBlipReference;
    public bool m_EdgeMode;
}
