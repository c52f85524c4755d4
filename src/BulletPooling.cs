using UnityEngine;
using System.Collections.Generic;

public class BulletPooling : MonoBehaviour {
    [Header("Bullet")]
    [SerializeField]
    private GameObject helicopterBullet;
    [SerializeField]
    private int bulletPoolNumber;
    [SerializeField]
    [Header("Bomb")]
    private GameObject helicopterBomb;
    [SerializeField]
    private int bombPoolNumber;
    [SerializeField]
    [Header("Explosion particle")]
    private GameObject explosionPrefab;
    [SerializeField]
    private int explosionPoolNumber;

    private List<GameObject> bulletList;
    private List<GameObject> bombList;
    private List<GameObject> explosionList;

    /// <summary>
    /// Creates the pools according to the number of indicated bullets, bombs and explosion particles.
    /// </summary>
    void Start () {
        bulletList = new List<GameObject> ();
        for (int i = 0; i < bulletPoolNumber; i++) {
            bulletList.Add (Instantiate (helicopterBullet)as GameObject);
        }

        bombList = new List<GameObject> ();
        for (int i = 0; i < bombPoolNumber; i++) {
            bombList.Add (Instantiate (helicopterBomb)as GameObject);
        }

        explosionList = new List<GameObject> ();
        for (int i = 0; i < explosionPoolNumber; i++) {
            explosionList.Add (Instantiate (explosionPrefab)as GameObject);
        }


    }
    
    /// <summary>
    /// Selects an empty bullet gameobject avaible in the list and returns it.
    /// </summary>
    public GameObject GetBullet () {
        for (int i = 0; i < bulletPoolNumber; i++) {
            if (!bulletList [i].activeInHierarchy) {
                return bulletList [i];
            }
        }

        return null;
    }

    /// <summary>
    /// Selects an empty bomb gameobject avaible in the list and returns it.
    /// </summary>
    public GameObject GetBomb () {
        for (int i = 0; i < bombPoolNumber; i++) {
            if (!bombList [i].activeInHierarchy) {
                return bombList [i];
            }
        }

        return null;
    }
    
    /// <summary>
    /// Selects an empty bullet explosion gameobject avaible in the list and returns it.
    /// </summary>
    public GameObject GetExplosion () {
        for (int i = 0; i < explosionPoolNumber; i++) {
            if (!explosionList [i].activeInHierarchy) {
                return explosionList [i];
            }
        }

        return null;
    }
}
