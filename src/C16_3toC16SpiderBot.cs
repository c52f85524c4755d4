/*
 * Copies a C16_3 spider bot proxy into another proxy with the same component layout and returns
 * the filled target. The layout is Transform, NavMeshAgent, ExplosiveObject at 3, Enemy at 4,
 * Stats at 6 and AudioSource at 7. Agent size, speeds, distances, behaviour flags, explosion
 * settings and health are copied value by value. The Transform and AudioSource proxy objects are
 * handed over whole, so source and target share them afterwards.
 */
using UnityEngine;

public static class C16_3toC16SpiderBot {

    public static GameObjectProxy ConvertC16_3toC16SpiderBot(GameObjectProxy c16_3, GameObjectProxy c16) {

        // extract C16_3 proxies
        TransformProxy c16_3TransformProxy = c16_3.components[0].proxy as TransformProxy;
        NavMeshAgentProxy c16_3NavMeshAgentProxy = c16_3.components[1].proxy as NavMeshAgentProxy;
        ExplosiveObjectProxy c16_3ExplosiveObjectProxy = c16_3.components[3].proxy as ExplosiveObjectProxy;
        EnemyProxy c16_3EnemyProxy = c16_3.components[4].proxy as EnemyProxy;
        StatsProxy c16_3StatsProxy = c16_3.components[6].proxy as StatsProxy;
        AudioSourceProxy c16_3AudioSourceProxy = c16_3.components[7].proxy as AudioSourceProxy;
        // extract C16 proxies
        NavMeshAgentProxy c16NavMeshAgentProxy = c16.components[1].proxy as NavMeshAgentProxy;
        // The target is read with the same indices as the source, so it must also follow the
        // C16_3Bot order from GameObjectIdentifier. With a different order these proxies come back
        // null and the writes below throw.
        ExplosiveObjectProxy c16ExplosiveObjectProxy = c16.components[3].proxy as ExplosiveObjectProxy;
        EnemyProxy c16EnemyProxy = c16.components[4].proxy as EnemyProxy;
        StatsProxy c16StatsProxy = c16.components[6].proxy as StatsProxy;

        c16.prefabDetails = c16_3.prefabDetails;
        c16.name = c16_3.name;

        // Copy Transform
        c16.components[0].proxy = c16_3TransformProxy;

        // Copy NavMeshAgent
        c16NavMeshAgentProxy.radius = c16_3NavMeshAgentProxy.radius;
        c16NavMeshAgentProxy.height = c16_3NavMeshAgentProxy.height;

        // Copy Enemy
        c16EnemyProxy._speed.run = c16_3EnemyProxy._speed.run;
        c16EnemyProxy._speed.walk = c16_3EnemyProxy._speed.walk;
        c16EnemyProxy._speed.rotation = c16_3EnemyProxy._speed.rotation;

        // Copy AI
        c16EnemyProxy._behaviour.attack = c16_3EnemyProxy._behaviour.attack;
        c16EnemyProxy._distance.stop = c16_3EnemyProxy._distance.stop;
        c16EnemyProxy._distance.attack = c16_3EnemyProxy._distance.attack;
        c16EnemyProxy._distance.follow = c16_3EnemyProxy._distance.follow;
        c16EnemyProxy._distance.listen = c16_3EnemyProxy._distance.listen;
        c16EnemyProxy._behaviour.explode = c16_3EnemyProxy._behaviour.explode;

        // Copy ExplosiveObject
        c16ExplosiveObjectProxy.explosionDamage = c16_3ExplosiveObjectProxy.explosionDamage;
        c16ExplosiveObjectProxy.blastForce = c16_3ExplosiveObjectProxy.blastForce;
        c16ExplosiveObjectProxy.damageDelay = c16_3ExplosiveObjectProxy.damageDelay;
        c16ExplosiveObjectProxy.explosionHeight = c16_3ExplosiveObjectProxy.explosionHeight;
        c16ExplosiveObjectProxy.radius = c16_3ExplosiveObjectProxy.radius;
        c16ExplosiveObjectProxy.shockwaveHeight = c16_3ExplosiveObjectProxy.shockwaveHeight;

        // Copy Stats
        c16StatsProxy.health = c16_3StatsProxy.health;
        // Health and max health are copied separately, so a damaged source stays damaged: 40 of
        // 100 arrives as 40 of 100.
        c16StatsProxy.maxHealth = c16_3StatsProxy.maxHealth;

        // Copy AudioSource
        c16.components[7].proxy = c16_3AudioSourceProxy;

        // The return value is the c16 argument itself, not a new object.
        return c16;
    }
}
