using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Quests
{
	/// <summary>
	/// The "Quests" model: the quest messages keyed by quest id. Each update rebuilds the quest
	/// manager's map, one Quest for each message, and lets the manager start what can start.
	/// </summary>
	public class Quests : GameContextModel<QuestDictionaryMessage, Quests>
	{
		protected override void HandleDataUpdated(QuestDictionaryMessage data)
		{
			QuestManager.Instance.PreQuestMapUpdate();

			if (data != null && data.data != null)
			{
				foreach (QuestMessage questMessage in data.data.Values)
				{
					QuestManager.Instance.AddQuestToMap(new Quest(questMessage));
				}
			}

			QuestManager.Instance.PostQuestMapUpdate();
		}
	}
}
