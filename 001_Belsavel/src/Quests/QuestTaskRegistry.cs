/*
 * Keeps an index of started quest tasks grouped by task type, fed by QuestManager's started,
 * stopped and complete events, so other code can query the active tasks of a type. Within each
 * type, tasks are keyed by GetTaskHashCode, so two tasks with the same hash replace each other.
 * Subscriptions are made in Awake and removed in OnDestroy.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Belsavel.Core.ChangeEvents;
using Belsavel.Quests;
using System;
using Belsavel.LorreNo;

namespace Belsavel.Quests
{
	public class QuestTaskRegistry : Singleton<QuestTaskRegistry> 
	{
		/// <summary>
		/// Outer key is the task type, inner key the task's hash code.
		/// </summary>
		private Dictionary<QuestTaskType, Dictionary<int, IQuestTask>> _questTasks;
		
		private void Awake() 
		{
			_questTasks = new Dictionary<QuestTaskType, Dictionary<int, IQuestTask>>();

			QuestManager.OnQuestTaskStarted += HandleOnQuestTaskStarted;
			QuestManager.OnQuestTaskStopped += HandleOnQuestTaskStopped;
			QuestManager.OnQuestTaskComplete += HandleOnQuestTaskComplete;
		}

		protected override void OnDestroy()
		{
			QuestManager.OnQuestTaskStarted -= HandleOnQuestTaskStarted;
			QuestManager.OnQuestTaskStopped -= HandleOnQuestTaskStopped;
			QuestManager.OnQuestTaskComplete -= HandleOnQuestTaskComplete;
			
			base.OnDestroy();
		}

		void HandleOnQuestTaskStarted (IQuestTask task)
		{
			AddTaskToRegistry(task);
		}

		void HandleOnQuestTaskStopped (IQuestTask task)
		{
			RemoveTaskFromRegistry(task);
		}

		/// <summary>
		/// Completion removes a task just as stopping does, whether or not the task itself keeps
		/// running.
		/// </summary>
		void HandleOnQuestTaskComplete (IQuestTask task)
		{
			RemoveTaskFromRegistry(task);
		}
		
		void AddTaskToRegistry(IQuestTask task)
		{
			QuestTaskType taskType = task.GetTaskType();
			if (!_questTasks.ContainsKey(taskType))
			{
				_questTasks[taskType] = new Dictionary<int, IQuestTask>();
			}
			int taskHash = task.GetTaskHashCode();
			_questTasks[taskType][taskHash] = task;
		}

		void RemoveTaskFromRegistry(IQuestTask task)
		{
			QuestTaskType taskType = task.GetTaskType();
			// An unknown type is ignored, and removing an absent hash leaves the inner dictionary
			// unchanged.
			if (!_questTasks.ContainsKey(taskType))
			{
				return;
			}
			int taskHash = task.GetTaskHashCode();
			_questTasks[taskType].Remove(taskHash);
		}
		
		public ReadOnlyCollection<IQuestTask> GetActiveTasks(QuestTaskType taskType)
		{
			if (!_questTasks.ContainsKey(taskType))
			{
				// Returns a fresh empty collection instead of null for types never registered.
				return new List<IQuestTask>().AsReadOnly();
			}

			// Copied into a new list, so later registry changes do not alter the returned
			// collection.
			return _questTasks[taskType].Values.ToList().AsReadOnly();
		}

		public ReadOnlyCollection<IQuestTask> GetActiveTasksMatchingCondition(QuestTaskType taskType, Func<IQuestTask, bool> predicate)
		{
			return GetActiveTasksMatchingCondition(new QuestTaskType[]{ taskType }, predicate);
		}

		/// <summary>
		/// Results follow the order of taskTypes; a type listed twice yields its tasks twice.
		/// </summary>
		public ReadOnlyCollection<IQuestTask> GetActiveTasksMatchingCondition(QuestTaskType[] taskTypes, Func<IQuestTask, bool> predicate)
		{
			List<IQuestTask> results = new List<IQuestTask>();

			for (int i=0; i<taskTypes.Length; i++)
			{
				var taskType = taskTypes[i];
				
				if (!_questTasks.ContainsKey(taskType))
				{
					continue;
				}
				
				foreach (IQuestTask task in _questTasks[taskType].Values)
				{
					if (predicate(task))
					{
						results.Add(task);
					}
				}
			}
			
			return results.AsReadOnly();
		}
	}
}
