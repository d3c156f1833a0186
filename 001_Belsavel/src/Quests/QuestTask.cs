using Belsavel.Core.GameContext;
using Belsavel.Events;
using Belsavel.Core.ChangeEvents;

namespace Belsavel.Quests
{
	/// <summary>
	/// Non-generic task that listens to every IEvent. The send mode is chosen by the subclass
	/// during construction, so the override must not depend on subclass fields that are not yet
	/// set.
	/// </summary>
	public abstract class QuestTask : QuestTaskBase<IEvent>, IEventListener {
		protected abstract void SetSendChangeEventMode();

		public QuestTask(QuestTaskMessage message, IQuest quest)
			: base(message, quest) {
			SetSendChangeEventMode();
		}

		// Magic - need to define this (because IEventListen<types> implements IEventListenerBase) but can't override either
		// Even if we declare our overloaded function as 'public new void OnEventReceived()', it will get overrided by the one in
		// IEventListener<type>
		void IEventListener.OnEventReceived (IEvent eventReceived) {
			OnEventReceived(eventReceived);
		}
	}

	public abstract class QuestTask<T> : QuestTaskBase<T>, IEventListener<T>
	{
		#region Members
		private readonly QuestTaskType _taskType;
		private readonly bool _updateProgress;
		#endregion

		#region Constructor
		/// <summary>
		/// The task type is fixed here, and GetTaskType is sealed, so subclasses cannot report a
		/// different type.
		/// </summary>
		public QuestTask(QuestTaskMessage message, IQuest quest, QuestTaskType taskType, SendQTChangeEventMode sendCEMode)
			: base(message, quest)
		{
			_taskType = taskType;
			_sendCEMode = sendCEMode;
		}

		public override void AttachToEvents()
		{
			EventManager.AttachListener<T>(this);
		}

		public override void DetachFromEvents()
		{
			EventManager.DetachListener<T>(this);
		}
		#endregion

		#region Public Methods
		public sealed override QuestTaskType GetTaskType()
		{
			return _taskType;
		}

		// Magic - need to define this (because IEventListen<types> implements IEventListenerBase) but can't override either
		// Even if we declare our overloaded function as 'public new void OnEventReceived()', it will get overrided by the one in
		// IEventListener<type>
		void IEventListener<T>.OnEventReceived (T eventReceived) {
			OnEventReceived(eventReceived);
		}
		#endregion
	}
}
