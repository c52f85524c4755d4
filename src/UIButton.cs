using System;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public event Action up;
}
