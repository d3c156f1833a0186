/*
 * Drives app start-up from one MonoBehaviour. Awake starts the load timer. Start either starts the
 * app at once or waits for the feature preloader to finish; starting presents the HUD, applies
 * saved audio settings and initializes the quest UI. When the HUD finishes loading, the static
 * HUDFinishedLoading event fires, view presentation is initialized and the load timer stops. The
 * controller also frees view and object pools on memory warnings and clears the selection when the
 * app pauses.
 */
using System;
using Belsavel.Audio;
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.Core.Initialization;
using UnityEngine;
using UnityEngine.Events;
using Belsavel.InputHandling;
using Belsavel.PerformanceTracking;
using Belsavel.Tutorials;
using Belsavel.UI;
using Belsavel.Quests;

namespace Belsavel.Game
{
	public class ApplicationController : MonoBehaviour
	{
		/// <summary>
		/// Starts with an empty handler, so raising it with no subscribers does not throw.
		/// </summary>
		public static event Action HUDFinishedLoading = () => { };

		public FeaturePreloadingBehaviour featurePreloader;

		private IDisposable _questUIDisposer;

		private void Awake()
		{
			if (PerformanceTracker.PerfTracker != null) {
				PerformanceTracker.PerfTracker.StartTrackingKey(TrackingKey.kLoadTrackingKey, string.Empty);
			}
		}

		private void Start()
		{
			// With no preloader, or one that has already finished, there is nothing to wait for.
			if (featurePreloader == null || featurePreloader.IsProgressComplete()) {
				HandleApplicationDidStart();
			} else {
				featurePreloader.OnFeaturesFinishedLoading.AddListener(HandleFeaturesFinishedLoading);
			}
			DeviceUtils.DidReceiveMemoryWarning += OnReceivedMemoryWarning;
			ApplicationLifecycleUtils.RegisterForApplicationWillPause(HandleApplicationWillPause);
		}

		private void OnDestroy()
		{
			if (_questUIDisposer != null) {
				_questUIDisposer.Dispose();
			}
			if (featurePreloader != null) {
				featurePreloader.OnFeaturesFinishedLoading.RemoveListener(HandleFeaturesFinishedLoading);
			}
			DeviceUtils.DidReceiveMemoryWarning -= OnReceivedMemoryWarning;
			ApplicationLifecycleUtils.UnregisterForApplicationWillPause(HandleApplicationWillPause);
		}

		private void OnReceivedMemoryWarning()
		{
			// Empties the main view manager's reusable view pool, then clears every pool the
			// ObjectPoolFactory enumerates.
			ViewManagerExtensions.ClearReusableViewPool(ViewManagerRegistry.MainViewManager);
			var enumerator = ObjectPoolFactory.GetEnumerator();
			while(enumerator.MoveNext()) {
				enumerator.Current.Value.Clear(false);
			}
		}

		private void HandleFeaturesFinishedLoading()
		{
			HandleApplicationDidStart();
		}

		private void HandleApplicationWillPause(bool willPause)
		{
			// Deselects only when pausing, when the setting allows it, and when no tutorial is in
			// progress.
			if (willPause && AppConstants.Instance.DeselectOnApplicationPause && !TutorialManager.Instance.IsUserInTutorial())
			{
				SelectionManager.Instance.Deselect();
			}
		}

		private void HandleApplicationDidStart()
		{
			if (featurePreloader != null) {
				// Removing the listener here means a further preloader event cannot present a
				// second HUD.
				featurePreloader.OnFeaturesFinishedLoading.RemoveListener(HandleFeaturesFinishedLoading);
			}
			HUDViewController.Present(new HUDViewController(), HandleHUDFinishedLoading);
			AudioController.Instance.UpdateMusicVolumeWithUserSettings();
			AudioController.Instance.UpdateSFXVolumeWithUserSettings();
			// The returned disposer is kept and disposed in OnDestroy.
			_questUIDisposer = QuestUIManager.Instance.Initialize();
		}

		private void HandleHUDFinishedLoading()
		{
			HUDFinishedLoading();
			ViewPresentationManager.Instance.Initialize();
			EndLoadTimeTracking();
		}

		private void EndLoadTimeTracking()
		{
			if (PerformanceTracker.PerfTracker != null) {
				PerformanceTracker.PerfTracker.EndTrackingKey(TrackingKey.kLoadTrackingKey, string.Empty);
			}
		}
	}
}
