// Plain stand-in for the Bugly crash-reporting agent: nothing is reported; it logs that it started.
using UnityEngine;

public static class BuglyAgent
{
    public static void InitWithAppId(string appId)
    {
        Debug.Log("Bugly initialised: " + appId);
    }
}
