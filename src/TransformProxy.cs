/*
 * Holds a local position, rotation and scale as plain public fields.
 */
using UnityEngine;

public class TransformProxy : ComponentProxy
{
    public Vector3 localPosition;
    public Quaternion localRotation;
    public Vector3 localScale;
}
