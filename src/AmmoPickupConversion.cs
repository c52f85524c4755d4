using UnityEngine;

public static class AmmoPickupConversion {

    public static GameObjectProxy ConvertC10ToC17AmmoPickup(GameObjectProxy c10, GameObjectProxy c17) {

        // extract C10 proxies
        TransformProxy c10TransformProxy = c10.components[0].proxy as TransformProxy;
        BoxColliderProxy c10BoxColliderProxy = c10.components[1].proxy as BoxColliderProxy;
        AmmoPickupProxy c10AmmoPickupProxy = c10.components[2].proxy as AmmoPickupProxy;
        RigidbodyProxy c10RigidbodyProxy = c10.components[3].proxy as RigidbodyProxy;
        MeshFilterProxy c10MeshFilterProxy = c10.components[4].proxy as MeshFilterProxy;
        MeshRendererProxy c10MeshRendererProxy = c10.components[5].proxy as MeshRendererProxy;

        // extract C17 proxies
        TransformProxy c17TransformProxy = c17.components[0].proxy as TransformProxy;
        BoxColliderProxy c17BoxColliderProxy = c17.components[1].proxy as BoxColliderProxy;
        RigidbodyProxy c17RigidbodyProxy = c17.components[2].proxy as RigidbodyProxy;
        AmmoPickupC17Proxy c17AmmoPickupC17Proxy = c17.components[3].proxy as AmmoPickupC17Proxy;
        MeshFilterProxy c17MeshFilterProxy = c17.components[4].proxy as MeshFilterProxy;
        MeshRendererProxy c17MeshRendererProxy = c17.components[5].proxy as MeshRendererProxy;

        c17.prefabDetails = c10.prefabDetails;
        c17.name = c10.name;

        // Copy Transform
        c17.components[0].proxy = c10TransformProxy;

        c17AmmoPickupC17Proxy.weaponID = (WeaponID)c10AmmoPickupProxy.weaponNumber;
        c17AmmoPickupC17Proxy.ammoToAdd = c10AmmoPickupProxy.ammoToAdd;

        return c17;
    }
}
