/*
 * Classifies an object by the exact ordered list of its component type names. The constructor
 * fills a static table once, with one expected name list per RecognizedType. Identify then walks
 * the enum and returns the first type whose list equals the input element by element, or
 * Unrecognized when none does. The names come from GetComponentNames, on either a GameObject or a
 * GameObjectProxy.
 */
using UnityEngine;
using System;
using System.Linq;

public class GameObjectIdentifier {

    // The order of these components is important.
    private static string[][] RecognizedTypes;

    /// <summary>
    /// Rows are stored at each member's integer value in an array sized by the member count, so
    /// RecognizedType values must run 0, 1, 2 and so on without gaps. Every member also needs a
    /// row, because Identify compares the input against all of them.
    /// </summary>
    public GameObjectIdentifier() {

        if (RecognizedTypes == null) {
            RecognizedTypes = new string[Enum.GetValues(typeof(RecognizedType)).Length][];
            // An empty name list matches this empty row and so comes back as Unrecognized
            // directly.
            RecognizedTypes[(int)RecognizedType.Unrecognized] =
                new string[] { };
            RecognizedTypes[(int)RecognizedType.C10Enemy] =
                new string[] { "Transform", "CharacterController", "AI", "CharacterDamage", "NPCAttack", "AudioSource" };
            RecognizedTypes[(int)RecognizedType.C16Enemy] =
              new string[] { "Transform", "NavMeshAgent", "BoxCollider", "Enemy", "EnemyStateMachine", "EnemyWeapon", "Stats", "AudioSource","Rigidbody" };

            RecognizedTypes[(int)RecognizedType.C10WeaponPickup] =
                new string[] { "Transform", "BoxCollider", "WeaponPickup", "Rigidbody" };
            RecognizedTypes[(int)RecognizedType.C17WeaponPickup] =
                new string[] { "Transform", "BoxCollider", "Rigidbody", "WeaponPickupC17" };

            RecognizedTypes[(int)RecognizedType.C10AmmoPickup] =
                new string[] { "Transform", "BoxCollider", "AmmoPickup", "Rigidbody", "MeshFilter", "MeshRenderer" };
            RecognizedTypes[(int)RecognizedType.C17AmmoPickup] =
                new string[] { "Transform", "BoxCollider", "Rigidbody", "AmmoPickupC17", "MeshFilter", "MeshRenderer" };

            RecognizedTypes[(int)RecognizedType.C10HealthPickup] =
                new string[] { "Transform", "MeshFilter", "MeshRenderer", "HealthPickup", "Rigidbody", "BoxCollider"};
         

            RecognizedTypes[(int)RecognizedType.C10AmmoPickup1] =
                new string[] { "Transform", "BoxCollider", "AmmoPickup", "Rigidbody" };

            RecognizedTypes[(int)RecognizedType.C17AmmoPickup1] =
                new string[] { "Transform", "BoxCollider", "Rigidbody", "AmmoPickupC17" };
            RecognizedTypes[(int)RecognizedType.SpiderBotExplosives] =
                new string[] { "Transform", "MeshFilter", "MeshRenderer", "MeshCollider", "Rigidbody", "AudioSource", "ExplosiveObject" };
            RecognizedTypes[(int)RecognizedType.SpiderBotExplosivesWithSoundPlayer] =
                new string[] { "Transform", "MeshFilter", "MeshRenderer", "MeshCollider", "Rigidbody", "AudioSource", "ExplosiveObject", "Stats" };
            RecognizedTypes[(int)RecognizedType.C16_3Bot] =
                new string[] { "Transform", "NavMeshAgent", "BoxCollider", "ExplosiveObject","Enemy", "EnemyStateMachine", "Stats","AudioSource","Rigidbody" };
            // This row differs from C16_3Bot only by the trailing Rigidbody, so a bot without one
            // is still recognized, under this type.
            RecognizedTypes[(int)RecognizedType.C16_3Bot_WithoutRigidbody] =
                new string[] { "Transform", "NavMeshAgent", "BoxCollider", "ExplosiveObject", "Enemy", "EnemyStateMachine", "Stats", "AudioSource" };
            RecognizedTypes[(int)RecognizedType.C10Bot] =
                new string[] { "Transform", "AudioSource", "ExplosiveObject", "CharacterController", "AI" };
            RecognizedTypes[(int)RecognizedType.RemoveBody] =
                new string[] { "Transform", "RemoveBody" };
			RecognizedTypes[(int)RecognizedType.WeaponPickUp] =
				new string[] { "Transform", "BoxCollider", "WeaponPickup", "RigidBody" };
        }
    }

    public RecognizedType Identify(string[] componentNames) {
        // Enum.GetValues returns members ordered by value, so if two rows were identical the
        // lower-valued type would win.
        foreach (RecognizedType rt in Enum.GetValues(typeof(RecognizedType))) {
            // SequenceEqual needs the same length, order and case. For example, Transform,
            // BoxCollider, AmmoPickup, Rigidbody matches C10AmmoPickup1 but not C10AmmoPickup,
            // which also needs MeshFilter and MeshRenderer.
            if (RecognizedTypes[(int)rt].SequenceEqual(componentNames))
                return rt;
        }
        return RecognizedType.Unrecognized;
    }

    public RecognizedType Identify(GameObject go) {
        return Identify(go.GetComponentNames());
    }

    public RecognizedType Identify(GameObjectProxy gop) {
        return Identify(gop.GetComponentNames());
    }
}
