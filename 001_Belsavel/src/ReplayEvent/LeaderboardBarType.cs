/*
 * Kind of leaderboard bar; None is zero and therefore the default value.
 */
using UnityEngine;
using Belsavel;
using Belsavel.Rewards;

namespace Belsavel.ReplayEvent
{
	public enum LeaderboardBarType {
		None = 0,
		Promotion,
		Demotion,
	}
}
