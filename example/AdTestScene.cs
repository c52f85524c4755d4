// Builds the AdTest scene: just the objects its scripts look up or are given.
using UnityEngine;

public static class AdTestScene
{
    public static void Build()
    {
    }
}
