using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.Rewards;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Presents the dialog of a completed quest with the rewards it gave. Collecting flies the
	/// rewards to the HUD; once the dialog is gone the completion counts as seen, so it is not
	/// shown again on the next start.
	/// </summary>
	public class QuestCompleteViewController : IViewEventSubscriber, IViewDismissSubscriber, IViewControllerPoolDelegate<RewardViewController>
	{
		private const string kRewardViewPrefabName = "QuestCompleteRewardView";

		private IPresentationAction _presentViewAction;
		private QuestCompleteView _questCompleteView;
		private ViewControllerPool<RewardViewController> _rewardViewControllerPool;
		private IQuest _quest;
		private List<IReward> _rewards;

		public QuestCompleteViewController(IQuest quest)
		{
			_quest = quest;
			_rewards = quest.Rewards;
			_rewardViewControllerPool = new ViewControllerPool<RewardViewController>(this);
		}

		/// <summary>
		/// Queued through a QuestPresentViewAction, which keeps one waiting action per quest.
		/// </summary>
		public static void Present(QuestCompleteViewController controller, ViewPresentation type)
		{
			controller._presentViewAction = new QuestPresentViewAction(controller.ShowView, controller._quest);
			ViewPresentationManager.Instance.Push(controller._presentViewAction, type);
		}

		void ShowView()
		{
			MainCanvasSnapshotter.PauseAndDisplay();

			ViewManagerRegistry.MainViewManager.Create<Dialog>("QuestCompleteDialog", delegate(Dialog dialog)
			{
				HUDStack.Instance.Push(HUDStack.State.Hidden);

				var questMessage = _quest.GetData();
				_questCompleteView = dialog.GetComponent<QuestCompleteView>();
				_questCompleteView.Configure(new QuestCompleteViewConfig {
					controller = this,
					title = questMessage.title,
					message = questMessage.rewardView
				});

				dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

				dialog.SubscribeToViewEvents(this);
				dialog.Show();
				// The rewards load under the shown dialog: a loader on an inactive object can't load.
				_rewardViewControllerPool.Refresh();
			});
		}

		public void Collect()
		{
			AppQuestUtils.LogQuest(AppQuestUtils.kChannelPopup, AppQuestUtils.kViewComplete, AppQuestUtils.kActionCollect, AppQuestUtils.kStatusSuccess, _quest.Id);

			foreach (RewardViewController rewardViewController in _rewardViewControllerPool)
			{
				rewardViewController.AnimateReward(null);
			}

			CloseDialog();
		}

		public void CloseDialog()
		{
			_questCompleteView.GetComponent<Dialog>().Hide();
		}

		public void OnViewDismiss(GameObject view)
		{
			_quest.SeenComplete = true;

			HUDStack.Instance.Remove(HUDStack.State.Hidden);
			_rewardViewControllerPool.Clear();

			ViewPresentationManager.Instance.Remove(_presentViewAction);
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}

		#region IViewControllerPoolDelegate<RewardViewController>

		public int PoolCount
		{
			get { return _rewards.Count; }
		}

		public RewardViewController MakePoolableViewController(int index)
		{
			return new RewardViewController(_questCompleteView.RewardContainer, kRewardViewPrefabName, _rewards[index]);
		}

		public void ConfigurePoolableViewController(RewardViewController controller, int index)
		{
			controller.Reward = _rewards[index];
		}

		#endregion
	}
}
