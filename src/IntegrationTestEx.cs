/*
 * Integration-test helpers that log the expected and received values and pass, or fail with that
 * same text. PassIfEqual decides with object.Equals, so two nulls pass.
 */
using UnityEngine;

public static class IntegrationTestEx {

    public static void ReportIfPasses(object expected, object actual, bool passed) {
        string result = string.Format("Expected: {0}\nReceived: {1}\n", expected, actual);
        if (passed) {
            Debug.Log(result);
            IntegrationTest.Pass();
        }
        else {
            IntegrationTest.Fail(result);
        }
    }

    public static void PassIfEqual(object expected, object actual) {
        ReportIfPasses(expected, actual, Equals(expected, actual));
    }
}
