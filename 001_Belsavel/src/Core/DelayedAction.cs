/*
 * Wraps an action so it runs at most once, either immediately through Process or after Delay
 * seconds through ProcessAfterDelay. ProcessAfterDelay yields a WaitForSeconds, so it has to be
 * run as a coroutine. WasStarted reports whether either path has begun.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class DelayedAction
    {
        private Action _action;
        private float _delay;
        private bool _wasStarted;

        public DelayedAction(Action action, float delay = 0.0f)
        {
            _action = action;
            _delay = delay;
            _wasStarted = false;
        }

        public override string ToString()
        {
            // For a static method Target is null and concatenates as empty, giving ".Name".
            return _action.Target + "." + _action.Method.Name;
        }

        public void Process()
        {
            if(_wasStarted == false)
            {
                // The flag is set before the action runs, and before the wait in
                // ProcessAfterDelay, so any later call to either method does nothing, even one
                // made during the wait.
                _wasStarted = true;
                _action.Invoke();
            }
        }

        public IEnumerator ProcessAfterDelay()
        {
            if(_wasStarted == false)
            {
                _wasStarted = true;
                yield return new WaitForSeconds(_delay);

                _action.Invoke();
            }
        }

        public Action Action { get { return _action; } }
        public bool WasStarted { get { return _wasStarted; } }
        public float Delay { get { return _delay; } }
    }
}
