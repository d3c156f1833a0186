/*
 * Runs one tutorial as an ordered list of steps plus tutorial-wide actions. Play starts each
 * action, creates a GameObject whose MonoBehaviour forwards Update and OnDestroy here, then
 * advances to the first step. Each frame the current step is updated and, once it reports
 * finished, the next step is entered, after its delay if it has one. A Stop raised while playing
 * is deferred through _stoppedDuringPlay and carried out on the next update, or right after action
 * setup. Ending by completion, stop or destruction reverts the opted-in actions and destroys the
 * behaviour component at most once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class Tutorial : ITutorial
    {
        /// <summary>
        /// -1 means before the first step; CurrentStep returns a NullTutorialStep for this value
        /// and for any index past the end.
        /// </summary>
        private int _currentStepIndex = -1;
        private List<ITutorialStep> _steps = new List<ITutorialStep>();
        private List<ITutorialAction> _actions = new List<ITutorialAction>();
        private TutorialBehaviour _behaviour;
        /// <summary>
        /// True only while Play is starting the tutorial-wide actions, so IsPlaying reports true
        /// before any step is current.
        /// </summary>
        private bool _inTutorialWideActionSetup;
        /// <summary>
        /// Set when Stop is called while playing; the real stop then happens in Play or
        /// HandleBehaviourUpdate.
        /// </summary>
        private bool _stoppedDuringPlay;
        /// <summary>
        /// Guards HandleTutorialEnded so actions are reverted and the behaviour destroyed only once
        /// per Play.
        /// </summary>
        private bool _hasEnded;
        /// <summary>
        /// Set by PlayFromStep so the next GoToNextStep or Stop skips OnStepExit on a step that was
        /// never entered.
        /// </summary>
        private bool _skipNextStepExit;

        public event Action<ITutorial, ITutorialStep> TutorialAdvancedToStep = delegate { };
        public event Action<ITutorial> TutorialStarted = delegate { };
        public event Action<ITutorial> TutorialSkipped = delegate { };
        public event Action<ITutorial> TutorialComplete = delegate { };

        public ITutorialStep CurrentStep
        {
            get
            {
                if (_currentStepIndex < 0 || _currentStepIndex >= _steps.Count)
                {
                    return new NullTutorialStep();
                }

                return _steps[_currentStepIndex];
            }
        }

        public int TutorialId { get; private set; }

        public Tutorial(int id)
        {
            TutorialId = id;
        }


        /// <summary>
        /// Called every frame by the behaviour. If a stop was deferred, it is completed here,
        /// outside the call that requested it.
        /// </summary>
        private void HandleBehaviourUpdate()
        {
            if (!IsPlaying())
            {
                if (_stoppedDuringPlay)
                {
                    Stop();
                }
                return;
            }

            CurrentStep.OnUpdate();

            // At most one step is advanced per frame.
            if (CurrentStep.IsFinished())
            {
                GoToNextStep();
            }
        }


        /// <summary>
        /// Runs when the component is destroyed, including by HandleTutorialEnded itself, where
        /// _hasEnded makes the ended call a no-op. Resetting the index makes CurrentStep a
        /// NullTutorialStep.
        /// </summary>
        private void HandleBehaviourDestroy()
        {
            HandleTutorialEnded();

            _currentStepIndex = -1;
        }

        public void Play()
        {
            // Listeners hear TutorialStarted before any flags are reset or actions start.
            TutorialStarted(this);

            _stoppedDuringPlay = false;
            _hasEnded = false;

            // Each Play gets a fresh GameObject that supplies the Update loop and hosts the
            // coroutines for step delays.
            GameObject go = new GameObject("Tutorial_" + TutorialId);
            _behaviour = go.AddComponent<TutorialBehaviour>();

            _behaviour.OnUpdateEvent += HandleBehaviourUpdate;
            _behaviour.OnDestroyEvent += HandleBehaviourDestroy;

            // During setup IsPlaying is true, so a Stop raised from an action's OnActionStarted is
            // only flagged and the loop is not interrupted.
            _inTutorialWideActionSetup = true;

            foreach (ITutorialAction action in _actions)
            {
                action.OnActionStarted();
            }

            _inTutorialWideActionSetup = false;

            // After setup IsPlaying is false when a stop is pending, so Stop takes its immediate
            // branch and ends the tutorial as skipped.
            if (_stoppedDuringPlay)
            {
                Stop();
            }
            else
            {
                GoToNextStep();
            }
        }

        /// <summary>
        /// Resumes at the latest checkpoint at or before the step with stepId. For example, with
        /// steps [A checkpoint, B, C checkpoint, D] and D's id, index 2 is chosen and play restarts
        /// from C. Returns false and raises TutorialSkipped if the id is absent or no checkpoint
        /// precedes it.
        /// </summary>
        public bool PlayFromStep(int stepId)
        {
            int highestStepIndex = -1;
            bool isStepFound = false;

            for (int i = 0; i < _steps.Count; i++)
            {
                // The checkpoint test comes before the id test, so the target step counts when it
                // is itself a checkpoint.
                if (_steps[i].IsCheckpoint)
                {
                    highestStepIndex = i;
                }
                if (_steps[i].StepId == stepId)
                {
                    isStepFound = true;
                    break;
                }
            }

            if (!isStepFound)
            {
                TutorialSkipped(this);
                return false;
            }

            if (highestStepIndex == -1)
            {
                TutorialSkipped(this);
                return false;
            }

            // Set one below the checkpoint because GoToNextStep, called from Play, increments
            // before entering the step.
            _currentStepIndex = highestStepIndex - 1;
            _skipNextStepExit = true;
            Play();
            return true;
        }

        /// <summary>
        /// While playing this only flags the stop. Otherwise it exits the current step (unless that
        /// step was never entered), ends the tutorial and raises TutorialSkipped.
        /// </summary>
        public void Stop()
        {
            if (IsPlaying())
            {
                _stoppedDuringPlay = true;
            }
            else
            {
                if (!_skipNextStepExit)
                {
                    CurrentStep.OnStepExit();
                }
                _skipNextStepExit = false;
                HandleTutorialEnded();
                TutorialSkipped(this);
            }
        }

        public void GoToNextStep()
        {
            if (!_skipNextStepExit)
            {
                CurrentStep.OnStepExit();
            }
            _skipNextStepExit = false;

            _currentStepIndex++;

            // Past the last step, actions are reverted and TutorialComplete is raised instead of
            // the advance event.
            if (_currentStepIndex >= _steps.Count)
            {
                HandleTutorialEnded();
                TutorialComplete(this);
                return;
            }

            // With zero delay, OnStepEnter runs inside StartCoroutine before the advance event
            // fires. With a delay, listeners see the new step before it is entered.
            PlayStepAfterDelay();
            TutorialAdvancedToStep(this, CurrentStep);
        }

        /// <summary>
        /// Exits and re-enters the current step immediately, ignoring both its delay and
        /// _skipNextStepExit.
        /// </summary>
        public void ReloadCurrentStep()
        {
            CurrentStep.OnStepExit();
            CurrentStep.OnStepEnter();
        }

        private void PlayStepAfterDelay()
        {
            _behaviour.StartCoroutine(PlayStepAfterDelayAsync());
        }


        private IEnumerator PlayStepAfterDelayAsync()
        {
            // A zero delay enters the step synchronously, without yielding a frame.
            if (CurrentStep.Delay.Equals(0))
            {
                CurrentStep.OnStepEnter();
                yield break;
            }

            // Waits in scaled seconds; if the component is destroyed during the wait, the
            // coroutine stops and the step is never entered.
            yield return new WaitForSeconds(CurrentStep.Delay);

            CurrentStep.OnStepEnter();
        }

        /// <summary>
        /// Reverts only actions whose RevertsOnEnded is true, destroys the behaviour component and
        /// marks the tutorial ended; later calls return at once until Play clears the flag.
        /// </summary>
        private void HandleTutorialEnded()
        {
            if (_hasEnded)
            {
                return;
            }

            foreach (ITutorialAction action in _actions)
            {
                if (!action.RevertsOnEnded)
                {
                    continue;
                }

                action.OnActionEnded();
            }

            if (_behaviour != null)
            {
                // Destroy takes effect at the end of the frame and then triggers
                // HandleBehaviourDestroy, which only resets the index here.
                UnityEngine.Object.Destroy(_behaviour);
                _behaviour = null;
            }

            _hasEnded = true;
        }

        /// <summary>
        /// True while a real step is current or actions are being set up, and false whenever a stop
        /// is pending; before Play and after the last step it is false.
        /// </summary>
        public bool IsPlaying()
        {
            return (CurrentStep.GetType() != typeof(NullTutorialStep) || _inTutorialWideActionSetup) && !_stoppedDuringPlay;
        }

        public void AddStep(ITutorialStep step)
        {
            _steps.Add(step);
        }

        public void AddAction(ITutorialAction action)
        {
            _actions.Add(action);
        }

        //- Behaviour --//

        private class TutorialBehaviour : MonoBehaviour
        {
            /// <summary>
            /// Both events start with an empty delegate, so raising them needs no null check.
            /// </summary>
            public event Action OnUpdateEvent = delegate { };
            public event Action OnDestroyEvent = delegate { };

            private void Update()
            {
                OnUpdateEvent();
            }

            private void OnDestroy()
            {
                OnDestroyEvent();
            }
        }
    }
}
