using UnityEngine;

/// <summary>
/// The game's own log front over Unity's Debug: DebugSettings switches it on and off with
/// loggingEnabled, which leaves Unity's own Debug calls untouched.
/// </summary>
public static class S8Debug
{
    public static bool loggingEnabled = true;

    public static void LogError(object message)
    {
        if (loggingEnabled)
        {
            Debug.LogError(message);
        }
    }
}
