/*
 * Singleton that rescales every registered CameraRelativeScale against a plane through
 * Camera.main, facing its forward direction. LateUpdate moves the plane each frame. It rescales
 * all scripts only after more than 45 ms since the last full pass. Scripts registered in between
 * are rescaled in the frame they arrive. The stopwatch starts with the first registration and
 * stops when the last script leaves.
 */
using System.Collections.Generic;
using System.Diagnostics;

using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CameraTools 
{
	public class CameraRelativeScaleManager : Singleton<CameraRelativeScaleManager>
	{
		const int kUpdateIntervalMs = 45;

		HashSet<CameraRelativeScale> _scaleScripts;
		HashSet<CameraRelativeScale> _recentlyAddedScaleScripts;
	
		Stopwatch _timer;

		Plane _cameraPlane = new Plane();

		void Awake()
		{
			_scaleScripts = new HashSet<CameraRelativeScale>();
			_recentlyAddedScaleScripts = new HashSet<CameraRelativeScale>();
			_timer = new Stopwatch();
		}

		public void RegisterScaleScript(CameraRelativeScale billboard)
		{
			// Registrations arriving before Awake has built the sets are dropped.
			if (_scaleScripts == null)
			{
				return;
			}
			// A duplicate registration is ignored, so it is not queued twice.
			if (!_scaleScripts.Add(billboard))
			{
				return;
			}
			_recentlyAddedScaleScripts.Add(billboard);

			if (_scaleScripts.Count == 1)
			{
				_timer.Reset();
				_timer.Start();
			}
		}

		public void UnregisterScaleScript(CameraRelativeScale billboard)
		{
			if (_scaleScripts == null)
			{
				return;
			}

			_scaleScripts.Remove(billboard);
			if (_recentlyAddedScaleScripts != null)
			{
				_recentlyAddedScaleScripts.Remove(billboard);
			}

			if (_scaleScripts.Count == 0)
			{
				_timer.Stop();
			}
		}

		void LateUpdate()
		{
			// Without a main camera the plane keeps its previous value.
			if (Camera.main != null)
			{
				_cameraPlane.SetNormalAndPosition(Camera.main.transform.forward, Camera.main.transform.position);
			}

			if (_timer.ElapsedMilliseconds > kUpdateIntervalMs)
			{
				UpdateScaleScripts();
				// The full pass already covered new scripts, so they are not updated twice.
				_recentlyAddedScaleScripts.Clear();
			}

			if (_recentlyAddedScaleScripts.Count > 0)
			{
				UpdateRecentlyAddedScaleScripts();
				_recentlyAddedScaleScripts.Clear();
			}
		}

		void UpdateScaleScripts()
		{
			HashSet<CameraRelativeScale>.Enumerator enumerator = _scaleScripts.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var script = enumerator.Current;
				script.UpdateScale(_cameraPlane);
			}
			// The interval counts from the end of the last full pass.
			_timer.Reset();
			_timer.Start();
		}

		void UpdateRecentlyAddedScaleScripts()
		{
			HashSet<CameraRelativeScale>.Enumerator enumerator = _recentlyAddedScaleScripts.GetEnumerator();
			while (enumerator.MoveNext())
			{
				var script = enumerator.Current;
				script.UpdateScale(_cameraPlane);
			}
		}
	}
}
