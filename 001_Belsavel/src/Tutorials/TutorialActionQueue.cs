/*
 * Runs tutorial actions one at a time as a state machine driven by repeated Update calls. Each
 * action is dequeued, waits DelayMs on a stopwatch, is started, and is waited on until
 * IsFinishedLoading is true before the next begins; finished actions move to a processed queue.
 * Once nothing is pending the state becomes FinishedProcessing, AreAllExitConditionsMet checks
 * each processed action, and FinishProcessing reverts the ones that opt in.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Belsavel.Core;

namespace Belsavel.Tutorials
{
    public class TutorialActionQueue
    {
        private enum State
        {
            Idle,
            TransitioningToNextAction,
            WaitingForActionDelay,
            WaitingForActionFinishedLoading,
            FinishedProcessing
        }

        private readonly Queue<ITutorialAction> _pendingActions = new Queue<ITutorialAction>();
        private readonly Queue<ITutorialAction> _processedActions = new Queue<ITutorialAction>();
        private ITutorialAction _currentAction;
        private State _currentState;
        private readonly Stopwatch _stopWatch = new Stopwatch();

        public void AddAction(ITutorialAction action)
        {
            _pendingActions.Enqueue(action);
        }

        /// <summary>
        /// On an empty queue the state is left unchanged; from a fresh queue that is Idle, where
        /// AreAllExitConditionsMet returns false.
        /// </summary>
        public void StartProcessing()
        {
            if (_pendingActions.IsEmpty())
            {
                return;
            }

            _currentState = State.TransitioningToNextAction;
        }

        public void Update()
        {
            // FinishedProcessing has no case, so further Update calls do nothing.
            switch (_currentState)
            {
                case State.Idle:
                    break;
                case State.TransitioningToNextAction:
                    {
                        HandleTransitionToNextAction();
                        break;
                    }
                case State.WaitingForActionDelay:
                    {
                        HandleWaitingForActionDelay();
                        break;
                    }
                case State.WaitingForActionFinishedLoading:
                    {
                        HandleWaitingForActionFinishedLoading();
                        break;
                    }
            }
        }

        /// <summary>
        /// Reverts processed actions in the order they ran, not in reverse, then forgets them.
        /// </summary>
        public void FinishProcessing()
        {
            foreach (ITutorialAction action in _processedActions)
            {
                if (!action.RevertsOnEnded)
                {
                    continue;
                }

                action.OnActionEnded();
            }
            _processedActions.Clear();
        }

        private void HandleTransitionToNextAction()
        {
            // The action that finished loading is recorded here, on the transition after it
            // completed.
            if (_currentAction != null)
            {
                _processedActions.Enqueue(_currentAction);
            }

            if (_pendingActions.IsEmpty())
            {
                _currentState = State.FinishedProcessing;
                return;
            }

            _currentAction = _pendingActions.Dequeue();

            // Each action's delay is timed from its dequeue; with DelayMs 500, OnActionStarted
            // runs on the first Update at or after 500 ms.
            _stopWatch.Reset();
            _stopWatch.Start();

            _currentState = State.WaitingForActionDelay;
        }

        private void HandleWaitingForActionDelay()
        {
            if (_stopWatch.ElapsedMilliseconds < _currentAction.DelayMs)
            {
                return;
            }

            _currentAction.OnActionStarted();
            _currentState = State.WaitingForActionFinishedLoading;
        }

        private void HandleWaitingForActionFinishedLoading()
        {
            // An action that never reports loaded blocks every later action.
            if (!_currentAction.IsFinishedLoading())
            {
                return;
            }

            _currentState = State.TransitioningToNextAction;
        }

        /// <summary>
        /// True as soon as the last action is dequeued, even while it is still delayed or loading,
        /// unlike AreAllExitConditionsMet, which requires FinishedProcessing.
        /// </summary>
        public bool HasProcessedAllActions()
        {
            return _pendingActions.IsEmpty();
        }

        public bool AreAllExitConditionsMet()
        {
            if (_currentState != State.FinishedProcessing)
            {
                return false;
            }

            foreach (ITutorialAction action in _processedActions)
            {
                if (!action.IsExitConditionMet())
                {
                    return false;
                }
            }

            return true;
        }
    }
}
