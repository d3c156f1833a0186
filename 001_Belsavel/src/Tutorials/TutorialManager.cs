/*
 * Loads tutorial definitions and per-user progress as two game-context models, builds a Tutorial
 * from a definition with its actions and steps in order, and plays it. PlayTutorial checks stored
 * progress before building, then subscribes this manager to the tutorial's start, step, complete
 * and skip events. Those handlers store progress, queue change events and send tracking data.
 * EndTutorial unsubscribes the handlers and clears _currentTutorial, the state that decides
 * whether another tutorial may start. Until InitGameContextModel has run, PlayTutorial treats
 * every id as unknown and reports it skipped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.JalneLio;

namespace Belsavel.Tutorials
{
    /// <summary>
    /// Builds tutorials from the "Tutorials" list and plays one at a time. The user's progress
    /// ("UserTutorialProgress") decides where a tutorial resumes, and a completed or skipped
    /// tutorial does not play again. Each tutorial event is mirrored to the server as a change
    /// event and raised on the static TutorialComplete and TutorialSkipped events.
    /// </summary>
    public class TutorialManager : Singleton<TutorialManager>, IGameContextModel, ITutorialChangeEventController
    {
        /// <summary>
        /// Which step changes are stored and sent: every step, or only the checkpoint steps that
        /// play can resume from.
        /// </summary>
        public enum ChangeEventSendMode
        {
            SendOnEveryStep,
            SendOnCheckpoints
        }

        /// <summary>
        /// Stored as the integer _state of a progress message; PlayTutorial treats any value other
        /// than InProgress (0) as a tutorial that has ended.
        /// </summary>
        private enum TutorialProgressState
        {
            InProgress = 0,
            Completed = 1,
            Skipped = 2
        }

        /// <summary>
        /// Property names under which the two models are registered with the game context
        /// controller.
        /// </summary>
        private const string kTutorialsGCModelKey = "Tutorials";
        private const string kUserTutorialProgressGCModelKey = "UserTutorialProgress";
        // An action message names its class in this namespace, e.g. "TutorialActionShowDialog".
        private const string kActionNamespacePrefix = "Belsavel.Tutorials.Actions.";

        /// <summary>
        /// Both events start with an empty delegate, so they can be raised without a null check
        /// even when nothing subscribes.
        /// </summary>
        public static event Action<int> TutorialComplete = delegate { };
        public static event Action<int> TutorialSkipped = delegate { };

        /// <summary>
        /// Read on every step advance; left unset it is SendOnEveryStep, the zero value.
        /// </summary>
        public ChangeEventSendMode changeEventSendMode;

        private TutorialListModel _tutorialList;
        private UserTutorialProgressModel _userTutorialProgress;
        /// <summary>
        /// Set by PlayTutorial and cleared by EndTutorial; a tutorial still held here but no longer
        /// playing does not block a new one.
        /// </summary>
        private ITutorial _currentTutorial;

        public void InitGameContextModel(IGameContextController gcController)
        {
            _tutorialList = new TutorialListModel();
            _tutorialList.PropertyName = kTutorialsGCModelKey;
            _tutorialList.Optional = true;
            _tutorialList.InitGameContextModel(gcController);
            _tutorialList.CacheType = CacheDataType.System;

            _userTutorialProgress = new UserTutorialProgressModel();
            _userTutorialProgress.PropertyName = kUserTutorialProgressGCModelKey;
            _userTutorialProgress.Optional = true;
            _userTutorialProgress.InitGameContextModel(gcController);
            _userTutorialProgress.CacheType = CacheDataType.User;
        }

        /// <summary>
        /// Once both models are disposed and nulled, LoadProgress returns null and PlayTutorial
        /// reports every id skipped.
        /// </summary>
        protected override void OnDestroy()
        {
            if (_tutorialList != null)
            {
                _tutorialList.Dispose();
                _tutorialList = null;
            }

            if (_userTutorialProgress != null)
            {
                _userTutorialProgress.Dispose();
                _userTutorialProgress = null;
            }

            base.OnDestroy();
        }

        public bool IsUserInTutorial()
        {
            return _currentTutorial != null && _currentTutorial.IsPlaying();
        }

        /// <summary>
        /// Resumes from the stored step when the user has progress. A tutorial that is unknown,
        /// already completed or skipped does not play: TutorialSkipped is raised for it at once, so
        /// whoever waits for its end goes on. While another tutorial plays the call is ignored.
        /// </summary>
        public void PlayTutorial(int tutorialId)
        {
            if (IsUserInTutorial())
            {
                Debug.LogWarning(string.Format("Tutorial {0} not played: tutorial {1} is playing", tutorialId, _currentTutorial.TutorialId));
                return;
            }

            // A null list model yields null, so the id is handled like an unknown tutorial.
            TutorialMessage tutorialMessage = _tutorialList != null ? _tutorialList.LoadById(tutorialId) : null;
            UserTutorialProgressMessage progress = LoadProgress(tutorialId);

            // Example: progress with _state 1 (Completed) or 2 (Skipped) raises TutorialSkipped;
            // _state 0 resumes from its step; no progress at all starts from the beginning.
            if (tutorialMessage == null || (progress != null && progress._state != (int)TutorialProgressState.InProgress))
            {
                TutorialSkipped(tutorialId);
                return;
            }

            // Handlers are attached before Play or PlayFromStep, so events raised during those
            // calls are not missed.
            _currentTutorial = MakeTutorial(tutorialMessage);
            _currentTutorial.TutorialStarted += OnTutorialStart;
            _currentTutorial.TutorialAdvancedToStep += OnTutorialProgressUpdate;
            _currentTutorial.TutorialComplete += OnTutorialComplete;
            _currentTutorial.TutorialSkipped += OnTutorialSkip;

            if (progress != null)
            {
                // stepId is the last stored step; in SendOnCheckpoints mode that is the last
                // checkpoint reached.
                _currentTutorial.PlayFromStep(progress.stepId);
            }
            else
            {
                _currentTutorial.Play();
            }
        }

        /// <summary>
        /// The tutorial stops on its next frame and then reports itself skipped.
        /// </summary>
        public void SkipCurrentTutorial()
        {
            if (_currentTutorial != null)
            {
                _currentTutorial.Stop();
            }
        }

        public void OnTutorialStart(ITutorial tutorial)
        {
            // Start, complete and skip are tracked with step 0.
            Track(tutorial.TutorialId, 0, "start");
        }

        public void OnTutorialProgressUpdate(ITutorial tutorial, ITutorialStep tutorialStep)
        {
            Track(tutorial.TutorialId, tutorialStep.StepId, "step");

            // In this mode, non-checkpoint steps are still tracked but neither stored nor sent.
            if (changeEventSendMode == ChangeEventSendMode.SendOnCheckpoints && !tutorialStep.IsCheckpoint)
            {
                return;
            }

            // The stored message itself is what the change event carries.
            UserTutorialProgressMessage progress = StoreProgress(tutorial.TutorialId, tutorialStep.StepId, TutorialProgressState.InProgress);

            TutorialProgressUpdatedChangeEventMessage changeEvent = new TutorialProgressUpdatedChangeEventMessage();
            changeEvent.progressMessage = progress;
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
        }

        public void OnTutorialComplete(ITutorial tutorial)
        {
            // Progress is stored and _currentTutorial cleared before listeners hear of the end, so
            // a TutorialComplete listener can start another tutorial at once.
            EndTutorial(tutorial, TutorialProgressState.Completed);

            TutorialCompletedChangeEventMessage changeEvent = new TutorialCompletedChangeEventMessage();
            changeEvent.tutorialId = tutorial.TutorialId;
            ChangeEventController.Instance.AddChangeEvent(changeEvent);

            Track(tutorial.TutorialId, 0, "complete");
            TutorialComplete(tutorial.TutorialId);
        }

        public void OnTutorialSkip(ITutorial tutorial)
        {
            // Same order as completion: end first, then change event, tracking and the static
            // event.
            EndTutorial(tutorial, TutorialProgressState.Skipped);

            TutorialSkippedChangeEventMessage changeEvent = new TutorialSkippedChangeEventMessage();
            changeEvent.tutorialId = tutorial.TutorialId;
            ChangeEventController.Instance.AddChangeEvent(changeEvent);

            Track(tutorial.TutorialId, 0, "skip");
            TutorialSkipped(tutorial.TutorialId);
        }

        /// <summary>
        /// The ended tutorial keeps its last stored step; it is let go so the next one can play.
        /// </summary>
        private void EndTutorial(ITutorial tutorial, TutorialProgressState state)
        {
            UserTutorialProgressMessage progress = LoadProgress(tutorial.TutorialId);
            // The step is kept and only the state changes. Example: last stored step 4, then a
            // skip, stores stepId 4 with _state 2. With no stored progress, step 0 is recorded.
            StoreProgress(tutorial.TutorialId, progress != null ? progress.stepId : 0, state);

            tutorial.TutorialStarted -= OnTutorialStart;
            tutorial.TutorialAdvancedToStep -= OnTutorialProgressUpdate;
            tutorial.TutorialComplete -= OnTutorialComplete;
            tutorial.TutorialSkipped -= OnTutorialSkip;

            // Checked so that ending a tutorial that is no longer current leaves the current one
            // in place.
            if (_currentTutorial == tutorial)
            {
                _currentTutorial = null;
            }
        }

        private UserTutorialProgressMessage LoadProgress(int tutorialId)
        {
            // No model, or a model with no data yet, means no progress for any tutorial.
            if (_userTutorialProgress == null || !_userTutorialProgress.HasData())
            {
                return null;
            }

            // An id with no entry gives null, which PlayTutorial reads as "never started".
            return _userTutorialProgress.Data.data.GetValueOrDefault(tutorialId);
        }

        /// <summary>
        /// A new message each time, so one already handed to a change event is never changed. With
        /// no progress model loaded nothing is kept on the client.
        /// </summary>
        private UserTutorialProgressMessage StoreProgress(int tutorialId, int stepId, TutorialProgressState state)
        {
            UserTutorialProgressMessage progress = new UserTutorialProgressMessage();
            progress.tutorialId = tutorialId;
            progress.stepId = stepId;
            progress._state = (int)state;

            if (_userTutorialProgress != null && _userTutorialProgress.HasData())
            {
                // The entry is replaced by id, so each tutorial keeps one progress record. Without
                // loaded data the record is only returned.
                _userTutorialProgress.Data.data[tutorialId] = progress;
            }

            return progress;
        }

        private ITutorial MakeTutorial(TutorialMessage message)
        {
            Tutorial tutorial = new Tutorial(message.tutorialId);

            if (message.actions != null)
            {
                // Tutorial-level actions are added before any step. Both actions and steps follow
                // their order field, and OrderBy is stable, so ties keep list order.
                foreach (TutorialActionMessage actionMessage in message.actions.OrderBy(action => action.order))
                {
                    tutorial.AddAction(MakeAction(actionMessage));
                }
            }

            if (message.steps != null)
            {
                foreach (TutorialStepMessage stepMessage in message.steps.OrderBy(step => step.order))
                {
                    // The step takes its id, delay and checkpoint flag from the message.
                    TutorialStep step = new TutorialStep(stepMessage);
                    if (stepMessage.actions != null)
                    {
                        foreach (TutorialActionMessage actionMessage in stepMessage.actions.OrderBy(action => action.order))
                        {
                            step.AddAction(MakeAction(actionMessage));
                        }
                    }
                    tutorial.AddStep(step);
                }
            }

            return tutorial;
        }

        /// <summary>
        /// An action type with no matching class becomes a NullTutorialAction, which finishes at
        /// once, so the step does not stall on it.
        /// </summary>
        private ITutorialAction MakeAction(TutorialActionMessage message)
        {
            // Type.GetType with a namespace-qualified name and no assembly name searches only the
            // calling assembly and mscorlib, so action classes must live in this assembly.
            Type actionType = Type.GetType(kActionNamespacePrefix + message.type);
            ITutorialAction action;

            // Abstract types, and types that do not implement ITutorialAction, are rejected before
            // Activator is called. A matching class without a public parameterless constructor
            // still makes CreateInstance throw.
            if (actionType != null && typeof(ITutorialAction).IsAssignableFrom(actionType) && !actionType.IsAbstract)
            {
                action = (ITutorialAction)Activator.CreateInstance(actionType);
            }
            else
            {
                Debug.LogWarning(string.Format("Unknown tutorial action type {0} in action {1}", message.type, message.actionId));
                action = new NullTutorialAction();
            }

            // The fallback action is loaded from the message as well.
            action.LoadFromMessage(message);
            return action;
        }

        private void Track(int tutorialId, int stepId, string action)
        {
            // When no track data exists for the tutorial category, tracking is skipped silently.
            JalneLioTutorialTrackData trackData = S8Logger.Instance.GetTrackDataWithCategory<JalneLioTutorialTrackData>(JalneLioTutorialTracker.CAT_TUTORIAL);
            if (trackData == null)
            {
                return;
            }

            trackData.TutorialId = tutorialId;
            trackData.StepId = stepId;
            trackData.Action = action;
            trackData.Send();
        }

#region Models
        private class TutorialListModel : GameContextModel<TutorialListMessage>
        {
            /// <summary>
            /// Tutorial definitions by tutorialId, rebuilt on every data update.
            /// </summary>
            private Dictionary<int, TutorialMessage> _tutorialMap = new Dictionary<int, TutorialMessage>();

            public TutorialMessage LoadById(int tutorialId)
            {
                return _tutorialMap.GetValueOrDefault(tutorialId);
            }

            protected override void HandleDataUpdated(TutorialListMessage data)
            {
                // Cleared first, so a null update or a null values list leaves no tutorial to
                // play. With duplicate ids, the last one in the list wins.
                _tutorialMap.Clear();
                if (data == null || data.values == null)
                {
                    return;
                }

                foreach (TutorialMessage tutorial in data.values)
                {
                    _tutorialMap[tutorial.tutorialId] = tutorial;
                }
            }
        }

        /// <summary>
        /// Adds nothing to its base; progress is read and written through Data.data, keyed by
        /// tutorial id.
        /// </summary>
        private class UserTutorialProgressModel : GameContextModel<UserTutorialProgressDictionaryMessage>
        {
        }
#endregion
    }
}
