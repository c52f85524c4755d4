/*
 * Converts a C10 spider bot proxy into a C16 proxy and returns that filled target. The source is
 * ordered Transform, AudioSource, ExplosiveObject, CharacterController, AI; the target has
 * NavMeshAgent at 1, ExplosiveObject at 3, Enemy at 4 and AudioSource at 7. Size comes from
 * CharacterController, explosion values from ExplosiveObject, and speeds, distances, behaviour
 * flags and skin material from AI. The Transform and AudioSource proxy objects are handed over
 * whole, so source and target share them.
 */
using UnityEngine;

public static class SpiderBotConversion {

    public static GameObjectProxy ConvertC10toC16SpiderBot(GameObjectProxy c10, GameObjectProxy c16) {

        // extract C10 proxies
        TransformProxy c10TransformProxy = c10.components[0].proxy as TransformProxy;
        AudioSourceProxy c10AudioSourceProxy = c10.components[1].proxy as AudioSourceProxy;
        ExplosiveObjectProxy c10ExplosiveObjectProxy = c10.components[2].proxy as ExplosiveObjectProxy;
        CharacterControllerProxy c10CharacterControllerProxy = c10.components[3].proxy as CharacterControllerProxy;
        AIProxy c10AIProxy = c10.components[4].proxy as AIProxy;
        // extract C16 proxies
        NavMeshAgentProxy c16NavMeshAgentProxy = c16.components[1].proxy as NavMeshAgentProxy;
        ExplosiveObjectProxy c16ExplosiveObjectProxy = c16.components[3].proxy as ExplosiveObjectProxy;
        EnemyProxy c16EnemyProxy = c16.components[4].proxy as EnemyProxy;

        // The result carries the source's name and prefab details, not the template's.
        c16.prefabDetails = c10.prefabDetails;
        c16.name = c10.name;

        // Copy Transform
        c16.components[0].proxy = c10TransformProxy;

        // Copy Skin material
        c16EnemyProxy.skinMaterial = c10AIProxy.skinMaterial;

        // Copy NavMeshAgent
        c16NavMeshAgentProxy.radius = c10CharacterControllerProxy.radius;
        c16NavMeshAgentProxy.height = c10CharacterControllerProxy.height;

        // Copy Enemy
        c16EnemyProxy._speed.run = c10AIProxy.runSpeed;
        c16EnemyProxy._speed.walk = c10AIProxy.walkSpeed;
        // Rotation speed is read from AI here, whereas the C10 enemy conversion sets a fixed
        // value.
        c16EnemyProxy._speed.rotation = c10AIProxy.rotationSpeed;

        // Copy AI
        c16EnemyProxy._behaviour.attack = c10AIProxy.targetPlayer;
        c16EnemyProxy._distance.stop = c10AIProxy.dontComeCloserRange;
        // shootRange feeds the attack distance and attackRange feeds the follow distance, so the
        // two "attack" names do not line up.
        c16EnemyProxy._distance.attack = c10AIProxy.shootRange;
        c16EnemyProxy._distance.follow = c10AIProxy.attackRange;
        c16EnemyProxy._distance.listen = c10AIProxy.listenRange;
        c16EnemyProxy._behaviour.explode = c10AIProxy.Mine;

        // Copy ExplosiveObject
        c16ExplosiveObjectProxy.explosionDamage = c10ExplosiveObjectProxy.explosionDamage;
        c16ExplosiveObjectProxy.blastForce = c10ExplosiveObjectProxy.blastForce;
        c16ExplosiveObjectProxy.damageDelay = c10ExplosiveObjectProxy.damageDelay;
        c16ExplosiveObjectProxy.explosionHeight = c10ExplosiveObjectProxy.explosionHeight;
        c16ExplosiveObjectProxy.radius = c10ExplosiveObjectProxy.radius;
        c16ExplosiveObjectProxy.shockwaveHeight = c10ExplosiveObjectProxy.shockwaveHeight;

        // Copy AudioSource
        c16.components[7].proxy = c10AudioSourceProxy;

        // The return value is the c16 argument itself, now filled in.
        return c16;
    }
}
