/*
 * Keeps an audio source's clip, which CollectAssets reports as an asset reference.
 */
using UnityEngine;

public class AudioSourceProxy : ComponentProxy
{
    public AudioClip clip;
}
