// Builds the Level1 scene: just the objects its scripts look up or are given.
using UnityEngine;

public static class Level1Scene
{
    public static void Build()
    {
    }
}
