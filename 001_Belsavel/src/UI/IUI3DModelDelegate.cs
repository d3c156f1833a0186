/*
 * Supplies image world size, sprite alignment and an animate flag; notified when a UI3DModel
 * finishes repacking.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IUI3DModelDelegate
	{
		Vector2 ImageWorldSize { get; }
		SpriteAlignment SpriteAlignment { get; }
		bool ShouldAnimate { get; }

		void OnRepackingComplete(UI3DModel model);
	}
}
