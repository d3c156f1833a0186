/*
 * Runs an on-device performance suite and uploads the results. RequestTestData logs in with an
 * identifier chosen by the data mode and may grow the board to a stress-test size. StartTests then
 * records startup time and object counts, and chains timed coroutines for the idle, zoom, edit
 * mode and dialog scenarios. Every test appends a PerformanceTestResultsMessage to the shared
 * _resultsMessage, which MakeTestMessage must create before any test runs and SendTestMessage
 * posts at the end. The runner observes its own API replies, and while it waits for a board
 * rebuild it also listens to LoginController's login events.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.GameModes;
using Belsavel.PerformanceTracking;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.Quests;
using Belsavel.Test;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class AppPerformanceTestsRunner : IAPIRequestObserver
	{
		/// <summary>
		/// Sent as the device identifiers in the login message for the large-board and large-data
		/// modes; the regular-data mode sends none.
		/// </summary>
		private const string kLargeBoardIdentifier = "__performanceTestLargeBoardIdentifier__";
		private const string kLargeDataIdentifier = "__performanceTestLargeDataIdentifier__";
		private const string kLargeDataLargeBoardIdentifier = "__performanceTestLargeDataLargeBoardIdentifier__";

		/// <summary>
		/// Polling interval ChainCoroutines uses to check whether the current test has finished, so
		/// the next test starts up to half a second after the previous one ends.
		/// </summary>
		private const float kCoroutineWaitDelay = 0.5f;

		/// <summary>
		/// Set once the stress-test board has been created, so the next login success in a
		/// large-board mode starts the tests instead of creating the board again.
		/// </summary>
		private bool _boardScaled = false;
		private bool _registeredWithLoginController = false;

		/// <summary>
		/// How long the idle and edit mode tests sample frame stats, and how long the zoom test
		/// waits after zooming out before it zooms back.
		/// </summary>
		private float _fpsTrackingSeconds = 5.0f;
		private TestDataMode _testDataMode;
		private PerformanceTestMessage _resultsMessage;

		public AppPerformanceTestsRunner(TestDataMode testDataMode = TestDataMode.RegDataRegBoard, float fpsTrackingSeconds = 5.0f)
		{
			_testDataMode = testDataMode;
			_fpsTrackingSeconds = fpsTrackingSeconds;
		}

		private void MakeTestMessage()
		{
			_resultsMessage = new PerformanceTestMessage();
			_resultsMessage.testRunId = GenerateTestRunId();
			_resultsMessage.dataUsed = _testDataMode.ToString();
			_resultsMessage.testCaseResults = new List<PerformanceTestResultsMessage>();
		}

		private string GenerateTestRunId()
		{
			// Joins the current time and a random non-negative int with a hyphen, so two runs
			// started at the same time are unlikely to share an id.
			return string.Format("{0}-{1}", TimeUtils.Now, new System.Random().Next());
		}

		private void AddTestCaseResults(PerformanceTestResultsMessage testCaseResults)
		{
			// Throws if MakeTestMessage has not run, since _resultsMessage is only created there.
			_resultsMessage.testCaseResults.Add(testCaseResults);
		}

		private void SendTestMessage()
		{
			StormAPI.Instance.PerformRequest(_resultsMessage, this);
		}

		public void StartTests()
		{
			// A new results message on each call, so results from an earlier StartTests call are
			// not carried over.
			MakeTestMessage();

			PerformanceTracker perfTracker = PerformanceTracker.PerfTracker;
			// Saves which graphics trackers were on before enabling all of them; the chain
			// restores these states as its second-to-last step, before the results are sent.
			PerformanceTracker.GraphicsPerformanceTrackersEnabledStates trackerStates = perfTracker.GetGraphicsPerformanceTrackerStates();
			perfTracker.EnableAllGraphicsPerformanceTracking();

			// These synchronous tests run before any coroutine, so they measure the scene as it is
			// when the tests begin.
			TestStartupTime();
			TestObjectStats();

			// Each step starts only after the previous coroutine stops, so the graphics tests
			// never overlap and sending comes after every result has been added.
			CoroutineHelper.StartCoroutine(ChainCoroutines(
				TestIdleBoardGraphicsStats,
				TestZoomGraphicsStats,
				TestEditModeGraphicsStats,
				TestDialogs,
				() => {
					return DoInCoroutine(() => {
						ResetPerfTrackingEnabled(perfTracker, trackerStates);
					});
				},
				() => {
					return DoInCoroutine(() => {
						SendTestMessage();
					});
				}
			));
		}

		/// <summary>
		/// Wraps a plain action so it can take a place in ChainCoroutines; the action runs on the
		/// first step and the coroutine ends one frame later.
		/// </summary>
		private IEnumerator DoInCoroutine(System.Action function)
		{
			function();
			yield return null;
		}

		private IEnumerator ChainCoroutines(params System.Func<IEnumerator>[] testsToChain)
		{
			for (int currentTestIndex = 0; currentTestIndex < testsToChain.Length; currentTestIndex++) {
				System.Func<IEnumerator> currentTest = testsToChain[currentTestIndex];
				// Starts the test on the shared helper and polls IsRunning every
				// kCoroutineWaitDelay instead of yielding the coroutine directly.
				var currentTestCoroutine = CoroutineHelper.StartCoroutine(currentTest());
				while (currentTestCoroutine.IsRunning()) {
					yield return new WaitForSeconds(kCoroutineWaitDelay);
				}
			}
		}

		public void RequestTestData()
		{
			string dataIdentifier = string.Empty;
			switch(_testDataMode)
			{
				// FTUE uses a random suffix below 1000000, for example
				// testFTUEUserIdentifier-52731, so each run logs in with a different identifier.
				case TestDataMode.FTUE:
					dataIdentifier = string.Format("testFTUEUserIdentifier-{0}", new System.Random().Next(1000000));
					_boardScaled = false;
					break;

				case TestDataMode.RegDataRegBoard:
					dataIdentifier = string.Empty;
					_boardScaled = false;
					break;

				// Large-board cases leave _boardScaled as it is, so a board this runner has
				// already scaled is not scaled again.
				case TestDataMode.RegDataLargeBoard:
					dataIdentifier = kLargeBoardIdentifier;
					break;

				case TestDataMode.LargeDataRegBoard:
					dataIdentifier = kLargeDataIdentifier;
					_boardScaled = false;
					break;

				case TestDataMode.LargeDataLargeBoard:
					dataIdentifier = kLargeDataLargeBoardIdentifier;
					break;

				default:
					Debug.Log("Unknown mode: " + _testDataMode.ToString());
					dataIdentifier = string.Empty;
					_boardScaled = false;
					break;
			}

			LoginMessage loginMessage = new LoginMessage().Initialize();

			// An empty identifier leaves the login message's device id fields as Initialize set
			// them.
			if (!string.IsNullOrEmpty(dataIdentifier)) {
				// Android logins carry the identifier in asid, adid and advertisingId; other
				// platforms carry it in idfa and idfv.
				if (DeviceUtils.Instance.OSName == DeviceUtils.kAndroidOsName)
				{
					loginMessage.asid = dataIdentifier;
					loginMessage.adid = dataIdentifier;
					loginMessage.advertisingId = dataIdentifier;
				}
				else
				{
					loginMessage.idfa = dataIdentifier;
					loginMessage.idfv = dataIdentifier;
				}
			}

			ShowProcessing();

			StormAPI.Instance.PerformRequest(loginMessage, this);
		}

		/// <summary>
		/// Called by the API client for requests this runner made and, while registered, by
		/// LoginController's login events. A login success moves on to board scaling or to the
		/// tests; a success for the results upload ends the run.
		/// </summary>
		public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
		{
			HideProcessing();
			if (request is LoginMessage) {
				HandleLoginSuccessResponse();
			} else if (request is PerformanceTestMessage) {
				// do nothing, we're done.
			} else {
				Debug.Log(string.Format("IAPIRequest is {0}", request.GetType().FullName.ToString()));
			}
		}

		private void ShowProcessing()
		{
			ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
		}

		private void HideProcessing()
		{
			ProcessingViewController.Dismiss();
		}

		private void HandleLoginSuccessResponse()
		{
			HideProcessing();
			// If we need to resize our board to be large, do it now and on success, run the tests.
			if (_testDataMode == TestDataMode.LargeDataLargeBoard || _testDataMode == TestDataMode.RegDataLargeBoard) {
				// On the first login in a large-board mode, creates a 300 stress-test board and
				// returns. The runner listens to LoginController, so a later login success
				// reported there comes back here, finds _boardScaled set, and starts the tests.
				if (!_boardScaled) {
					_boardScaled = true;
					RegisterForLoginControllerEvents();
					ShowProcessing();
					AppTestingActionsViewController testingActionsViewController = new AppTestingActionsViewController();
					testingActionsViewController.CreateStressTestBoard(300);
					return;
				}
			}
			// Stops listening once the tests start, so later logins elsewhere in the app do not
			// rerun the suite.
			UnregisterFromLoginControllerEventsIfNeeded();
			StartTests();
		}

		public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
		{
			// On any error the run stops: the spinner is hidden, the login listeners are removed
			// and no results are sent.
			HideProcessing();
			UnregisterFromLoginControllerEventsIfNeeded();
		}

		private void RegisterForLoginControllerEvents()
		{
			LoginController.OnLoginSuccess += OnAPIRequestSuccess;
			LoginController.OnLoginError += OnAPIRequestError;
			// Tracks registration so that unregistering only happens after a matching register.
			_registeredWithLoginController = true;
		}

		private void UnregisterFromLoginControllerEventsIfNeeded()
		{
			if (!_registeredWithLoginController) {
				return;
			}
			LoginController.OnLoginSuccess -= OnAPIRequestSuccess;
			LoginController.OnLoginError -= OnAPIRequestError;
			_registeredWithLoginController = false;
		}

		private void PrepareGraphicsTestWithCaption(PerformanceTracker perfTracker, string caption)
		{
			Debug.Log(string.Format("<color=yellow>=== {0} ===</color>", caption));
			// Resets the graphics trackers so each test's stats cover only its own sampling
			// window.
			perfTracker.ResetAllGraphicsPerformanceTrackers();
		}

		private void EndGraphicsTestWithStatesAndCaption(PerformanceTracker perfTracker, string caption, string testCaseId)
		{
			// Returns the stats gathered since the last reset; only the fps and stall data go into
			// the result.
			PerformanceTracker.GraphicsPerformanceTrackerStats trackerStats = perfTracker.FlushGraphicsPerformanceTrackers();

			Debug.Log(string.Format("<color=yellow>=== {0} ===</color>", caption));
			Debug.Log(trackerStats.ToString());

			PerformanceTestResultsMessage testCaseResults = new PerformanceTestResultsMessage();
			testCaseResults.testCaseId = testCaseId;
			testCaseResults.fpsMessage = trackerStats.fpsMessage;
			testCaseResults.stallsMessage = trackerStats.stallMessage;
			AddTestCaseResults(testCaseResults);
		}

		private void TestStartupTime()
		{
			Debug.Log("<color=yellow>=== StartupTime Stats ===</color>");

			PerformanceTracker perfTracker = PerformanceTracker.PerfTracker;
			LoadTimeEventMessage loadTimeEvent = new LoadTimeEventMessage();
			loadTimeEvent.identifier = "startup_time";
			// Startup time is load plus launch plus login elapsed time, for example 1200 + 300 +
			// 800 gives 2300 ms. ApplicationController starts and ends the load key.
			loadTimeEvent.loadTimeMS = (long)(perfTracker.ElapsedTimeForKey(TrackingKey.kLoadTrackingKey, "") +
				perfTracker.ElapsedTimeForKey(TrackingKey.kLaunchTrackingKey, "") +
				perfTracker.ElapsedTimeForKey(TrackingKey.kLoginTrackingKey, ""));
			Debug.Log(loadTimeEvent.loadTimeMS);

			PerformanceTestResultsMessage testCaseResults = new PerformanceTestResultsMessage();
			testCaseResults.testCaseId = "startup_time";
			testCaseResults.loadTimeMessage = loadTimeEvent;
			AddTestCaseResults(testCaseResults);
		}

		private void TestObjectStats()
		{
			Debug.Log("<color=yellow>=== GameObject Stats ===</color>");
			Object[] objects = Object.FindObjectsOfType<Object>();

			ObjectLoggerResultsMessage objectLoggerResults = new ObjectLoggerResultsMessage();

			objectLoggerResults.numGameObjects = DebugObjectLogger.GetNumberOfObjectsOfType(objects, typeof(GameObject));
			// Counts objects that are Animators or their subclasses and are active and enabled.
			objectLoggerResults.numRunningAnimations = objects.Where((Object obj) => {
				return DebugObjectLogger.IsSameOrSubclassOf(obj, typeof(Animator));
			}).Count((Object animation) => {
				return (animation as Animator).isActiveAndEnabled;
			});

			objectLoggerResults.numMeshRenderers = DebugObjectLogger.GetNumberOfObjectsOfType(objects, typeof(MeshRenderer));
			objectLoggerResults.numSpriteRenderers = DebugObjectLogger.GetNumberOfObjectsOfType(objects, typeof(SpriteRenderer));
			Debug.Log("Total GameObjects:            " + objectLoggerResults.numGameObjects);
			Debug.Log("Total Running Animations:     " + objectLoggerResults.numRunningAnimations);
			Debug.Log("Total MeshRenderers:          " + objectLoggerResults.numMeshRenderers);
			Debug.Log("Total SpriteRenderers:        " + objectLoggerResults.numSpriteRenderers);

			Component[] components = Object.FindObjectsOfType<Component>();
			// Counts the components that DebugObjectLogger finds declaring a private method named
			// Update or FixedUpdate.
			objectLoggerResults.numUpdates = DebugObjectLogger.GetComponentsContainingPrivateMethod(components, "Update").Count();
			objectLoggerResults.numFixedUpdates = DebugObjectLogger.GetComponentsContainingPrivateMethod(components, "FixedUpdate").Count();
			Debug.Log("Total Update() Objects:       " + objectLoggerResults.numUpdates);
			Debug.Log("Total FixedUpdate() Objects:  " + objectLoggerResults.numFixedUpdates);

			PerformanceTestResultsMessage testCaseResults = new PerformanceTestResultsMessage();
			testCaseResults.testCaseId = "object_stats";
			testCaseResults.objectLoggerResultsMessage = objectLoggerResults;
			AddTestCaseResults(testCaseResults);
		}

		private IEnumerator TestIdleBoardGraphicsStats()
		{
			PerformanceTracker perfTracker = PerformanceTracker.PerfTracker;
			PrepareGraphicsTestWithCaption(perfTracker, "Starting idle board test");

			yield return new WaitForSeconds(_fpsTrackingSeconds);

			EndGraphicsTestWithStatesAndCaption(perfTracker, "Idle board test results:", "idle_board_test");
		}

		private IEnumerator TestZoomGraphicsStats()
		{
			// Waits a second before resetting the trackers, so frames from the end of the previous
			// test fall outside this test's stats.
			yield return new WaitForSeconds(1.0f);

			PerformanceTracker perfTracker = PerformanceTracker.PerfTracker;
			PrepareGraphicsTestWithCaption(perfTracker, "Starting zoom test");

			CameraController cameraController = Camera.main.GetComponent<CameraController>();
			// Switches the camera to its animate-to-position state and casts the current state to
			// CameraStateAnimateTo; the cast throws if the switch leaves a different state
			// current.
			cameraController.ChangeState(CameraStateBehaviour.CameraState.AnimateToPosition);
			CameraStateAnimateTo camState = (CameraStateAnimateTo)cameraController.GetCurrentState();

			Vector3 originalPosition = cameraController.transform.position;
			Vector3 startPosition = originalPosition;
			// Keeps x and z of the current camera position and varies only y, between the min and
			// max zoom constants.
			startPosition.y = AppConstants.Instance.MinCameraZoom;
			Vector3 endPosition = startPosition;
			endPosition.y = AppConstants.Instance.MaxCameraZoom;
			Debug.Log(string.Format("Animating from {0} to {1}", startPosition, endPosition));

			bool doneRunning = false;
			camState.PlayAnimationToPosition(startPosition, endPosition, () => {
				// Stats are flushed when the first animation completes, so the zoom result covers
				// only the min-to-max zoom.
				EndGraphicsTestWithStatesAndCaption(perfTracker, "Zoom test results:", "zoom_test");
				doneRunning = true;
			});

			while (!doneRunning) {
				yield return new WaitForSeconds(0.2f);
			}

			// The move back to the original position comes after a further wait and is not
			// measured; it only restores the camera.
			yield return new WaitForSeconds(_fpsTrackingSeconds);
			doneRunning = false;
			camState.PlayAnimationToPosition(endPosition, originalPosition, () => {
				doneRunning = true;
			});
			while (!doneRunning) {
				yield return new WaitForSeconds(0.2f);
			}
		}

		private IEnumerator TestEditModeGraphicsStats()
		{
			yield return new WaitForSeconds(1.0f);

			PerformanceTracker perfTracker = PerformanceTracker.PerfTracker;
			PrepareGraphicsTestWithCaption(perfTracker, "Starting edit mode test");

			// Enters edit mode with the shop presented and samples for _fpsTrackingSeconds, then
			// dismisses the shop and returns to the initial game mode.
			GameModeManager.Instance.EnableGameMode<EditableItemEditMode>(null);
			ShopViewController.Instance.Setup(-1, -1, -1, false, true);
			ShopViewController.Instance.Present(ViewPresentation.Immediate);

			yield return new WaitForSeconds(_fpsTrackingSeconds);

			EndGraphicsTestWithStatesAndCaption(perfTracker, "Edit mode test results:", "edit_mode_test");
			ShopViewController.Instance.Dismiss();
			GameModeManager.Instance.EnableInitialGameMode();
		}

		private void ResetPerfTrackingEnabled(PerformanceTracker perfTracker, PerformanceTracker.GraphicsPerformanceTrackersEnabledStates states)
		{
			// Restores the per-tracker enabled states saved at the start of StartTests.
			perfTracker.SetGraphicsPerformanceTrackingEnabled(states);
		}

		private void AddDialogShowTimeResults(string dialogName, float showTimeMs)
		{
			Debug.Log(string.Format("{0}: {1}", dialogName, showTimeMs));

			DialogShowTimeMessage dialogShowTimeEvent = new DialogShowTimeMessage();
			dialogShowTimeEvent.name = dialogName;
			dialogShowTimeEvent.shownCount = 1;
			// Each dialog is shown once, so the count is 1 and the average and maximum are the
			// same time cast to long, for example 512.7 gives 512. The case id adds a test prefix,
			// for example testCityHallDialog.
			dialogShowTimeEvent.avgTime = (long)showTimeMs;
			dialogShowTimeEvent.maxTime = (long)showTimeMs;

			PerformanceTestResultsMessage testCaseResults = new PerformanceTestResultsMessage();
			testCaseResults.testCaseId = string.Format("test{0}", dialogName);
			testCaseResults.dialogShowTimeMessage = dialogShowTimeEvent;
			AddTestCaseResults(testCaseResults);
		}

		private IEnumerator TestDialogs()
		{
			Debug.Log("<color=yellow>=== Dialog Responsiveness ===</color>");

			// Every dialog follows the same pattern: wait 3 s, present immediately, wait 3 s, read
			// the elapsed time stored under the dialog tracking key and that dialog's name, record
			// it, then dismiss. The name is the key the time is looked up under.
			yield return new WaitForSeconds(3.0f);

			// S8NetworkDialog
			PromotionAdMenuViewController storm8NetworkDialog = new PromotionAdMenuViewController();
			PromotionAdMenuViewController.Present(storm8NetworkDialog, ViewPresentation.Immediate);
			yield return new WaitForSeconds(3.0f);
			string dialogName = "S8NetworkDialog";
			float time = PerformanceTracker.PerfTracker.ElapsedTimeForKey(TrackingKey.kDialogTrackingKey, dialogName);
			AddDialogShowTimeResults(dialogName, time);
			storm8NetworkDialog.Dismiss();

			// City Hall Dialog
			yield return new WaitForSeconds(3.0f);
			CityHallViewController cityHallDialog = CityHallViewController.MakeDefaultViewController();
			dialogName = "CityHallDialog";
			CityHallViewController.Present(cityHallDialog, ViewPresentation.Immediate);
			yield return new WaitForSeconds(3.0f);
			time = PerformanceTracker.PerfTracker.ElapsedTimeForKey(TrackingKey.kDialogTrackingKey, dialogName);
			AddDialogShowTimeResults(dialogName, time);
			cityHallDialog.Dismiss();

			// Currency Shop Dialog
			yield return new WaitForSeconds(3.0f);
			CurrencyShopViewController.Instance.ShowingGems = false;
			CurrencyShopViewController.Instance.Present(ViewPresentation.Immediate);
			dialogName = "CurrencyShopDialog";
			yield return new WaitForSeconds(3.0f);
			time = PerformanceTracker.PerfTracker.ElapsedTimeForKey(TrackingKey.kDialogTrackingKey, dialogName);
			AddDialogShowTimeResults(dialogName, time);
			CurrencyShopViewController.Instance.Dismiss();

			// Quest Dialog
			yield return new WaitForSeconds(3.0f);
			// Opens the dialog for whichever quest the quest status indicator currently points to.
			var quest = QuestManager.Instance.LoadQuestById(QuestUIManager.Instance.QuestStatusIndicatorModel.CurrentQuestId);
			QuestViewController questDialog = new QuestViewController(quest);
			QuestViewController.Present(questDialog, ViewPresentation.Immediate);
			dialogName = "QuestDialog";
			yield return new WaitForSeconds(3.0f);
			time = PerformanceTracker.PerfTracker.ElapsedTimeForKey(TrackingKey.kDialogTrackingKey, dialogName);
			AddDialogShowTimeResults(dialogName, time);
			questDialog.Dismiss();

			// Shop View
			yield return new WaitForSeconds(3.0f);
			ShopViewController.Instance.Present(ViewPresentation.Immediate);
			dialogName = "ShopView";
			yield return new WaitForSeconds(3.0f);
			time = PerformanceTracker.PerfTracker.ElapsedTimeForKey(TrackingKey.kDialogTrackingKey, dialogName);
			AddDialogShowTimeResults(dialogName, time);
			ShopViewController.Instance.Dismiss();
		}
	}
}
