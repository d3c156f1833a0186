/*
 * Opens the settings dialog on a four-finger touch, in debug builds or for testing users only. The
 * check runs once after shared init finishes, then either arms this component or destroys it.
 */
using UnityEngine;
using Belsavel.Game;
using Belsavel.Core.Initialization;
using GameContext = Belsavel.Core.GameContext;

namespace Belsavel.Core
{
	// used by testInternal for quickly opening the options dialog
	public class SettingsDialogQuickPresenter : MonoBehaviour 
	{
		private bool _activated;

		void Awake()
		{
			SharedInit.OnSharedInitFinished += HandleOnSharedInitFinished;
		}

		void HandleOnSharedInitFinished()
		{
			SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;
			Setup();
		}

		void Setup()
		{
			if (!Debug.isDebugBuild
				&& !GameContextModel<GameContext.IUserInfoMessage, UserInfo>.Instance.IsTestingUser)
			{
				Destroy(this);
			}
			else
			{
				_activated = true;
			}
		}

		void FixedUpdate()
		{
			if (_activated && Input.touchCount == 4)
			{
				PresentSettingsDialog();
			}
		}

		void PresentSettingsDialog()
		{
			// Four touches held over many physics steps call this repeatedly, so the guard keeps
			// it to one dialog.
			if (!SettingsViewController.IsShowing)
			{
				SettingsViewController.Present(new SettingsViewController(), UI.ViewPresentation.Immediate);
			}
		}
	}
}
