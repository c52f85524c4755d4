/*
 * Copies a C10 ammo pickup proxy into the C17 proxy c17, which is changed in place and returned.
 * c10 needs AmmoPickup at component index 2 and c17 needs AmmoPickupC17 at index 3, or the `as`
 * casts yield null.
 */
using UnityEngine;

public static class AmmoPickupC17Conversion {

    public static GameObjectProxy ConvertC10ToC17AmmoPickup1(GameObjectProxy c10, GameObjectProxy c17) {

        // extract C10 proxies
        TransformProxy c10TransformProxy = c10.components[0].proxy as TransformProxy;
        AmmoPickupProxy c10AmmoPickupProxy = c10.components[2].proxy as AmmoPickupProxy;

        // extract C17 proxies
        AmmoPickupC17Proxy c17AmmoPickupC17Proxy = c17.components[3].proxy as AmmoPickupC17Proxy;

        c17.prefabDetails = c10.prefabDetails;
        c17.name = c10.name;

        // Copy Transform
        c17.components[0].proxy = c10TransformProxy;

        // The cast keeps the number unchanged, so weaponNumber 2 becomes the WeaponID whose value
        // is 2.
        c17AmmoPickupC17Proxy.weaponID = (WeaponID)c10AmmoPickupProxy.weaponNumber;
        c17AmmoPickupC17Proxy.ammoToAdd = c10AmmoPickupProxy.ammoToAdd;

        return c17;
    }
}
