/*
 * Write-only settings for following a target transform: two offsets and destruction when the
 * target is lost.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IFollowUIObject
	{
		Transform TargetTransform { set; }
		Vector3 Offset { set; }
		Vector3 WorldSpaceOffset { set; }
		bool DestroyIfTargetLost { set; }
	}
}
