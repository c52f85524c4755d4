using UnityEngine;
using System.Collections;

public class ExplosionDestroy : MonoBehaviour {
    [SerializeField]
    private float secondsToDestroy;
    
    /// <summary>
    /// Starts the coroutine fro destroying the bomb explosion
    /// </summary>
    void OnEnable()
    {
        StartCoroutine("DestroyExplosion");
    }
    
    /// <summary>
    /// Start the destroy bomb explosion coroutine to destroy the 
    /// explosion after a period of time.
    /// </summary>
    void Start()
    {
        StartCoroutine("DestroyExplosion");
    }
    
    /// <summary>
    /// Waits a specific amout of time and destroy the gameobject
    /// </summary>
    IEnumerator DestroyExplosion()
    {
        yield return new WaitForSeconds(secondsToDestroy);
        gameObject.SetActive(false);
    }
}
