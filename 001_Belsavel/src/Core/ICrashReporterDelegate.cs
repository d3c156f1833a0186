/*
 * Adapter to a crash reporting service: sets the user's identifier, level and custom key values,
 * leaves breadcrumbs, and tracks named user flows through begin, end, fail and cancel, with values
 * given in cents.
 */
namespace Belsavel.Core
{
    public interface ICrashReporterDelegate
    {
        string CrashReporterName {get;}
        void SetUserIdentifier(string userIdentifier);
        void SetUserLevel(int level);
        void SetKeyValue(string key, string value);
        void LeaveBreadcrumb(string breadcrumb);

        void BeginUserflow(string name, int valueInCents);
        void EndUserflow(string name);
        void FailUserflow(string name);
        void CancelUserflow(string name);
        void SetUserflowValue(string name, int valueInCents);
        
    }
}
