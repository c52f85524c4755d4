using System;

[Serializable]
public class WeaponAttachment
{
    public bool unlocked;
}
