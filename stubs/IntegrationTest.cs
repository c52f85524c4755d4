// Stand-in for Unity Test Tools' IntegrationTest: Pass and Fail log and keep the outcome.
using UnityEngine;

public static class IntegrationTest
{
    public static bool? passed;
    public static string failReason;

    public static void Pass()
    {
        passed = true;
        Debug.Log("IntegrationTest passed");
    }

    public static void Fail(string reason)
    {
        passed = false;
        failReason = reason;
        Debug.LogError("IntegrationTest failed: " + reason);
    }

    internal static void Reset()
    {
        passed = null;
        failReason = null;
    }
}
