// Stands in for the crash-reporting SDK that the game's CrittercismDelegate reports to (Crittercism,
// global namespace). Nothing is sent anywhere: each call is written to the log, and the user flows
// begun are kept until they end, fail or are cancelled; a call for a flow not begun is ignored.
using System.Collections.Generic;
using UnityEngine;

public static class Crittercism
{
    const string kLogPrefix = "Crash reporter: ";

    static readonly Dictionary<string, int> _userflowValues = new Dictionary<string, int>();

    public static void SetUsername(string username)
    {
        Debug.Log(kLogPrefix + "username " + username);
    }

    public static void SetValue(string key, string value)
    {
        Debug.Log(kLogPrefix + key + " = " + value);
    }

    public static void LeaveBreadcrumb(string breadcrumb)
    {
        Debug.Log(kLogPrefix + "breadcrumb " + breadcrumb);
    }

    /// <summary>
    /// Beginning a flow again starts it over with the new value.
    /// </summary>
    public static void BeginUserflow(string name, int valueInCents)
    {
        _userflowValues[name] = valueInCents;
        Debug.Log(kLogPrefix + "userflow " + name + " begun, value " + valueInCents);
    }

    public static void EndUserflow(string name)
    {
        FinishUserflow(name, "ended");
    }

    public static void FailUserflow(string name)
    {
        FinishUserflow(name, "failed");
    }

    public static void CancelUserflow(string name)
    {
        FinishUserflow(name, "cancelled");
    }

    public static void SetUserflowValue(string name, int valueInCents)
    {
        if (!_userflowValues.ContainsKey(name))
        {
            return;
        }
        _userflowValues[name] = valueInCents;
        Debug.Log(kLogPrefix + "userflow " + name + " value " + valueInCents);
    }

    static void FinishUserflow(string name, string outcome)
    {
        int valueInCents;
        if (!_userflowValues.TryGetValue(name, out valueInCents))
        {
            return;
        }
        _userflowValues.Remove(name);
        Debug.Log(kLogPrefix + "userflow " + name + " " + outcome + ", value " + valueInCents);
    }
}
