using System;
using System.Collections.Generic;
using Belsavel.UI;

namespace Belsavel.Tests
{
    /// <summary>
    /// The view controllers the game asks the presentation manager to show, in order, heard the way
    /// the manager tells its own entries of the others (IOtherPresentationEventSubscriber):
    ///   var presented = PresentedViews.Listen();  ...  Assert.IsType&lt;QuestViewController&gt;(presented.Last);
    /// The manager shows nothing before it is initialized, so the entry itself never runs.
    /// </summary>
    public class PresentedViews : IPresentationAction, IOtherPresentationEventSubscriber
    {
        public readonly List<object> Controllers = new List<object>();

        public static PresentedViews Listen()
        {
            var presented = new PresentedViews();
            ViewPresentationManager.Instance.Push(presented, ViewPresentation.Background);
            return presented;
        }

        public object Last
        {
            get { return Controllers.Count > 0 ? Controllers[Controllers.Count - 1] : null; }
        }

        public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
            Controllers.Add(presentationAction.PresentationAction.Target);
        }

        public void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
        {
        }

        public Action PresentationAction
        {
            get { return Listening; }
        }

        public int Priority
        {
            get { return int.MinValue; }
        }

        public float BackgroundDelay
        {
            get { return 0f; }
        }

        public void Process()
        {
        }

        public bool ShouldPushAction(IViewPresentationManager viewPresentationManager)
        {
            return true;
        }

        public int CompareTo(IPresentationAction other)
        {
            return Priority.CompareTo(other.Priority);
        }

        public bool Equals(IPresentationAction other)
        {
            return ReferenceEquals(this, other);
        }

        void Listening()
        {
        }
    }
}
