/*
 * Turns a C10 enemy proxy into a C16 one by writing its values into the given c16 proxy and
 * returning it. Both must follow the component orders that GameObjectIdentifier lists for C10Enemy
 * and C16Enemy, because each proxy is fetched by a fixed index and a mismatched `as` yields null.
 * Size and speeds come from CharacterController and AI, distances and flags from AI, health from
 * CharacterDamage, and weapon settings from NPCAttack. c16 ends up holding c10's own Transform and
 * AudioSource proxy objects, so the two proxies share them.
 */
using UnityEngine;
using System;

public static class C10toC16Enemy {

    public static GameObjectProxy ConvertC10ToC16Enemy(GameObjectProxy c10, GameObjectProxy c16) {
        
        // extract C10 proxies
        TransformProxy c10TransformProxy = c10.components[0].proxy as TransformProxy;
        CharacterControllerProxy c10CharacterControllerProxy = c10.components[1].proxy as CharacterControllerProxy;
        AIProxy c10AIProxy = c10.components[2].proxy as AIProxy;
        CharacterDamageProxy c10CharacterDamageProxy = c10.components[3].proxy as CharacterDamageProxy;
        NPCAttackProxy c10NPCAttackProxy = c10.components[4].proxy as NPCAttackProxy;
        AudioSourceProxy c10AudioSourceProxy = c10.components[5].proxy as AudioSourceProxy;

        // extract C16 proxies
        NavMeshAgentProxy c16NavMeshAgentProxy = c16.components[1].proxy as NavMeshAgentProxy;
        EnemyProxy c16EnemyProxy = c16.components[3].proxy as EnemyProxy;
        EnemyWeaponProxy c16EnemyWeaponProxy = c16.components[5].proxy as EnemyWeaponProxy;
        StatsProxy c16StatsProxy = c16.components[6].proxy as StatsProxy;

        c16.prefabDetails = c10.prefabDetails;
        c16.name = c10.name;

        // Copy Transform
        c16.components[0].proxy = c10TransformProxy;

        // Copy Skin material
        c16EnemyProxy.skinMaterial = c10AIProxy.skinMaterial;

        // Copy NavMeshAgent
        c16NavMeshAgentProxy.radius = c10CharacterControllerProxy.radius;
        c16NavMeshAgentProxy.height = c10CharacterControllerProxy.height;
        c16EnemyProxy._speed.run = c10AIProxy.runSpeed;
        c16EnemyProxy._speed.walk = c10AIProxy.walkSpeed;
        // C10 supplies no value for this field here, so rotation speed is set to a fixed 10.
        c16EnemyProxy._speed.rotation = 10.0f;

        // Copy AI
        c16EnemyProxy._behaviour.attack = c10AIProxy.targetPlayer;
        c16EnemyProxy._distance.stop = c10AIProxy.dontComeCloserRange;
        // The names cross over: C10 shootRange feeds the C16 attack distance, while C10
        // attackRange feeds the follow distance.
        c16EnemyProxy._distance.attack = c10AIProxy.shootRange;
        c16EnemyProxy._distance.follow = c10AIProxy.attackRange;
        c16EnemyProxy._distance.listen = c10AIProxy.listenRange;
        c16EnemyProxy._behaviour.explode = c10AIProxy.Mine;

        // These writes go into the attackRange array already on the C16 proxy, so that array needs
        // at least three elements; the three values are fixed and not read from c10.
        c16EnemyProxy._properties.attackRange.value[0] = 0.3f;
        c16EnemyProxy._properties.attackRange.value[1] = 0.5f;
        c16EnemyProxy._properties.attackRange.value[2] = 0.8f;

        // Copy Stats (only health)
        c16StatsProxy.health = c16StatsProxy.maxHealth = c10CharacterDamageProxy.hitPoints;

        // BlockNPC-Sniper enemies get no burst or random shots,
        // a range of 160 and a fixed damage

        if (!c10.name.Contains("BlockNPC-Sniper")) {
            // Copy EnemyWeapon Properties (some of them)
            c16EnemyWeaponProxy.properties.range = c10NPCAttackProxy.range;
            // Both branches set the same fixed inaccuracy range of -0.9 to 0.9.
            c16EnemyWeaponProxy.properties.inaccuracy = new FloatRange(-0.9f, 0.9f);
            c16EnemyWeaponProxy.properties.fireRate = c10NPCAttackProxy.fireRate;
            c16EnemyWeaponProxy.properties.burstShots = c10NPCAttackProxy.burstShots;
            c16EnemyWeaponProxy.properties.force = c10NPCAttackProxy.force;
            c16EnemyWeaponProxy.properties.damage = c10NPCAttackProxy.damage;
            c16EnemyWeaponProxy.properties.maxBullets = c10NPCAttackProxy.bulletsPerClip;
            c16EnemyWeaponProxy.properties.flashTime = c10NPCAttackProxy.flashTime;
            c16EnemyWeaponProxy.properties.randomShots = c10NPCAttackProxy.randomShots;
        }
        else {
            // This branch runs when the name contains "BlockNPC-Sniper" anywhere, matched
            // case-sensitively, for example "BlockNPC-Sniper (2)". Force, clip size and flash time
            // still come from NPCAttack.
            c16EnemyWeaponProxy.properties.range = 160f;
            c16EnemyWeaponProxy.properties.inaccuracy = new FloatRange(-0.9f, 0.9f);
            c16EnemyWeaponProxy.properties.fireRate = 3f;
            c16EnemyWeaponProxy.properties.burstShots = 0;
            c16EnemyWeaponProxy.properties.force = c10NPCAttackProxy.force;
            c16EnemyWeaponProxy.properties.damage = 10;
            c16EnemyWeaponProxy.properties.maxBullets = c10NPCAttackProxy.bulletsPerClip;
            c16EnemyWeaponProxy.properties.flashTime = c10NPCAttackProxy.flashTime;
            c16EnemyWeaponProxy.properties.randomShots = 0;
        }
        


        // Copy AudioSource
        c16.components[7].proxy = c10AudioSourceProxy;

        // The return value is the c16 argument itself, now filled in, so a caller holding the
        // template sees the same changes.
        return c16;
    }
}
