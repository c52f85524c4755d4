/*
 * A box collider's center, size, trigger flag and enabled state, copied by matching names.
 */
using UnityEngine;

public class BoxColliderProxy : ComponentProxy
{
    public Vector3 center;
    public Vector3 size;
    public bool isTrigger;
    public bool enabled;
}
