/*
 * Wraps view-presentation callbacks as IPresentationAction objects that a view presentation
 * manager queues, orders and matches against each other. Most variants hold a DelayedAction built
 * from the callback and forward Process to it. Priority comes from ViewTypePriority for the
 * runtime type of the callback's target, and CompareTo orders by that priority. Equals decides
 * which actions count as the same: by callback identity, quest Id, tutorial id or closed generic
 * type. Variants that also implement subscriber interfaces react to manager events in one of three
 * ways: removing themselves, removing an earlier match, or firing an earlier action's dismiss
 * callback.
 */
using System;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Tutorials;
using Belsavel.Quests;

namespace Belsavel.UI
{
	/// <summary>
	/// Does nothing when processed and has no delay. Every EmptyPresentationAction equals every
	/// other one, whatever the instance.
	/// </summary>
	public class EmptyPresentationAction : IPresentationAction, IComparable<IPresentationAction>, IEquatable<IPresentationAction>
	{
		/// <summary>
		/// This is a per-instance no-op returned as PresentationAction. Equals ignores it, so two
		/// instances holding different delegates still compare equal.
		/// </summary>
		private Action _emptyAction = () => { };

		public EmptyPresentationAction() { }
		public void Process() { }
		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }
		/// <summary>
		/// Uses the priority ViewTypePriority gives for a null type, instead of one derived from
		/// the callback's target.
		/// </summary>
		public int Priority { get { return ViewTypePriority.GetPriority(null); } }
		public float BackgroundDelay { get { return 0; } }
		public Action PresentationAction { get { return _emptyAction; } }
		public int CompareTo(IPresentationAction other) { return Priority.CompareTo(other.Priority); }
		public bool Equals(IPresentationAction other) { return other is EmptyPresentationAction; }
	}

	/// <summary> This presentation will interrupt itself if oter action is pushed after calling Process but before screen is displayed. </summary>
	public class InterruptablePresentViewAction : IPresentationAction, IOtherPresentationEventSubscriber, IComparable<IPresentationAction>, IEquatable<IPresentationAction> 
	{
		private DelayedAction _delayedAction;
		/// <summary>
		/// Set once this action has removed itself, so later pushes do not call Remove on it again.
		/// </summary>
		private bool _interrupted;
		
		public InterruptablePresentViewAction(Action action)
		{
			_delayedAction = new DelayedAction(action, 0);
		}

		/// <summary>
		/// Priority is keyed on the runtime type of the object the callback is bound to, not on
		/// this wrapper's type.
		/// </summary>
		public int Priority { get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); } }
		public float BackgroundDelay { get { return _delayedAction.Delay; } }
		public Action PresentationAction { get { return _delayedAction.Action; } }

		public void Process()
		{
			_delayedAction.Process();
		}

		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }

		/// <summary>
		/// Runs when another action is about to be pushed. If the delayed callback has not started,
		/// this action takes itself out of the manager so the newer one goes ahead. Once started,
		/// it stays.
		/// </summary>
		public void OnWillPushOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
		{
			if(_interrupted == false && _delayedAction.WasStarted == false)
			{
				viewPresentationManager.Remove(this);
				_interrupted = true;
			}
		}
		
		/// <summary>
		/// Nothing happens when another action is removed, so an interrupted action is never put
		/// back.
		/// </summary>
		public void OnDidRemoveOtherAction(IViewPresentationManager viewPresentationManager, IPresentationAction presentationAction)
		{
		}

		public int CompareTo(IPresentationAction other)
		{
			return Priority.CompareTo(other.Priority);
		}

		/// <summary>
		/// Actions presenting through the same callback are equal, so a fresh wrapper of the
		/// callback finds the pushed one.
		/// </summary>
		public bool Equals(IPresentationAction other)
		{
			return other != null && PresentationAction == other.PresentationAction;
		}
	}

	/// <summary>
	/// Plain wrapper with no reaction to manager events. Unlike InterruptablePresentViewAction, it
	/// stays in the manager when other actions are pushed.
	/// </summary>
	public class PresentViewAction : IPresentationAction, IComparable<IPresentationAction>, IEquatable<IPresentationAction>
	{
		private DelayedAction _delayedAction;

		public PresentViewAction(Action action)
		{
			_delayedAction = new DelayedAction(action, 0);
		}
		
		public int Priority { get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); } }
		public float BackgroundDelay { get { return _delayedAction.Delay; } }
		public Action PresentationAction { get { return _delayedAction.Action; } }

		public void Process()
		{
			_delayedAction.Process();
		}

		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }

		public int CompareTo(IPresentationAction other)
		{
			return Priority.CompareTo(other.Priority);
		}

		public bool Equals(IPresentationAction other)
		{
			// Delegate equality compares the bound object and the method. Two separate
			// PresentViewActions wrapping the same method on the same object are therefore equal.
			return other != null && PresentationAction == other.PresentationAction;
		}
	}

	/// <summary>
	/// Quest variant. Before it is pushed, it clears a matching action from the Background
	/// presentation. Against other quest actions, it orders by quest rather than by view priority.
	/// </summary>
	public class QuestPresentViewAction : IPresentationAction, IComparable<IPresentationAction>, IEquatable<IPresentationAction>, IPresentationEventSubscriber
	{
		private IQuest _quest;
		private DelayedAction _delayedAction;
		
		/// <summary>
		/// delay is the only source of a nonzero BackgroundDelay among these wrappers; the other
		/// constructors pass 0.
		/// </summary>
		public QuestPresentViewAction(Action action, IQuest quest, float delay = 0)
		{
			_delayedAction = new DelayedAction(action, delay);
			_quest = quest;
		}
		
		public int Priority { get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); } }
		public float BackgroundDelay { get { return _delayedAction.Delay; } }
		public Action PresentationAction { get { return _delayedAction.Action; } }
		
		public void Process()
		{
			_delayedAction.Process();
		}
		
		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }

		public void OnWillPushAction(IViewPresentationManager viewPresentationManager)
		{
			// Removes whatever action Find returns for this one in the Background presentation,
			// before this action is pushed. Nothing is removed when Find returns null.
			IPresentationAction previousDuplicateOfBackgroundAction = viewPresentationManager.Find(this, ViewPresentation.Background);
			if(previousDuplicateOfBackgroundAction != null)
			{
				viewPresentationManager.Remove(previousDuplicateOfBackgroundAction);
			}
		}
		
		public void OnDidRemoveAction(IViewPresentationManager viewPresentationManager){}

		public int CompareTo(IPresentationAction obj)
		{
			// Two quest actions are ordered by QuestInterfaceComparer on their quests, ignoring
			// view priority. Any other action is ordered by Priority. A null argument fails both
			// checks and gets 0.
			if(obj is QuestPresentViewAction)
			{
				QuestPresentViewAction other = obj as QuestPresentViewAction;
				return QuestInterfaceComparer.QuestInterfaceCompare(_quest, other._quest);
			}
			else if(obj is IPresentationAction)
			{
				return this.Priority.CompareTo(obj.Priority);
			}
			return 0;
		}

		/// <summary>
		/// Equal to an action with the same callback, and to another quest action for the same
		/// quest.
		/// </summary>
		public bool Equals(IPresentationAction other)
		{
			if(other == null)
			{
				return false;
			}
			QuestPresentViewAction otherQuestAction = other as QuestPresentViewAction;
			if(otherQuestAction != null && otherQuestAction._quest != null && _quest != null)
			{
				// When both quests are set, only quest Id counts: two actions with different
				// callbacks for quest Id 7 are equal. If either quest is null, the callback
				// comparison below decides.
				return otherQuestAction._quest.Id == _quest.Id;
			}
			return PresentationAction == other.PresentationAction;
		}
	}

	/// <summary> This presentation will replace immediate presentation of the same type. </summary>
	public class ReplaceOnPresentViewAction<T> : IPresentationAction, IComparable<IPresentationAction>, IEquatable<IPresentationAction>, IPresentationEventSubscriber
	{
		private DelayedAction _delayedAction;
		/// <summary>
		/// Called by a later action of the same T when that later action is about to be pushed. It
		/// may be null.
		/// </summary>
		private Action _dismissAction;

		public ReplaceOnPresentViewAction(Action action, Action dismissAction)
		{
			_delayedAction = new DelayedAction(action, 0);
			_dismissAction = dismissAction;
		}
		
		public int Priority { get { return ViewTypePriority.GetPriority(PresentationAction.Target.GetType()); } }
		public float BackgroundDelay { get { return _delayedAction.Delay; } }
		public Action PresentationAction { get { return _delayedAction.Action; } }
		
		public void Process()
		{
			_delayedAction.Process();
		}
		
		public bool ShouldPushAction(IViewPresentationManager viewPresentationManager) { return true; }

		public void OnWillPushAction(IViewPresentationManager viewPresentationManager)
		{
			// The cast keeps only an action of the same closed generic type, so
			// ReplaceOnPresentViewAction<A> never dismisses a ReplaceOnPresentViewAction<B>. The
			// found action's dismiss callback runs, but this method does not remove that action
			// from the manager.
			ReplaceOnPresentViewAction<T> anotherAction = viewPresentationManager.Find(this, ViewPresentation.Immediate) as ReplaceOnPresentViewAction<T>;
			if (anotherAction != null)
			{
				if (anotherAction._dismissAction != null)
				{
					anotherAction._dismissAction();
				}
			}
		}
		
		public void OnDidRemoveAction(IViewPresentationManager viewPresentationManager) {}

		public int CompareTo(IPresentationAction other)
		{
			return Priority.CompareTo(other.Priority);
		}

		/// <summary>
		/// Equal to any action replacing on the same type, and to an action with the same
		/// callback.
		/// </summary>
		public bool Equals(IPresentationAction other)
		{
			// The is check matches only the same T. Wrappers for a different T fall back to
			// callback equality.
			return other is ReplaceOnPresentViewAction<T> || (other != null && PresentationAction == other.PresentationAction);
		}
	}

	/// <summary> 
	/// The presentation action wrapper for playing a tutorial
	/// </summary>
	public class TutorialViewAction : IPresentationAction, IComparable<IPresentationAction>, IEquatable<IPresentationAction> 
	{
		private int _tutorialId;
		private DelayedAction _delayedAction;
		private Action<IPresentationAction> _onTutorialEndCallback;
		
		public TutorialViewAction(int tutorialId, Action<IPresentationAction> onTutorialEndCallback)
		{
			_tutorialId = tutorialId;
			// The delayed action wraps this object's ShowTutorial. PresentationAction.Target is
			// therefore this TutorialViewAction, and Priority is looked up for the
			// TutorialViewAction type itself.
			_delayedAction = new DelayedAction(ShowTutorial, 0);
			_onTutorialEndCallback = onTutorialEndCallback;
		}

		// Asynchronously shows the turotial for presentation and sets up an onTutorialEnd handler to clean up.
		private void ShowTutorial ()
		{
			// Setup tutorial end events.
			TutorialManager.TutorialComplete += OnTutorialEnd;
			TutorialManager.TutorialSkipped  += OnTutorialEnd;

			// Subscribing first means an end event raised during PlayTutorial itself still reaches
			// OnTutorialEnd.
			TutorialManager.Instance.PlayTutorial (_tutorialId);
		}
		
		/// <summary>
		/// Tutorial end handler.
		/// Unsubscribes to tutorial end events and calls the callback to indicate this action is complete.
		/// </summary>
		private void OnTutorialEnd (int tutorialId)
		{
			// Both events fire for every tutorial. Ends with another id are ignored and leave this
			// handler attached.
			if (tutorialId == _tutorialId)
			{
				TutorialManager.TutorialComplete -= OnTutorialEnd;
				TutorialManager.TutorialSkipped  -= OnTutorialEnd;
				// Passes this action, so the callback's owner knows which action ended.
				_onTutorialEndCallback (this);
			}
		}

		public int Priority { get { return ViewTypePriority.GetPriority (PresentationAction.Target.GetType ()); } }
		public float BackgroundDelay { get { return _delayedAction.Delay; } }
		public Action PresentationAction { get { return _delayedAction.Action; } }
		
		public void Process ()
		{
			_delayedAction.Process ();
		}
		
		public bool ShouldPushAction (IViewPresentationManager viewPresentationManager) { return true; }

		public int CompareTo (IPresentationAction other)
		{
			return Priority.CompareTo (other.Priority);
		}

		public bool Equals(IPresentationAction other)
		{
			if (ReferenceEquals(other, this))
			{
				return true;
			}
			var otherTutorial = other as TutorialViewAction;
			// Only the tutorial id counts; the end callback is not compared. Two actions for
			// tutorial 12 with different callbacks are equal.
			return otherTutorial != null && otherTutorial._tutorialId == _tutorialId;
		}
	}
	
}
