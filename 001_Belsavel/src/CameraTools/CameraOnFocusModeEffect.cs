/*
 * Switches to a focus look while CellFocusMode is active. On entering, it enables the image
 * effect, hides the focus layer on this camera, and enables, resumes and shows it on the focus
 * camera. On leaving, it reverses the first two steps and only disables the focus camera. Without
 * an image effect, Awake removes the component before subscribing.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.CellBoard;

namespace Belsavel.CameraTools
{
	[RequireComponent(typeof(Camera))]
	public class CameraOnFocusModeEffect : MonoBehaviour
	{
		public UnityStandardAssets.ImageEffects.ImageEffectBase imageEffect;
		public Camera focusCamera;

		void Awake()
		{
			if (imageEffect == null)
			{
				Destroy(this);
				return;
			}

			imageEffect.enabled = false;

			CellFocusMode.OnCellFocusModeEntered += HandleFocusModeEnter;
			CellFocusMode.OnCellFocusModeLeft += HandleFocusModeExit;
		}

		void OnDestroy()
		{
			CellFocusMode.OnCellFocusModeEntered -= HandleFocusModeEnter;
			CellFocusMode.OnCellFocusModeLeft -= HandleFocusModeExit;
		}

		void HandleFocusModeEnter(Cell cell)
		{
			imageEffect.enabled = true;
			
			var cam = GetComponent<Camera>();
			cam.LayerCullingHide(CellFocusMode.focusLayer);

			focusCamera.enabled = true;
			// Resume restores a culling mask saved by an earlier Pause. Otherwise it changes
			// nothing.
			focusCamera.Resume();
			focusCamera.LayerCullingShow(CellFocusMode.focusLayer);
		}

		void HandleFocusModeExit(Cell cell)
		{
			imageEffect.enabled = false;

			var cam = GetComponent<Camera>();
			cam.LayerCullingShow(CellFocusMode.focusLayer);

			focusCamera.enabled = false;
		}
	}
}
