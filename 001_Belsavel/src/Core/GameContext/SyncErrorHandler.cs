/*
 * Reacts to sync errors reported by the API. When the reply asks to clear local data, reload is
 * enabled and the game scene has been reached, it shows the loading scene and sets _reloading. The
 * next game-context update then finishes loading the current scene and clears the flag. Otherwise,
 * in debug builds, the error message is shown in a dialog.
 */
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Core.API;
using Belsavel.Core.Initialization;
using Belsavel.UI;

namespace Belsavel.Core.GameContext
{
	public class SyncErrorHandler : MonoBehaviour
	{
		private bool _reloading = false;
		private bool _inGameScene = false;

		[SerializeField]
		bool _shouldPopUpDialogOnSyncError;

		public bool reloadSceneOnSyncError = true;

		void Start()
		{
			GameContextController.OnGameContextUpdated += GameContextUpadated;
			
			StormAPI.OnSyncError += OnSyncError;
			SharedInit.OnAdvancedToGame += HandleOnAdvancedToGame;
		}

		void RefreshScene()
		{
			if (reloadSceneOnSyncError && _inGameScene)
			{
				_reloading = true;
				
				SceneLoader.Instance.ShowLoadingScene();
			}
		}

		/// <summary>
		/// The flag is cleared on the first update, so each reload finishes once.
		/// </summary>
		void GameContextUpadated ( Dictionary<string, object> updatedKeys )
			{ if (_reloading) { SceneLoader.Instance.FinishLoading(SceneManagerUtils.LoadedScenePath()); _reloading = false; } }

		void OnSyncError(IAPIRequest request, ResponseMessage response)
		{
			if(response.ErrorMessage != null)
			{
				CrashReporterController.Instance.LeaveBreadcrumb("Sync Error:" + response.ErrorMessage.message);
			}
			
			if (reloadSceneOnSyncError && response.callResult.clearLocalData)
			{
				RefreshScene();
			}
			else if (Debug.isDebugBuild && response.ErrorMessage != null)
			{
				MessageViewController messageViewController = new MessageViewController("Sync Error!", response.ErrorMessage.message);
					
				MessageViewController.Present(messageViewController, ViewPresentation.Immediate);
			}
		}

		/// <summary>
		/// Until this event fires, sync errors never start a reload.
		/// </summary>
		void HandleOnAdvancedToGame()
		{
			_inGameScene = true;
		}

		void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= GameContextUpadated;

			StormAPI.OnSyncError -= OnSyncError;
			SharedInit.OnAdvancedToGame -= HandleOnAdvancedToGame;
		}
	}
}
