using System;
using UnityEngine;

/// <summary>
/// A world-space button: raises up when it is clicked.
/// </summary>
public class UIButton : MonoBehaviour
{
    public event Action up;

    private void OnMouseUp()
    {
        if (up != null)
        {
            up();
        }
    }
}
