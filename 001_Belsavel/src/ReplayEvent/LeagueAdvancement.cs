using System;

namespace Belsavel.ReplayEvent
{
	/// <summary>
	/// Enum for league promotions / demotions.
	/// </summary>
	public enum LeagueAdvancement {
		/// <summary>
		/// Demotion is zero, so an unset value reads as a demotion, not as staying put.
		/// </summary>
		LeagueDemotion = 0,
		LeagueSame,
		LeaguePromotion,
	}
}
