using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	/// <summary>
	/// Handle showing the player a list of quests to do at the moment
	/// </summary>
	public class VisibleQuestList : Singleton<VisibleQuestList>
	{
		private List<IQuest> _questList = new List<IQuest>();
		public List<IQuest> QuestList { get { return _questList; } }

		/// <summary>
		/// Subscribes before the first build so later quest changes rebuild the list.
		/// </summary>
		private void Awake()
		{
			GameContextController.OnGameContextUpdated += this.HandleGameContextUpdated;
			QuestManager.OnQuestComplete += this.OnQuestComplete;
			QuestManager.OnQuestStarted += this.OnQuestStarted;
			QuestManager.OnQuestMapReset += this.OnQuestMapReset;
			QuestManager.OnExpiredQuestComplete += this.OnExpiredQuestComplete;

			UpdateQuestList();
		}

		/// <summary>
		/// Unsubscribes from the static events so a destroyed instance gets no callbacks.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			GameContextController.OnGameContextUpdated -= this.HandleGameContextUpdated;
			QuestManager.OnQuestComplete -= this.OnQuestComplete;
			QuestManager.OnQuestStarted -= this.OnQuestStarted;
			QuestManager.OnQuestMapReset -= this.OnQuestMapReset;
			QuestManager.OnExpiredQuestComplete -= this.OnExpiredQuestComplete;
		}

		/// <summary>
		/// Determines whether if a given questId is in the KnownQuests
		/// </summary>
		/// <param name="questId">
		/// The quest id
		/// </param>
		/// <param name="visibleQuestId">
		/// the visibleQuest in which the passed in id is found
		/// </param>
		/// <returns>
		/// <c>true</c> if is quest id visible; otherwise, <c>false</c>.
		/// </returns>
		public bool IsQuestIdOrParentVisible(int questId, out int visibleQuestId)
		{
			// Checks direct matches first, then whether questId sits in a listed quest's parent
			// chain.
			for(int i = 0; i < _questList.Count; i++)
			{
				IQuest thisQuest = _questList[i];
				if (thisQuest.Id == questId)
				{
					visibleQuestId = questId;
					return true;
				}
				if (QuestManager.Instance.IsQuestIdInRecursiveParentsForQuestId(thisQuest.Id, questId))
				{
					visibleQuestId = thisQuest.Id;
					return true;
				}
			}
			// Sets 0 when nothing matches, since an out parameter must be assigned.
			visibleQuestId = 0;
			return false;
		}

		public void SortCurrentQuestList()
		{
			_questList.Sort(QuestInterfaceComparer.QuestInterfaceCompare);
		}

		public void FilterCurrentQuestList()
		{
			//remove unqualified Quests:
			for(int i = _questList.Count - 1; i >=0 ; i--)
			{
				IQuest quest = _questList[i];

				if ( !this.ShouldQuestBeVisible(quest) )
				{
					_questList.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Counts the amount of quests in the _questList that are new
		/// </summary>
		public int NewVisibleQuestCount()
		{
			int count = 0;
			for(int i = 0; i < _questList.Count; i++)
			{
				IQuest quest = _questList[i];

				if (quest.IsNew)
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Updates the quest list
		/// </summary>
		public void UpdateQuestList()
		{	
			//update List
			_questList.Clear();

			// The list is rebuilt from scratch on each update, so it only holds active quests.
			Dictionary<int, IQuest> questList = QuestManager.Instance.GetActiveQuests();
			foreach(KeyValuePair<int, IQuest> pair in questList)
			{
				IQuest quest = pair.Value;
				if (this.ShouldQuestBeVisible(quest))
				{
					_questList.Add(quest);
				}
			}

			SortCurrentQuestList();
		}

		private bool ShouldQuestBeVisible(IQuest quest)
		{
			// Guided or tutorial quests show even when not marked visible.
			return quest.IsVisible || quest.IsGuided || quest.IsTutorial;
		}

		private void HandleGameContextUpdated(Dictionary<string, object> keys)
		{
			// Game context updates without the Quests key leave the list as it is.
			if(!keys.ContainsKey("Quests"))
			{
				return; // was not a quest update
			}

			UpdateQuestList();
		}

		private void OnQuestComplete(IQuest quest)
		{
			UpdateQuestList();
		}

		private void OnQuestStarted(IQuest quest)
		{
			UpdateQuestList();
		}

		private void OnQuestMapReset()
		{
			UpdateQuestList();
		}

		private void OnExpiredQuestComplete(IQuest quest)
		{
			UpdateQuestList();
		}
	}
}
