using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Runs a coroutine that can be paused, resumed and stopped from outside, and tells when it
    /// ends. Coroutines started without a behaviour run on a hidden object kept across scene
    /// loads. The helper can itself be yielded, or given to StartCoroutine, to wait for its end.
    /// </summary>
    public class CoroutineHelper : ICoroutineHelper, IEnumerator
    {
        private class CoroutineHelperBehaviour : Singleton<CoroutineHelperBehaviour>
        {
        }

        private static List<WeakReference> _trackedCoroutines = new List<WeakReference>();

        private IEnumerator _coroutine;
        private MonoBehaviour _behaviour;
        private bool _running;
        private bool _paused;
        private bool _stopped;

        /// <summary>
        /// Raised once when the coroutine ends; the argument is true when Stop ended it.
        /// </summary>
        public event Action<bool> CoroutineFinished = delegate {};

        /// <summary>
        /// The engine coroutine that steps this helper, set by Start.
        /// </summary>
        public Coroutine Coroutine { get; private set; }

        private CoroutineHelper(IEnumerator coroutine, MonoBehaviour behaviour)
        {
            _coroutine = coroutine;
            _behaviour = behaviour;
        }

        #region Static API

        public static CoroutineHelper StartCoroutine(IEnumerator coroutine, Action<bool> finishedCallback = null, bool trackCoroutine = true)
        {
            return StartCoroutineWithBehaviour(coroutine, CoroutineHelperBehaviour.Instance, finishedCallback, trackCoroutine);
        }

        /// <summary>
        /// Runs on the given behaviour, so the coroutine ends with it. Tracked helpers are listed by
        /// GetTrackedCoroutines while they run.
        /// </summary>
        public static CoroutineHelper StartCoroutineWithBehaviour(IEnumerator coroutine, MonoBehaviour behaviour, Action<bool> finishedCallback = null, bool trackCoroutine = true)
        {
            var helper = new CoroutineHelper(coroutine, behaviour);
            if (finishedCallback != null)
            {
                helper.CoroutineFinished += finishedCallback;
            }
            if (trackCoroutine)
            {
                lock (_trackedCoroutines)
                {
                    _trackedCoroutines.Add(new WeakReference(helper));
                }
            }
            helper.Start();
            return helper;
        }

        /// <summary>
        /// Calls back after the delay with true; a helper stopped before then calls back with false.
        /// </summary>
        public static CoroutineHelper DoAfterDelay(float delay, Action<bool> callback)
        {
            return StartCoroutine(WaitForDelay(delay), manuallyStopped => callback(!manuallyStopped));
        }

        /// <summary>
        /// Runs the action on the next frame unless the helper is stopped first.
        /// </summary>
        public static CoroutineHelper WaitOneFrame(Action action)
        {
            return StartCoroutine(WaitForFrame(), manuallyStopped =>
            {
                if (!manuallyStopped)
                {
                    action();
                }
            });
        }

        /// <summary>
        /// Weak references to the tracked helpers still running; finished or collected ones are
        /// dropped from the list here.
        /// </summary>
        public static IEnumerable<WeakReference> GetTrackedCoroutines()
        {
            lock (_trackedCoroutines)
            {
                _trackedCoroutines.RemoveAll(handle =>
                {
                    var helper = handle.Target as CoroutineHelper;
                    return helper == null || !helper.IsRunning();
                });
                return new List<WeakReference>(_trackedCoroutines);
            }
        }

        private static IEnumerator WaitForDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
        }

        private static IEnumerator WaitForFrame()
        {
            yield return null;
        }

        #endregion

        #region ICoroutineHelper

        public void Pause()
        {
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        public bool IsPaused()
        {
            return _paused;
        }

        public void Start()
        {
            if (_running)
            {
                return;
            }
            _running = true;
            _stopped = false;
            Coroutine = _behaviour.StartCoroutine(Run());
        }

        /// <summary>
        /// Ends the coroutine at once and raises CoroutineFinished with true.
        /// </summary>
        public void Stop()
        {
            if (!_running)
            {
                return;
            }
            _running = false;
            _stopped = true;
            if (Coroutine != null && _behaviour != null)
            {
                _behaviour.StopCoroutine(Coroutine);
            }
            CoroutineFinished(true);
        }

        public bool IsRunning()
        {
            return _running;
        }

        #endregion

        #region IEnumerator

        /// <summary>
        /// Keeps a coroutine that yields this helper waiting while it runs.
        /// </summary>
        public bool MoveNext()
        {
            return _running;
        }

        public void Reset()
        {
        }

        public object Current
        {
            get { return null; }
        }

        #endregion

        public override string ToString()
        {
            return "CoroutineHelper: " + (_coroutine == null ? "null" : _coroutine.GetType().FullName);
        }

        /// <summary>
        /// Steps the wrapped coroutine, handing each yielded value to the engine, and holds still
        /// while paused.
        /// </summary>
        private IEnumerator Run()
        {
            while (_running)
            {
                if (_paused)
                {
                    yield return null;
                    continue;
                }
                if (_coroutine != null && _coroutine.MoveNext())
                {
                    yield return _coroutine.Current;
                }
                else
                {
                    _running = false;
                }
            }
            if (!_stopped)
            {
                CoroutineFinished(false);
            }
        }
    }
}
