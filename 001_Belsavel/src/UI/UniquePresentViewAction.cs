using System;
using Belsavel.Core;

namespace Belsavel.UI
{
	/// <summary>
	/// Find uses IndexOf, so uniqueness rests on this type's equality: every action of the same
	/// T is equal, so only one of them waits at a time. An action with the same callback is
	/// equal too, so removing by the callback finds it.
	/// </summary>
	public class UniquePresentViewAction<T> : IPresentationAction
	{
		private DelayedAction _delayedAction;

		public UniquePresentViewAction(Action action)
		{
			_delayedAction = new DelayedAction(action);
		}

		#region IPresentationAction implementation

		public int Priority {
			get {
				return ViewTypePriority.GetPriority(PresentationAction.Target.GetType ());
			}
		}

		public float BackgroundDelay {
			get {
				return _delayedAction.Delay;
			}
		}

		public Action PresentationAction {
			get {
				return _delayedAction.Action;
			}
		}

		public void Process ()
		{
			_delayedAction.Process ();
		}

		/// <summary>
		/// Refuses the push if an equal action is already waiting on either the stack or the queue.
		/// </summary>
		public bool ShouldPushAction (IViewPresentationManager viewPresentationManager)
		{
			if (viewPresentationManager.Find (this, ViewPresentation.Immediate) != null) {
				return false;
			}

			if (viewPresentationManager.Find (this, ViewPresentation.Background) != null) {
				return false;
			}

			return true;
		}

		/// <summary>
		/// Lower priority values sort first; equal priorities compare as zero, so insertion keeps
		/// arrival order.
		/// </summary>
		public int CompareTo (IPresentationAction other)
		{
			var priority = Priority;
			return priority.CompareTo (other.Priority);
		}

		public bool Equals (IPresentationAction other)
		{
			return other is UniquePresentViewAction<T> || (other != null && PresentationAction == other.PresentationAction);
		}

		#endregion
	}
}
