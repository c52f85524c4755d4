// Builds the Menu scene: just the objects its scripts look up or are given.
using UnityEngine;

public static class MenuScene
{
    public static void Build()
    {
    }
}
