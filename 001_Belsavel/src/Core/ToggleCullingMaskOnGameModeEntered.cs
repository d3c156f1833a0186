/*
 * Calls LayerCullingToggle on this camera with cullingMask when a listed game mode is about to be
 * entered, and makes the same call when it is about to be left. The inspector limits listed types
 * to GameMode subclasses.
 */
using UnityEngine;
using Belsavel.GameModes;
using System;
using TypeReferences;

namespace Belsavel.Core
{
	[RequireComponent(typeof(Camera))]
	public class ToggleCullingMaskOnGameModeEntered : MonoBehaviour
	{
	    public LayerMask cullingMask;

	    [SerializeField]
	    [ClassExtends(typeof(GameMode))]
	    public ClassTypeReference[] gameModes;

		Camera _camera;
		void Awake()
		{
			GameMode.WillEnterGameModeEvent += HandleWillEnterGameMode;
			GameMode.WillLeaveGameModeEvent += HandleWillLeaveGameMode;

			_camera = GetComponent<Camera>();
		}

		void OnDestroy()
		{
			GameMode.WillEnterGameModeEvent -= HandleWillEnterGameMode;
			GameMode.WillLeaveGameModeEvent -= HandleWillLeaveGameMode;
		}

		void HandleWillEnterGameMode(Type gameModeType)
		{
			// Events can arrive before Awake has cached the camera.
			if(_camera == null)
				return;

			if(!IsGameModeConsidered(gameModeType))
				return;

			_camera.LayerCullingToggle((int)cullingMask);
		}

		void HandleWillLeaveGameMode(Type gameModeType)
		{
			if(_camera == null)
				return;

			if(!IsGameModeConsidered(gameModeType))
				return;

			_camera.LayerCullingToggle((int)cullingMask);
		}

		bool IsGameModeConsidered(Type gameModeType)
		{
			for(var i = 0; i < gameModes.Length; ++i)
			{
				// The type must match exactly. A subclass of a listed mode does not match.
				if (gameModes[i].Type == gameModeType)
					return true;
			}

			return false;
		}
	}
}
