/*
 * Only the rigidbody's velocity, copied by name to and from the component.
 */
using UnityEngine;

public class RigidbodyProxy : ComponentProxy
{
    public Vector3 velocity;
}
