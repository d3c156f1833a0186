/*
 * Controls the quest dialog. It tracks which entry of the shared visible quest list is selected
 * and looks the selected quest up by id through the quest manager on each access. Two view
 * controller pools build task rows and reward views for that quest, with this class as the
 * delegate that supplies the count, creation and reconfiguration for each index. Present queues
 * ShowView. The dialog's show event builds the list, tasks and rewards, and selection changes
 * refresh all three. A quest completing, or the selected quest expiring, hides the dialog.
 */
using System.Linq;
using Belsavel.Quests;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Game;

namespace Belsavel.Game
{
public class QuestViewController :
	IViewControllerPoolDelegate<RewardViewController>,
	IViewControllerPoolDelegate<QuestTaskItemViewController>,
	IViewEventSubscriber,
	IViewShowBeginSubscriber,
	IViewDismissSubscriber
{
	private QuestView _questView;

	private QuestListCollectionViewController _questListCollectionViewController;
	private ViewControllerPool<RewardViewController> _rewardViewControllerPool;
	private ViewControllerPool<QuestTaskItemViewController> _taskViewControllerPool;


	private int _selectedQuestIndex; //the list of active quest is sorted for us already and we can just return that index as it really is the same as the view
	/// <summary>
	/// Set when a newly selected quest with a preview closes this dialog, so the quest UI status is
	/// updated once the dialog is dismissed.
	/// </summary>
	private bool _shouldRefreshQuestListOnDismiss;

	private GameObject _taskParent;
	private GameObject _rewardsParent;

	public QuestViewController(IQuest selectedQuest)
	{
		// FindIndex reads ActiveQuests, so the starting selection is the quest's position in the
		// visible list when the controller is built, or 0.
		_selectedQuestIndex = FindIndex(selectedQuest);
		
		_rewardViewControllerPool = new ViewControllerPool<RewardViewController>(this);
		_taskViewControllerPool = new ViewControllerPool<QuestTaskItemViewController>(this);
	}

	#region IViewControllerPoolDelegate<RewardViewController>

	RewardViewController IViewControllerPoolDelegate<RewardViewController>.MakePoolableViewController(int index)
	{
		// SelectedQuest is resolved anew on each call, so rewards come from whichever quest is
		// selected when the pool calls in.
		var reward = SelectedQuest.Rewards[index];
		return new RewardViewController(_rewardsParent, "QuestRewardView", reward);
	}

	void IViewControllerPoolDelegate<RewardViewController>.ConfigurePoolableViewController(RewardViewController viewController, int index)
	{
		viewController.Reward = SelectedQuest.Rewards[index];
	}

	int IViewControllerPoolDelegate<RewardViewController>.PoolCount
	{
		get { return SelectedQuest.Rewards.Count; }
	}

	#endregion


	#region IViewControllerPoolDelegate<QuestTaskItemViewController>

	QuestTaskItemViewController IViewControllerPoolDelegate<QuestTaskItemViewController>.MakePoolableViewController(int index)
	{
		var task = SelectedQuestTasks[index];
		return new QuestTaskItemViewController(this, _taskParent, task);
	}

	void IViewControllerPoolDelegate<QuestTaskItemViewController>.ConfigurePoolableViewController(QuestTaskItemViewController viewController, int index)
	{
		viewController.QuestTask = SelectedQuestTasks[index];
	}

	int IViewControllerPoolDelegate<QuestTaskItemViewController>.PoolCount
	{
		get { return SelectedQuestTasks.Count; }
	}
	#endregion

	public static void Present(QuestViewController controller, ViewPresentation type)
	{
		ViewPresentationManager.Instance.Push(controller.ShowView, type);
	}

	private void ShowView()
	{		
		UI.Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();		
		ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("QuestDialog", delegate(ReusableDialog reusableDialog) {
			HUDStack.Instance.Push(HUDStack.State.Currency);
			
			_questView = reusableDialog.GetComponent<QuestView>();
			// Configured before Show so the view's controller is already set when its show-begin
			// event builds the list, tasks and rewards.
			RefreshQuestView();

			reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
			reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
			// Reset on each show, so a preview hand-off from an earlier display does not trigger
			// another status update.
			_shouldRefreshQuestListOnDismiss = false;
			
			reusableDialog.SubscribeToViewEvents(this);
			reusableDialog.Show();
		});
	}

	public void Dismiss()
	{
		if (_questView != null)
		{
			_questView.GetComponent<ReusableDialog>().Hide();
			// Clearing the reference turns RefreshCurrentQuest and a second Dismiss into no-ops
			// until ShowView runs again.
			_questView = null;
		}
	}
	
	#region Getters

	public List<IQuest> ActiveQuests
	{
		get { return VisibleQuestList.Instance.QuestList; }
	}
	
	public int SelectedActiveQuestIndex 
	{ 
		get { return _selectedQuestIndex; } 
	}

	public List<IQuestTask> SelectedQuestTasks
	{
		get { return SelectedQuest.Tasks; }
	}

	private int SelectedQuestId
	{
		get
		{
			// The id is looked up at the current index, so SelectedQuest follows whatever quest
			// sits at that position after the list changes.
			return ActiveQuests[_selectedQuestIndex].Id;
		}
	}
	
	private IQuest SelectedQuest
	{
		get { return QuestManager.Instance.LoadQuestById(SelectedQuestId); }
	}

	#endregion

	public void LogSkipQuestTask(IQuestTask selectedQuestTask, bool success)
	{
		AppQuestUtils.LogQuest(
			AppQuestUtils.EntryChannel,
			"QuestSpecific",
			"SkipQuest",
			(success) ? "Success" : "Fail", 		
			SelectedQuestId,
			SelectedActiveQuestIndex,
			ActiveQuests.Count,
			selectedQuestTask.SkipCost
		);
	}

	public void OnActiveQuestSelected(int index)
	{
		//we are tapping on the same index, so don't attempt to refresh the ui
		if (_selectedQuestIndex == index)
			return;
		
		_selectedQuestIndex = index;

		var selectedQuestId = SelectedQuestId;

		AppQuestUtils.LogQuest(
			AppQuestUtils.EntryChannel,
			"QuestMain",
			"Click",
			string.Empty,
			selectedQuestId,
			SelectedActiveQuestIndex,
			ActiveQuests.Count,
			0
		);

		RefreshCurrentQuest();
	}
	
	/// <summary>
	/// Linear search by id. A null quest and a quest not in the visible list both give index 0; for
	/// a list [A, B, C] and quest C the result is 2.
	/// </summary>
	private int FindIndex(IQuest quest)
	{
		if(quest == null)
			return 0;

		var index = 0;
		foreach(var activeQuest in ActiveQuests)
		{
			if(activeQuest.Id == quest.Id)
				return index;
				
			index++;
		}
		return 0;
	}

	private void RefreshCurrentQuest()
	{
		if(_questView != null)
		{
			RefreshQuestView();
			MarkSelectedQuestSeen();
			// MarkSelectedQuestSeen runs first, so the reloaded cell reads IsNew as false and
			// hides its new badge.
			_questListCollectionViewController.ReloadIndex(_selectedQuestIndex);
			_taskViewControllerPool.Refresh();
			_rewardViewControllerPool.Refresh();
		}
	}

	private void MarkSelectedQuestSeen()
	{
		if (SelectedQuest.IsNew)
		{
			// A new quest with a preview replaces this dialog with the quest UI for that quest; in
			// either case the quest is marked seen.
			if(QuestUIManager.Instance.HasPreview(SelectedQuest))
			{
				_shouldRefreshQuestListOnDismiss = true;
				
				Dismiss();
				QuestUIManager.Instance.ShowQuestUI(SelectedQuest.Id);
			}
			
			SelectedQuest.IsNew = false;
		}
	}

	#region IViewEventSubscriber

	public void OnViewShowBegin(GameObject view)
	{
		// If the initially selected quest is new, it is marked seen and the whole list reloads so
		// its badge clears.
		if(SelectedQuest.IsNew)
		{
			MarkSelectedQuestSeen();
			_questListCollectionViewController.ReloadData();
		}

		// Subscribed on each show and removed in OnViewDismiss, so a quest that completes while
		// the dialog is up closes it.
		QuestManager.OnQuestComplete += OnQuestComplete;
	}
	
	public void OnViewDismiss(GameObject view)
	{
		_rewardViewControllerPool.Clear();
		_taskViewControllerPool.Clear();
		_questListCollectionViewController.Cleanup();
		
		HUDStack.Instance.Remove(HUDStack.State.Currency);
		
		ViewPresentationManager.Instance.Remove(ShowView);

		if(_shouldRefreshQuestListOnDismiss)
			QuestUIManager.Instance.OnQuestUIStatusUpdate();

		QuestManager.OnQuestComplete -= OnQuestComplete;
		view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
	}

	#endregion

	private void OnQuestComplete(IQuest quest)
	{
		Dismiss();
	}
	
	public void OnQuestCountdownComplete() 
	{
		// The quest is captured before UpdateQuestList, so its expiry is checked even if it leaves
		// the list or moves within it.
		var selectedQuest = SelectedQuest;		
		VisibleQuestList.Instance.UpdateQuestList();

		if(selectedQuest.IsExpired)
		{
			Dismiss();
		}
		else
		{
			// When the selected quest has not expired, the selection resets to the first entry of
			// the updated list, and the list and detail views reload.
			_selectedQuestIndex = 0;
			_questListCollectionViewController.ReloadData();
			RefreshCurrentQuest();
		}
	}

	private void RefreshQuestView()
	{
		_questView.Configure(new QuestViewConfig
		{
			controller = this,
			hasRewards = SelectedQuest.Rewards.Count > 0,
			questName = SelectedQuest.GetData().title,
			flavorText = SelectedQuest.GetData().detailsView.text,
			questGiverImagePath = SelectedQuest.GetData().detailsView.image
		});
	}


	public void PresentListCollectionViewController(QuestListCollectionView view)
	{
		_questListCollectionViewController = new QuestListCollectionViewController(view, this);
		_questListCollectionViewController.ReloadData();
	}

	public void PresentTaskViewControllers(GameObject taskParent)
	{
		_taskParent = taskParent;
		// The parent is stored before Refresh because new task controllers are created under
		// _taskParent.
		_taskViewControllerPool.Refresh();
	}

	public void PresentRewardViewControllers(GameObject rewardsParent)
	{
		_rewardsParent = rewardsParent;
		_rewardViewControllerPool.Refresh();
	}
}
}
