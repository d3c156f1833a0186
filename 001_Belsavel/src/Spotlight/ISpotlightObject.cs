/*
 * Turns a spotlight on or off for a given layer and UI canvas.
 */
using UnityEngine;

namespace Belsavel.Spotlight
{
	public interface ISpotlightObject
	{
		void EnableSpotlight(int layer, Canvas uiCanvas);
		void DisableSpotlight(int layer, Canvas uiCanvas);
	}
}
