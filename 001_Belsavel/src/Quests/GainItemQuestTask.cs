/*
 * Counts item gains and item upgrades toward one quest task by listening for both event kinds
 * through an object-typed base. Each typed OnEventReceived forwards to the base, which filters
 * matchable events against the criteria with OR logic, so any single matching criterion is enough.
 * HandleReceivedEvent then adds 1 per upgrade or the gained quantity per gain.
 */
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Events;

namespace Belsavel.Quests
{
	class GainItemQuestTask : QuestTaskBase<object>, IEventListener<UpgradeItemEvent>, IEventListener<GainItemEvent>, ICraftQuestTask
	{	
		public GainItemQuestTask(QuestTaskMessage message, IQuest quest)
		: base(message, quest) 
		{
			// Set here because this base constructor takes no change-event mode argument.
			_sendCEMode = SendQTChangeEventMode.NeverSend;
		}

		public override void AttachToEvents()
		{
			EventManager.AttachListener<GainItemEvent>(this);
			EventManager.AttachListener<UpgradeItemEvent>(this);
		}

		protected override QuestTaskCriterionType CriterionType
		{
			get
			{
				// OR means an event passes when any one matcher accepts it, instead of the base
				// default of requiring all.
				return QuestTaskCriterionType.OR;
			}
		}
		
		public void OnEventReceived(GainItemEvent eventReceived)
		{	
			base.OnEventReceived(eventReceived);
		}
		public void OnEventReceived(UpgradeItemEvent eventReceived)
		{	
			base.OnEventReceived(eventReceived);
		}
		protected override bool HandleReceivedEvent(object eventReceived)
		{
			UpgradeItemEvent upgradeItemEvent = eventReceived as UpgradeItemEvent;
			if (upgradeItemEvent != null)
			{
				AddToProgress(1);
				return true;
			}
			
			GainItemEvent gainItemEvent = eventReceived as GainItemEvent;
			if (gainItemEvent != null)
			{
				AddToProgress(gainItemEvent.Quantity);
				return true;
			}
			
			// Any other object type leaves progress unchanged and reports no progress.
			return false;
		}

		public override void DetachFromEvents()
		{
			EventManager.DetachListener<GainItemEvent>(this);
			EventManager.DetachListener<UpgradeItemEvent>(this);
		}

		public override QuestTaskType GetTaskType()
		{ 
			return QuestTaskType.QuestTaskItemGain; 
		}

		List<IRequirementMatcher> ICraftQuestTask.Criteria
		{
			get { return Criteria; }
		}
	}
}
