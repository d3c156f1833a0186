/*
 * Answers whether a craft quest task's criteria accept a given id. It wraps the id in a throwaway
 * matchable object and tests that object against each criterion until one matches.
 */
using Belsavel.Core;

namespace Belsavel.Quests
{
	public static class ICraftQuestTaskExtensions
	{
		public static bool RequiresCraftId(this ICraftQuestTask questTask, int craftId)
		{
			return questTask.RequiresItemId(craftId);
		}

		public static bool RequiresItemId(this ICraftQuestTask questTask, int itemId)
		{
			// A task whose criteria are null or empty matches no id.
			if (questTask.Criteria == null || questTask.Criteria.Count == 0)
			{
				return false;
			}

			IItemMatchable testMatchable = new TestItemMatchable(itemId);
			foreach (IRequirementMatcher criterion in questTask.Criteria)
			{
				if (criterion.Matches (testMatchable))
				{
					return true;
				}
			}

			return false;
		}

		private class TestItemMatchable : IItemMatchable
		{
			public TestItemMatchable(int itemId)
			{
				ItemId = itemId;
			}

			#region IItemMatchable implementation
			public int ItemId {
				get ;
				set ;
			}
			#endregion
		}
	}
}
