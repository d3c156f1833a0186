/*
 * Registers this camera with CameraUtils under its serialized name and type, and unregisters it on
 * destroy. An empty name skips both steps.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CameraTools {
	[RequireComponent(typeof(Camera))]
	public class CameraRegister : MonoBehaviour
	{
		[SerializeField] private string _cameraName = "Default";
		[SerializeField] private CameraUtils.CameraType _cameraType;
		
		private bool _registered;

		void Awake() 
		{
			if (string.IsNullOrEmpty(_cameraName))
			{
				return;
			}

			var cam = gameObject.GetRequiredComponent<Camera>();
			// A name already registered makes the dictionary Add in RegisterCamera throw.
			CameraUtils.RegisterCamera(_cameraName, _cameraType, cam);
		
			_registered = true;
		}

		void OnDestroy()
		{
			if (_registered)
				CameraUtils.UnregisterCamera(_cameraName, _cameraType);
		}
	}
}
