/*
 * Result of GameObjectProxyGroup.PlaceInScene: the parent used, plus counts of proxies placed and
 * not placed.
 */
using UnityEngine;

public class PlacedInSceneResults {
    public GameObject parent;
    public int objectsCreated;
    public int objectsNotCreated;
}
