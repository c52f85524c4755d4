/*
 * A renderer's shared materials; the array is cloned whenever it is copied.
 */
using UnityEngine;

public class MeshRendererProxy : ComponentProxy
{
    public Material[] sharedMaterials;
}
