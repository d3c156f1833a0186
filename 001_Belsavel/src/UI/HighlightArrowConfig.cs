/*
 * Holds the settings a bouncing arrow view reads when it shows: direction, offsets, target, and
 * whether to destroy the arrow on target loss.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	public class HighlightArrowConfig
	{
		public float AutomaticDismissDuration;

		public bool DestroyIfTargetLost;

		public Direction OffsetDirection;
		public Vector3 UISpaceOffset;
		public Vector3 WorldSpaceOffset;

		public Transform TargetTransform;
	}
}
