using System.Collections.Generic;
using System;
using Belsavel.Core;

namespace Belsavel.Quests
{
	public class QuestInterfaceComparer : IComparer<IQuest>
	{
		public QuestInterfaceComparer()
		{
		}
		
		public static int QuestInterfaceCompare( IQuest iqa, IQuest iqb)
		{
			// Comparing a quest with itself returns 0.
			if ( iqa == iqb )
				return 0;
			
			var qa = iqa.GetData();
			var qb = iqb.GetData();
			
			// Sort by displayOrderFlag
			int displayOrderFlagA = iqa.DisplayOrderFlag;
			int displayOrderFlagB = iqb.DisplayOrderFlag;
			if ( displayOrderFlagA > displayOrderFlagB ) return -1;
			if ( displayOrderFlagA < displayOrderFlagB ) return 1;

			// If the quests are both timed quests, sort by expiration
			if ( iqa.IsTimeDependent && iqb.IsTimeDependent )
			{
				// Sort by quest.timeRemaining()
				if ( iqa.GetTimeRemaining() < iqb.GetTimeRemaining() ) return -1;
				if ( iqa.GetTimeRemaining() > iqb.GetTimeRemaining() ) return 1;
				
				// Otherwise sort by quest id as a default
				if ( iqa.Id < iqb.Id )
					return -1;
				if ( iqa.Id > iqb.Id )
					return 1;
				// Equal ids give 0.
				return 0;
			}
			
			// Check for a non-zero sort order
			int weight = (int) (qa.displayPriority - qb.displayPriority);

			// Try to make new daily quests be sorted correctly
			if ( weight == 0 )
			{
				// We'll cap the difference at one hour - after that, quest IDs matter.
				long now = TimeUtils.Now;
				long a = Math.Min( now - iqa.LastTouchedTime, 3600L );
				long b = Math.Min( now - iqb.LastTouchedTime, 3600L );
				// The quest touched less recently, up to one hour ago, sorts later. Example:
				// touched 100s and 5000s ago gives 100-3600, so the first quest comes first. Two
				// quests both untouched for over an hour tie and fall through to the id.
				weight = (int) (a - b);
			}
			
			// As a last resort, sort by quest id
			if ( weight == 0 )
			{
				weight = iqa.Id - iqb.Id;
			}
			
			if ( weight > 0 )
				return 1;
			if ( weight < 0 )
				return -1;
			
			// In case of quests with the same id (which shouldn't happen), return 0
			return 0;
		}
		
		public int Compare( IQuest a, IQuest b )
		{
			return QuestInterfaceCompare( a, b );
		}
	}
}
