/*
 * At start, enables depth writes on the renderer's thirteenth material, replacing any
 * inspector-assigned material.
 */
using UnityEngine;

public class ZbufferFix : MonoBehaviour
{
    Renderer _renderer;
    [SerializeField] Material _mat;

    // Use this for initialization
    void Start()
    {
        _renderer = GetComponent<Renderer>();
        _mat = _renderer.materials[12];
        _mat.SetInt("_ZWrite", 1);
    }
}
