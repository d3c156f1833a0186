// Stands in for Unity Test Tools' IntegrationTest (global namespace): no test runner is here, so
// the result goes to the log.
using UnityEngine;

public static class IntegrationTest
{
    public static void Pass()
    {
        Debug.Log("Integration test passed");
    }

    public static void Fail()
    {
        Debug.LogError("Integration test failed");
    }
}
