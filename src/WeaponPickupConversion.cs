/*
 * Converts a C10 weapon pickup proxy into a C17 one and returns the changed c17. It first logs
 * both component counts and each C10 component's details. WeaponPickup is read at index 2 and
 * WeaponPickupC17 at index 3.
 */
using UnityEngine;

public static class WeaponPickupConversion {

    public static GameObjectProxy ConvertC10ToC17WeaponPickup(GameObjectProxy c10, GameObjectProxy c17) {

        Debug.Log("C10 components length: " + c10.components.Length);
        foreach (ComponentDetails d in c10.components)
        {
            Debug.Log(d);
        }

        // extract C10 proxies
        TransformProxy c10TransformProxy = c10.components[0].proxy as TransformProxy;
        WeaponPickupProxy c10WeaponPickupProxy = c10.components[2].proxy as WeaponPickupProxy;

        // extract C17 proxies
        Debug.Log("C17 components length: " + c17.components.Length);
        // The count is logged before this fetch, so a c17 array that is too short shows its length
        // before the index throws.
        WeaponPickupC17Proxy c17WeaponPickupC17Proxy = c17.components[3].proxy as WeaponPickupC17Proxy;

        c17.prefabDetails = c10.prefabDetails;
        c17.name = c10.name;

        // Copy Transform
        c17.components[0].proxy = c10TransformProxy;

        // Copy WeaponPickup
        c17WeaponPickupC17Proxy.weaponID = (WeaponID)c10WeaponPickupProxy.weaponNumber;

        return c17;
    }
}
