/*
 * Shows a quest's intro dialog through the view presentation queue. Present wraps ShowView in a
 * queued action that carries the quest's intro delay. When that action runs, ShowView drops it if
 * the quest is already complete. Otherwise it reuses or creates the dialog, hides the HUD and
 * subscribes to the dialog's view events. Hiding the dialog opens the quest UI for this quest, and
 * dismissal undoes the HUD push, dequeues the action and unsubscribes.
 */
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.Quests;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game
{
	public class QuestIntroViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
	{
		private IPresentationAction _presentViewAction;
		private QuestIntroView _questIntroView;
		private IQuest _quest;
		private GameContext.QuestMessage _questMessage;

		public QuestIntroViewController(IQuest quest)
		{
			_quest = quest;
			_questMessage = _quest.GetData();
		}

		public static void Present(QuestIntroViewController controller, ViewPresentation type)
		{
			float delay = controller._questMessage.introView.delay;
			controller._presentViewAction = new QuestPresentViewAction(controller.ShowView, controller._quest, delay);
			ViewPresentationManager.Instance.Push(controller._presentViewAction, type);
		}

		void ShowView()
		{
			if (_quest.IsComplete)
			{
				ViewPresentationManager.Instance.Remove(_presentViewAction);
				return;
			}

			MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("QuestIntroDialog", delegate(ReusableDialog reusableDialog)
			{
				// Paired with the HUDStack Remove in OnViewDismiss.
				HUDStack.Instance.Push(HUDStack.State.Hidden);

				_questIntroView = reusableDialog.GetComponent<QuestIntroView>();
				_questIntroView.Configure(new QuestIntroViewConfig {
					controller = this,
					message = _questMessage.introView,
					title = _questMessage.title
				});

				// do not display back button on android native
				reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

				// dismiss snapshotter as long as dialogs are up
				reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				// Register observer
				reusableDialog.SubscribeToViewEvents(this);
				reusableDialog.Show();

				// The quest is marked seen only once the dialog is actually shown, so a quest that
				// completes before its turn keeps IsNew unchanged.
				_quest.IsNew = false;
			});
	    }

		public void OnViewHideBegin(GameObject view)
		{
			AppQuestUtils.EntryChannel = "QuestPopup";
			QuestUIManager.Instance.ShowQuestUI(_quest.Id);
		}

		public void OnViewDismiss(GameObject view)
		{
			HUDStack.Instance.Remove(HUDStack.State.Hidden);

			// remove it from the presentation manager
			ViewPresentationManager.Instance.Remove(_presentViewAction);

			// remove itself from observer
			view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
		}

		/// <summary>
		/// Works only after ShowView's callback has set _questIntroView.
		/// </summary>
		public void CloseDialog()
		{
			_questIntroView.GetComponent<ReusableDialog>().Hide();
		}
	}
}
