using System.Collections.Generic;

namespace Belsavel.Tutorials
{
    /// <summary>
    /// A step read from a TutorialStepMessage. Entering it runs its actions one by one through a
    /// TutorialActionQueue; it is finished once every action has run and met its exit condition.
    /// Leaving it reverts the actions that revert on end.
    /// </summary>
    public class TutorialStep : ITutorialStep
    {
        private readonly List<ITutorialAction> _actions = new List<ITutorialAction>();
        private TutorialActionQueue _actionQueue = new TutorialActionQueue();

        public int StepId { get; private set; }
        public float Delay { get; private set; }
        public bool IsCheckpoint { get; private set; }

        public TutorialStep(TutorialStepMessage message)
        {
            StepId = message.stepId;
            // The message holds milliseconds; the tutorial waits for Delay in seconds.
            Delay = message.delayMs / 1000f;
            IsCheckpoint = message.checkpoint;
        }

        /// <summary>
        /// A step with no actions has nothing to wait for, while an empty queue never reports its
        /// exit conditions met.
        /// </summary>
        public bool IsFinished()
        {
            return _actions.Count == 0 || _actionQueue.AreAllExitConditionsMet();
        }

        public void OnStepEnter()
        {
            foreach (ITutorialAction action in _actions)
            {
                _actionQueue.AddAction(action);
            }
            _actionQueue.StartProcessing();
        }

        public void OnUpdate()
        {
            _actionQueue.Update();
        }

        /// <summary>
        /// The queue is replaced, so a step entered again (a reload, or a replay from a checkpoint)
        /// runs all its actions again.
        /// </summary>
        public void OnStepExit()
        {
            _actionQueue.FinishProcessing();
            _actionQueue = new TutorialActionQueue();
        }

        public void AddAction(ITutorialAction action)
        {
            _actions.Add(action);
        }
    }
}
