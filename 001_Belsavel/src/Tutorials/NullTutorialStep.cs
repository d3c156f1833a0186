namespace Belsavel.Tutorials
{
    /// <summary>
    /// Stands for "no step": what a tutorial's CurrentStep is before it starts and after it ends.
    /// It holds no actions, so it counts as finished and entering or leaving it does nothing.
    /// </summary>
    public class NullTutorialStep : ITutorialStep
    {
        public int StepId
        {
            get { return 0; }
        }

        public float Delay
        {
            get { return 0; }
        }

        public bool IsCheckpoint
        {
            get { return false; }
        }

        public bool IsFinished()
        {
            return true;
        }

        public void OnStepEnter()
        {
        }

        public void OnUpdate()
        {
        }

        public void OnStepExit()
        {
        }

        public void AddAction(ITutorialAction action)
        {
        }
    }
}
