using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// Watches the screen each frame and tells listeners when the game turns between portrait and
	/// landscape, and, in the editor, when the game view is resized.
	/// </summary>
	public class DeviceOrientationEventManager : Singleton<DeviceOrientationEventManager>
	{
		public event Action DeviceOrientationChanged = delegate { };

		public event Action EditorResolutionChanged = delegate { };

		private bool _isPortrait;
		private int _screenWidth;
		private int _screenHeight;

		protected override void Awake()
		{
			base.Awake();
			_isPortrait = DeviceUtils.IsGamePortraitOrientation();
			_screenWidth = Screen.width;
			_screenHeight = Screen.height;
		}

		void Update()
		{
			bool isPortrait = DeviceUtils.IsGamePortraitOrientation();
			if (isPortrait != _isPortrait)
			{
				_isPortrait = isPortrait;
				DeviceOrientationChanged();
			}

			if (Application.isEditor && (Screen.width != _screenWidth || Screen.height != _screenHeight))
			{
				_screenWidth = Screen.width;
				_screenHeight = Screen.height;
				EditorResolutionChanged();
			}
		}
	}
}
