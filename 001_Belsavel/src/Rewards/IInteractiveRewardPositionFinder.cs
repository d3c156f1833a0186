/*
 * Maps a reward and a Rect to a 3D position for it.
 */
using UnityEngine;

namespace Belsavel.Rewards
{
	public interface IInteractiveRewardPositionFinder
	{
		Vector3 PositionForReward(IReward reward, Rect rect);
	}
}
