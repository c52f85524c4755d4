/*
 * Plays two explosion clips through the object's AudioSource, which Awake finds once and the play
 * methods reuse.
 */
using UnityEngine;

/// <summary>
/// Plays the helicopter's explosion sounds through its AudioSource.
/// </summary>
public class HelicopterSoundManager : MonoBehaviour
{
    [SerializeField] private AudioClip bulletExplosionSound;
    [SerializeField] private AudioClip helicopterExplosionSound;
    private AudioSource audioSource;

    void Awake()
    {
        // Looked up in Awake, so both play methods need an AudioSource on this object.
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayBulletExplosionSound()
    {
        // PlayOneShot lets this clip overlap other sounds without stopping them.
        audioSource.PlayOneShot(bulletExplosionSound);
    }

    public void PlayHelicopterExplosionSound()
    {
        audioSource.PlayOneShot(helicopterExplosionSound);
    }
}
