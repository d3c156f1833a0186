using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// The game's front to crash reporting. It keeps the latest breadcrumbs and the user flows
    /// begun and not yet ended, logs each, and hands each on to the delegate when one is set.
    /// Safe to call from any thread.
    /// </summary>
    public class CrashReporterController
    {
        /// <summary>
        /// Older breadcrumbs are dropped once this many are kept.
        /// </summary>
        public const int kMaxBreadcrumbs = 100;

        private static CrashReporterController _instance;
        private static readonly object _instanceLock = new object();

        private readonly object _lock = new object();
        private ICrashReporterDelegate _delegate;
        private Queue<string> _breadcrumbs = new Queue<string>();
        private HashSet<string> _activeUserflows = new HashSet<string>();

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
            lock (_lock)
            {
                _delegate = crashReporterDelegate;
            }
        }

        public void LeaveBreadcrumb(string breadcrumb)
        {
            ICrashReporterDelegate crashReporterDelegate;
            lock (_lock)
            {
                _breadcrumbs.Enqueue(breadcrumb);
                if (_breadcrumbs.Count > kMaxBreadcrumbs)
                {
                    _breadcrumbs.Dequeue();
                }
                crashReporterDelegate = _delegate;
            }
            Debug.Log("Breadcrumb: " + breadcrumb);
            if (crashReporterDelegate != null)
            {
                crashReporterDelegate.LeaveBreadcrumb(breadcrumb);
            }
        }

        /// <summary>
        /// Flows carry no value here, so the delegate is given 0 cents.
        /// </summary>
        public void BeginUserflow(string name)
        {
            ICrashReporterDelegate crashReporterDelegate;
            lock (_lock)
            {
                _activeUserflows.Add(name);
                crashReporterDelegate = _delegate;
            }
            Debug.Log("Userflow begun: " + name);
            if (crashReporterDelegate != null)
            {
                crashReporterDelegate.BeginUserflow(name, 0);
            }
        }

        /// <summary>
        /// A flow that was not begun, or has already ended, is ignored.
        /// </summary>
        public void EndUserflow(string name)
        {
            ICrashReporterDelegate crashReporterDelegate;
            if (!FinishUserflow(name, out crashReporterDelegate))
            {
                return;
            }
            Debug.Log("Userflow ended: " + name);
            if (crashReporterDelegate != null)
            {
                crashReporterDelegate.EndUserflow(name);
            }
        }

        /// <summary>
        /// A flow that was not begun, or has already ended, is ignored.
        /// </summary>
        public void FailUserflow(string name)
        {
            ICrashReporterDelegate crashReporterDelegate;
            if (!FinishUserflow(name, out crashReporterDelegate))
            {
                return;
            }
            Debug.LogWarning("Userflow failed: " + name);
            if (crashReporterDelegate != null)
            {
                crashReporterDelegate.FailUserflow(name);
            }
        }

        private bool FinishUserflow(string name, out ICrashReporterDelegate crashReporterDelegate)
        {
            lock (_lock)
            {
                crashReporterDelegate = _delegate;
                return _activeUserflows.Remove(name);
            }
        }
    }
}
