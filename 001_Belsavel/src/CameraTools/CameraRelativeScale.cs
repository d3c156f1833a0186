/*
 * Scales an object in proportion to its distance from a camera plane supplied by
 * CameraRelativeScaleManager, with which it stays registered for its lifetime.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CameraTools 
{
	[ExecuteInEditMode]
	public class CameraRelativeScale : MonoBehaviour
	{
		public bool hasZoomLimit;
		public float zoomLimit;
		public float objectScale;
		public bool isActive = false;

		void Awake()
		{
			Singleton<CameraRelativeScaleManager>.Instance.RegisterScaleScript(this);
		}

		void OnDestroy() 
		{
			Singleton<CameraRelativeScaleManager>.Instance.UnregisterScaleScript(this);
		}

		void OnEnable()
		{
			// Disabled instances stay registered but UpdateScale skips them.
			isActive = true;
		}

		void OnDisable()
		{
			isActive = false;
		}

		public void UpdateScale(Plane cameraPlane)
		{
			if (gameObject == null || !isActive)
			{
				return;
			}

			float distance = cameraPlane.GetDistanceToPoint(transform.position);
			// With objectScale 0.1, distance 30 and zoomLimit 20, the scale is 2 when limited and
			// 3 when not.
			float scaleFactor = objectScale * (hasZoomLimit ? Mathf.Min(zoomLimit, distance) : distance);
			Vector3 newScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
			transform.localScale = newScale;
		}
	}
}
