/*
 * Drives one task row inside the quest dialog. Present instantiates the task cell prefab under the
 * parent object and then fills it from the task's progress, target, skip cost, completion and task
 * data. Skip tries to skip the task and logs the result through the parent controller. If the skip
 * fails and the player cannot afford the cost, it opens a gem upsell; if it succeeds, the row
 * refreshes. PerformAction closes the whole quest dialog before running the task's action.
 */
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.Currency;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
public class QuestTaskItemViewController : IPoolableViewController
{
	private static string kPrefabName = "QuestTaskCell";
	
    private GameObject _parentObject;
	private QuestTaskItemView _questTaskItemView;

	private QuestViewController _parentController;
	public Quests.IQuestTask QuestTask { get; set; }
	/// <summary>
	/// Re-read on each access, so it follows whichever QuestTask is currently assigned, including
	/// one set when the pool reconfigures this controller.
	/// </summary>
	private GameContext.QuestTaskMessage TaskMessage { get { return QuestTask.GetData(); } }

	public QuestTaskItemViewController(
		QuestViewController parentController,
		GameObject parentObject,
		Quests.IQuestTask task)
	{
		_parentController = parentController;
		_parentObject = parentObject;
		QuestTask = task;
	}

	public void Present()
	{	
		ShowView();
	}


	private void ShowView()
	{
		PrefabLoader.InstantiateOnObject(_parentObject, kPrefabName, (obj) => {
			_questTaskItemView = obj.GetComponent<QuestTaskItemView>();
			// Refresh needs the view component, so the first fill happens only after instantiation
			// has delivered the object.
			Refresh();
		});
	}

	public void Refresh()
	{
		if (QuestTask != null)
		{
			var taskProgress = QuestTask.GetProgress();
			var taskTarget = QuestTask.GetTarget();
			var image = TaskMessage.image;
			
			if (QuestTask.IsCrossPromoQuestTask)
			{
				// Cross-promo tasks show only done or not done: progress 7 of 20 displays as 1/1,
				// and progress 0 displays as 0/1.
				taskProgress = taskProgress > 0 ? 1 : 0;
				taskTarget = 1;
				image = LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(image);
			}
			
			_questTaskItemView.Configure(new QuestTaskItemViewConfig
			{
				controller = this,

				taskProgress = taskProgress,
				taskTarget = taskTarget,
				skipCost = QuestTask.SkipCost,
				isComplete = QuestTask.IsComplete(),
				prefabName = TaskMessage.prefabName,
				imageUrl = image,
				actionButtonText = TaskMessage.actionButtonText,
				title = (TaskMessage.text),
				hint = TaskMessage.hint,
				hasAction = QuestActions.QuestActionManager.Instance.IsValidAction(TaskMessage.action)
			});
		}
	}

	public void Dismiss()
	{
		if (_questTaskItemView != null)
		{
			_questTaskItemView.Cleanup();
			PrefabLoader.DestroyObject(_questTaskItemView.gameObject, kPrefabName, 3);
			_questTaskItemView = null;
		}
	}

	public void Skip()
	{
		var success = QuestTask.Skip();
		_parentController.LogSkipQuestTask(QuestTask, success);
				
		if (!success)
		{
			var gemsNeeded = QuestTask.SkipCost;

			if(LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(gemsNeeded, CurrencyType.Gems) == false)
				AppUpsellManager.Instance.DisplayGemUpsell(gemsNeeded);
		}
		else
		{
			Refresh();
		}
	}

	public void PerformAction()
	{
		_parentController.Dismiss();
		QuestActions.QuestActionManager.Instance.PerformAction(TaskMessage.action);
	}
}
}
