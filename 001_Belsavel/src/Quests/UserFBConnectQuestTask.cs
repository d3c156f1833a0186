/*
 * Quest task that completes once the player is connected to Facebook. A login success goes through
 * OnEventReceived with a null event into UpdateProgress, which checks the live connection state. A
 * player who is already connected is therefore credited whenever UpdateProgress is called
 * directly.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Events;

namespace Belsavel.Quests
{
    internal class UserFBConnectQuestTask : QuestTask
    {
        public UserFBConnectQuestTask(QuestTaskMessage message, IQuest quest) : base(message, quest)
        {

        }

        /// <summary>
        /// Hooks the static login event; DetachFromEvents must be called to remove this handler.
        /// </summary>
        public override void AttachToEvents()
        {
            Belsavel.Social.FacebookManager.OnLoginSuccess += HandleFBLoginSuccess;
        }

        public override void DetachFromEvents()
        {
            Belsavel.Social.FacebookManager.OnLoginSuccess -= HandleFBLoginSuccess;
        }

        protected override bool HandleReceivedEvent(IEvent eventReceived)
        {
            return UpdateProgress();
        }

        public void HandleFBLoginSuccess()
        {
            OnEventReceived(null);
        }

        public override bool UpdateProgress()
        {
            if (Belsavel.Social.FacebookManager.Instance.IsConnected())
            {
                SetProgress(1d);
                return true;
            }
            return false;
        }

        public override QuestTaskType GetTaskType()
        {
            return QuestTaskType.QuestTaskUserFBConnect;
        }

        protected override void SetSendChangeEventMode()
        {
            _sendCEMode = SendQTChangeEventMode.SendOnCompletion;
        }
    }
}
