/*
 * Holds an AI component's ranges, speeds, skin material and flags, which ComponentProxy copies by
 * matching field names.
 */
using UnityEngine;

public class AIProxy : ComponentProxy
{
    public float attackRange;
    public float dontComeCloserRange;
    public float listenRange;
    public bool Mine;
    public float runSpeed;
    public float shootRange;
    public Material skinMaterial;
    public bool targetPlayer;
    public float walkSpeed;
    public float rotationSpeed;
}
