using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FlyingObjectDamaged : MonoBehaviour
{
    [Header("Damage System Settings.")]
    [Tooltip("Health points of the helicopter")]
    [SerializeField]
    private float health;
    [Tooltip("Value for damaging the vehicle, this value is multiplied for the original weapon value per shot")]
    [SerializeField]
    private int damageValue;
    
    [Header("Vehicle meshes")]
    [Tooltip("Mesh renderer from each of the parts from the model")]
    [SerializeField]
    private List<MeshRenderer> vehicleRenderers;
    [Tooltip("Skin mesh renderer from each of the parts from the model")]
    [SerializeField]
    private List<SkinnedMeshRenderer> vehicleSkinRenderers;

    private Coroutine flashCoroutine;
    private Color originalColour;
    
    /// <summary>
    /// Obtains the original colour of the helicopter are the original colour of each material in the helicopter.
    /// </summary>
    void Start()
    {
        if (vehicleRenderers.Count > 0)
            originalColour = vehicleRenderers[0].material.color;
        else if (vehicleSkinRenderers.Count > 0)
            originalColour = vehicleSkinRenderers[0].material.color;
    }

    /// <summary>
    /// Called to start applying damage to the helicopter
    /// </summary>
    /// <param name="damage">The value for the damage applying to helicopter</param>
    public void ApplyDamage(int damage)
    {
        Debug.Log ("Taking damage");
        int damageAmount = damage * damageValue;
        if(health <= 0)
           return;
        health -= damageAmount;
        if(flashCoroutine != null)
            StopCoroutine(flashCoroutine);
        
        if (health <= 0)
        {
            Debug.Log("Is dead");
            gameObject.SendMessage("DestroyVehicle");
        }
        else
        {
            flashCoroutine = StartCoroutine(FlashDamage());
        }
    }

    /// <summary>
    /// Enters to render and vehicle parts list, make all of the parts colour red, waits for half second and finally, retuns the original colours.
    /// </summary>
    /// <returns>Returns half second</returns>
    private IEnumerator FlashDamage()
    {
        if (vehicleRenderers.Count > 0)
        {
            foreach (MeshRenderer mesh in vehicleRenderers)
            {
                mesh.material.color = Color.red;
            }
            yield return new WaitForSeconds(0.5f);
            foreach (MeshRenderer mesh in vehicleRenderers)
            {
                mesh.material.color = originalColour;
            }

        }
        if (vehicleSkinRenderers.Count > 0)
        {
            foreach (SkinnedMeshRenderer mesh in vehicleSkinRenderers)
            {
                Material[] materials = mesh.materials;
                foreach (Material material in materials)
                    material.color = Color.red;
            }
            yield return new WaitForSeconds(0.5f);
            foreach (SkinnedMeshRenderer mesh in vehicleSkinRenderers)
            {
                Material[] materials = mesh.materials;
                foreach (Material material in materials)
                    material.color = originalColour;
            }

        }
    }

    /// <summary>
    /// Obtains the helicopter material for obtaining the proper colour cubes
    /// </summary>
    /// <returns>The helicopter material</returns>
    public Material GetVehicleMaterial()
    {
        if (vehicleRenderers.Count > 0)
            return (vehicleRenderers[0].material);
        else if (vehicleSkinRenderers.Count > 0)
            return (vehicleSkinRenderers[0].materials[1]);
        else
            return null;
    }
}
