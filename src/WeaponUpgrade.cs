using System;

[Serializable]
public class WeaponUpgrade
{
    public ID id;
    public int Cost;

    public enum ID
    {
        Scope
    }
}
