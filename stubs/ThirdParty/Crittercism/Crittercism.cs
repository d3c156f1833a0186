// Stands in for the crash-reporting SDK that the game's CrittercismDelegate reports to (Crittercism,
// global namespace). Nothing is sent anywhere: CrashReporterController already logs the breadcrumbs
// and user flows it hands on, and keeps the flows begun.
public static class Crittercism
{
    public static void SetUsername(string username)
    {
    }

    public static void SetValue(string key, string value)
    {
    }

    public static void LeaveBreadcrumb(string breadcrumb)
    {
    }

    public static void BeginUserflow(string name, int valueInCents)
    {
    }

    public static void EndUserflow(string name)
    {
    }

    public static void FailUserflow(string name)
    {
    }

    public static void CancelUserflow(string name)
    {
    }

    public static void SetUserflowValue(string name, int valueInCents)
    {
    }
}
