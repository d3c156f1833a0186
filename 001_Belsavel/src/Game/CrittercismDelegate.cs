using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// Hands what the crash reporter controller collects to the crash-reporting SDK. The SDK keeps
    /// no user level of its own, so the level goes to it as the "level" value.
    /// </summary>
    public class CrittercismDelegate : ICrashReporterDelegate
    {
        private const string kCrashReporterName = "Crittercism";
        private const string kUserLevelKey = "level";

        public string CrashReporterName
        {
            get { return kCrashReporterName; }
        }

        public void SetUserIdentifier(string userIdentifier)
        {
            Crittercism.SetUsername(userIdentifier);
        }

        public void SetUserLevel(int level)
        {
            Crittercism.SetValue(kUserLevelKey, level.ToString());
        }

        public void SetKeyValue(string key, string value)
        {
            Crittercism.SetValue(key, value);
        }

        public void LeaveBreadcrumb(string breadcrumb)
        {
            Crittercism.LeaveBreadcrumb(breadcrumb);
        }

        public void BeginUserflow(string name, int valueInCents)
        {
            Crittercism.BeginUserflow(name, valueInCents);
        }

        public void EndUserflow(string name)
        {
            Crittercism.EndUserflow(name);
        }

        public void FailUserflow(string name)
        {
            Crittercism.FailUserflow(name);
        }

        public void CancelUserflow(string name)
        {
            Crittercism.CancelUserflow(name);
        }

        public void SetUserflowValue(string name, int valueInCents)
        {
            Crittercism.SetUserflowValue(name, valueInCents);
        }
    }
}
