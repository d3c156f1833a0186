/*
 * Adds exactly one to a quest task's progress for every harvest-global-craft-product event
 * received, ignoring the event's contents, under that task type and the NeverSend change-event
 * mode.
 */
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
    class HarvestGlobalCraftProductQuestTask : QuestTask<HarvestGlobalCraftProductEvent> 
    {
        public HarvestGlobalCraftProductQuestTask(QuestTaskMessage message, IQuest quest) 
            : base(message, quest, QuestTaskType.QuestTaskHarvestGlobalCraftProduct, SendQTChangeEventMode.NeverSend) 
        {
        }
        
        protected override bool HandleReceivedEvent(HarvestGlobalCraftProductEvent eventReceived)
        {
            AddToProgress(1);
            return true;
        }
    }
}
