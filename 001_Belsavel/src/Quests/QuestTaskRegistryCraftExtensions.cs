/*
 * Finds active craft quest tasks in a QuestTaskRegistry that need a given craft id or product item
 * id. Each public method builds a filter closure over the id and hands it, with the requested task
 * types, to GetActiveTasksMatchingCondition.
 */
using System;
using System.Collections.ObjectModel;

namespace Belsavel.Quests
{
	public static class QuestTaskRegistryCraftExtensions
	{
		public static ReadOnlyCollection<IQuestTask> GetActiveCraftTasksRequiringCraftId(this QuestTaskRegistry registry, QuestTaskType[] taskTypes, int craftId)
		{
			Func<IQuestTask, bool> condition = FilterCraftTasksByCraftId(craftId);
			ReadOnlyCollection<IQuestTask> matchingTasks = registry.GetActiveTasksMatchingCondition(taskTypes, condition);

			return matchingTasks;
		}

		public static ReadOnlyCollection<IQuestTask> GetActiveCraftTasksRequiringProductItemId(this QuestTaskRegistry registry, QuestTaskType[] taskTypes, int itemId)
		{
			Func<IQuestTask, bool> condition = FilterCraftTasksByProductItemId(itemId);
			ReadOnlyCollection<IQuestTask> matchingTasks = registry.GetActiveTasksMatchingCondition(taskTypes, condition);

			return matchingTasks;
		}

		private static Func<IQuestTask, bool> FilterCraftTasksByCraftId(int craftId)
		{
			// A task passes only if it implements ICraftQuestTask, its criteria accept the id, and
			// its quest loads, is not expired and is visible. The quest is loaded even for tasks
			// that fail the first test.
			Func<IQuestTask, bool> filterFunc = (IQuestTask questTask) =>
			{
				ICraftQuestTask craftTask = questTask as ICraftQuestTask;
				IQuest quest = QuestManager.Instance.LoadQuestById(questTask.QuestId);
				return craftTask != null 
					&& craftTask.RequiresCraftId(craftId)
					&& quest != null && !quest.IsExpired && quest.IsVisible;
			};

			return filterFunc;
		}

		private static Func<IQuestTask, bool> FilterCraftTasksByProductItemId(int itemId)
		{
			// Same test as the craft id filter, since RequiresCraftId simply calls RequiresItemId.
			Func<IQuestTask, bool> filterFunc = (IQuestTask questTask) =>
			{
				ICraftQuestTask craftTask = questTask as ICraftQuestTask;
				IQuest quest = QuestManager.Instance.LoadQuestById(questTask.QuestId);
				return craftTask != null 
					&& craftTask.RequiresItemId(itemId)
					&& quest != null && !quest.IsExpired && quest.IsVisible;
			};
			
			return filterFunc;
		}
	}
}
