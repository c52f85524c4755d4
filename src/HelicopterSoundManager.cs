using UnityEngine;

public class HelicopterSoundManager : MonoBehaviour
{
    public void PlaybulletExplosionSound()
    {
        throw new System.NotImplementedException();
    }

    public void PlayHelicopterExplosionSound()
    {
        throw new System.NotImplementedException();
    }
}
