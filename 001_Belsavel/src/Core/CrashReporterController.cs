using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// The game's front to crash reporting. It logs each breadcrumb and user flow, and hands each
    /// on to the delegate when one is set.
    /// </summary>
    public class CrashReporterController
    {
        private static CrashReporterController _instance;
        private static readonly object _instanceLock = new object();

        private ICrashReporterDelegate _delegate;

        public static CrashReporterController Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new CrashReporterController();
                    }
                    return _instance;
                }
            }
        }

        public void SetDelegate(ICrashReporterDelegate crashReporterDelegate)
        {
            _delegate = crashReporterDelegate;
        }

        public void LeaveBreadcrumb(string breadcrumb)
        {
            Debug.Log("Breadcrumb: " + breadcrumb);
            if (_delegate != null)
            {
                _delegate.LeaveBreadcrumb(breadcrumb);
            }
        }

        /// <summary>
        /// Flows carry no value here, so the delegate is given 0 cents.
        /// </summary>
        public void BeginUserflow(string name)
        {
            Debug.Log("Userflow begun: " + name);
            if (_delegate != null)
            {
                _delegate.BeginUserflow(name, 0);
            }
        }

        public void EndUserflow(string name)
        {
            Debug.Log("Userflow ended: " + name);
            if (_delegate != null)
            {
                _delegate.EndUserflow(name);
            }
        }

        public void FailUserflow(string name)
        {
            Debug.LogWarning("Userflow failed: " + name);
            if (_delegate != null)
            {
                _delegate.FailUserflow(name);
            }
        }
    }
}
