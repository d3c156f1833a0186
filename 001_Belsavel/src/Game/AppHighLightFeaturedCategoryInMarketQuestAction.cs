using Belsavel.QuestActions;
using System;

namespace Belsavel.Game
{
	// Marks the featured category as "New" so that it can be highlighted in the marekt autonavigation
	[Serializable]
	public class AppHighLightFeaturedCategoryInMarketQuestAction : IQuestAction
	{
			public bool Perform(string[] commandComponents)
			{
				// Slot (0,0) is taken as the featured category position.
				AppCategorySlotDisplayIndex displayIndex = new AppCategorySlotDisplayIndex(0,0);

				GameActionHighlightCategoryInMarket action = new GameActionHighlightCategoryInMarket(displayIndex);
				action.Execute();

				// Always reports success; the highlight action's outcome is not checked.
				return true;
			}
			
			public string GetCommand()
			{
				return "HighLightFeaturedCategoryInMarket";
			}
			
			public QuestActionPriority GetPriority()
			{
				return QuestActionPriority.GameSpecific;
			}
	}
}
