using UnityEngine;

namespace Belsavel.Core
{
	/// <summary>
	/// Turns the drawing of layers on and off in a camera's culling mask. A layer name the layer
	/// table does not hold changes nothing.
	/// </summary>
	public static class CameraExtensions
	{
		public static void LayerCullingShow(this Camera camera, string layerName)
		{
			camera.cullingMask |= LayerMask.GetMask(layerName);
		}

		public static void LayerCullingHide(this Camera camera, string layerName)
		{
			camera.cullingMask &= ~LayerMask.GetMask(layerName);
		}

		/// <summary>
		/// Flips every layer of the mask: drawn layers are hidden and hidden ones drawn.
		/// </summary>
		public static void LayerCullingToggle(this Camera camera, int layerMask)
		{
			camera.cullingMask ^= layerMask;
		}
	}
}
