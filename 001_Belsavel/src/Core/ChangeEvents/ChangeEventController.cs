/*
 * Numbers and holds change events made on the client until a blocking API request carries them to
 * the server. New events go into a live queue; when one is attached to a blocking request, the
 * live events move to a pending queue. Success drops the pending queue, a data error rebuilds the
 * queues from the server's version, and any other error puts the pending events back in front of
 * the live ones. The first observed ChangeEventVersion sets the queue base and marks the
 * controller initialized, which starts the timed flush in Update. Depending on the mode, queued
 * events are also written to a protobuf file that RestoreCachedChangeEvents reads back.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Core.GameContext;
using UnityEngine;
using System;

namespace Belsavel.Core.ChangeEvents
{
	// contain a queue of local changes
	// occasional drain of change queue
	// persistent cache of events when not sending them in a request

	public class ChangeEventController : Singleton<ChangeEventController>, IChangeEventController
	{
		// enum to expose preference in inspector
		public enum OfflineCacheUpdateMode
		{
			/// <summary>
			/// UpdateOnAdd saves on every AddChangeEvent, and UpdateOnFlush on every
			/// FlushChangeEvents that has something to send. NeverUpdate skips both, but destroy,
			/// discard and the pause or quit path can still write the cache.
			/// </summary>
			UpdateOnAdd,
			UpdateOnFlush,
			NeverUpdate
		};

		#region Public Members

		/// <summary>
		/// Seconds of Time.time since the last flush or piggyback before Update tries to flush
		/// again.
		/// </summary>
		public float changeEventTimerInterval = 20f;
		public GameContextController gameContext;
		public bool disableCECache = false;	//used for performance
		/// <summary>
		/// Stops only the timed flush; pause and quit still call FlushChangeEvents.
		/// </summary>
		public bool cantSendOnTimer = false;	//used for performance (only send when resuming from pause or starting offline cache)
		public OfflineCacheUpdateMode offlineCacheUpdateMode = OfflineCacheUpdateMode.UpdateOnAdd;

		/// <summary>
		/// Awake replaces both lists with new empty ones, so hooks have to be added after Awake.
		/// </summary>
		public List<IChangeEventPreCommitHook> preSubmitHooks;
		public List<IChangeEventPostCommitHook> postSubmitHooks;

		#endregion

		#region Public Properties

		/// <summary>
		/// Live queue of events not yet sent; PendingChangeEvents holds the batch attached to the
		/// request in flight. Most transitions replace these queues with new ones rather than
		/// clearing them.
		/// </summary>
		public ChangeEventQueue ChangeEvents { get; private set; }
		public ChangeEventQueue PendingChangeEvents { get; private set; }
		
		#endregion
		
		#region Private Members
		
        private ProtobufCache<ChangeEventMessageList> _changeEventCache;
	
		/// <summary>
		/// Set by the first observed version or by any queue reset with a version. It gates the
		/// Update timer and CacheChangeEvents.
		/// </summary>
		private bool _hasBeenInitialized = false;
		/// <summary>
		/// Set on login success. Before that, FlushChangeEvents may write the cache but never sends
		/// a request.
		/// </summary>
		private bool _hasLoggedIn = false;
		private float _lastFlushChangeEventsTime;
		private GameContextObserver _observer;

		#endregion

		#region Events
		/// <summary>
		/// Raised after a DATA error on a blocking call, once the queues have already been reset to
		/// the server's version.
		/// </summary>
		public static event StormAPI.APIRequestCallback OnSyncError = delegate {};
		public static event Action OnWillSendChangeEvents = delegate {};
		public static event Action OnWillSendChangeEventsOnTimerInterval = delegate {};

		#endregion

		private void Awake()
		{
			// Without a game context, Awake returns before it creates the queues, cache or
			// subscriptions, so none of them are set up.
			if(gameContext == null)
			{
				Debug.LogWarning("Game Context not attached to Change Event Controller", this);
				return;
			}
			_observer = new GameContextObserver();
			// Watches the context's ChangeEventVersion; HandleObserverGameContextUpdated uses the
			// first value to set the queue base.
			_observer.propertyName = "ChangeEventVersion";
			_observer.provider = gameContext;
			_observer.GameContextUpdated += HandleObserverGameContextUpdated;
			_observer.Subscribe();
			// Placeholder queues at version 1 until the server's version arrives.
			ChangeEvents = new ChangeEventQueue(1);
			PendingChangeEvents = new ChangeEventQueue(1);

			_changeEventCache = new ProtobufCache<ChangeEventMessageList>(CachePath);

			preSubmitHooks = new List<IChangeEventPreCommitHook>();
			postSubmitHooks = new List<IChangeEventPostCommitHook>();
			
			GameContextController.OnGameContextUpdatedFromServer += GameContextUpdatedFromServer;
			StormAPI.OnAPIRequestSuccess += HandleAPIRequestSuccess;
			StormAPI.OnAPIRequestError += HandleAPIRequestError;
			LoginController.OnLoginSuccess += HandleLoginRequestSuccess;
			ApplicationLifecycleUtils.RegisterForApplicationPause(HandleOnApplicationPause);
		}

		private string CachePath
		{
			get { return DeviceUtils.Instance.PersistentDataPath + "/changeEvents.pb"; }
		}

		private void Update()
		{
			if(_hasBeenInitialized)
			{
				SendChangeEventOnTimerInterval();
			}
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdatedFromServer -= GameContextUpdatedFromServer;
			StormAPI.OnAPIRequestSuccess -= HandleAPIRequestSuccess;
			StormAPI.OnAPIRequestError -= HandleAPIRequestError;
			LoginController.OnLoginSuccess -= HandleLoginRequestSuccess;
			ApplicationLifecycleUtils.UnregisterForApplicationPause(HandleOnApplicationPause);

			if(_observer != null)
			{
				_observer.GameContextUpdated -= HandleObserverGameContextUpdated;
				_observer.Dispose();
			}
			// After unsubscribing, the current pending and live events are written to the cache,
			// provided the controller was initialized.
			CacheChangeEvents();
			base.OnDestroy();
		}
		
		private void HandleOnApplicationPause(bool pause)
		{
			// Only pausing flushes; resuming does nothing here.
			if (pause)
			{
				FlushChangeEventsOnPauseOrQuit();
			}
		}
		
		private void OnApplicationQuit()
		{
			FlushChangeEventsOnPauseOrQuit();
		}

		#region Public API

		// Submit
		// return immediately, store queue to disk
		// each queued event in offline mode gets a local version
		public void AddChangeEvent(IChangeEvent changeEvent)
		{
			// A message whose type has a registered wrapper is wrapped; any other event is queued
			// as it is.
			IChangeEvent eventWrapper = ChangeEventFactory.MakeChangeEventWrapper(changeEvent);
			// A time of 0 counts as unset and is stamped with the current time.
			if(eventWrapper.ChangeEventMessage.time == 0)
			{
				eventWrapper.ChangeEventMessage.time = TimeUtils.Now;
			}

			foreach(IChangeEventPreCommitHook hook in preSubmitHooks)
			{
				// Each hook gets the version the event is about to receive and may return a
				// different event; whatever the last hook returns is queued.
				eventWrapper = hook.EditChangeEventBeforeSubmit(eventWrapper, ChangeEvents.NextChangeEventVersion);
			}

			// The queue assigns the next version. For example, with v5 and v6 queued the event
			// becomes v7; an empty queue uses its base version.
			ChangeEvents.AddChangeEvent(eventWrapper);
			gameContext.UpdateChangeEventVersion(eventWrapper.ChangeEventMessage.version, false);

			foreach(IChangeEventPostCommitHook hook in postSubmitHooks)
			{
				hook.HandleActionsAfterSubmit(eventWrapper.ChangeEventMessage.version);
			}

			if (offlineCacheUpdateMode == OfflineCacheUpdateMode.UpdateOnAdd)
			{
				GameContextController.SaveUserToOfflineCache();
				CacheChangeEvents();
			}
		}

		// add change events to users context blob and transmit to server
		// reset
		// keep a callback for rejections
		// if response is positive
		// clear queue
		// update game context
		// if response is negative
		// create a new queue based off the rejection version number
		public void PiggybackChangeEventsOntoRequestMessage<T>(T requestMessage)
			where T : IAPIRequest
		{
			// The timer restarts even when nothing is attached, so every request call postpones
			// the next timed flush.
			_lastFlushChangeEventsTime = Time.time;
			// Events are attached only when live events exist and no batch is pending, and only to
			// blocking requests.
			if (!ShouldFlushChangeEvents())
			{
				return;
			}
			if (!requestMessage.RequestMessage.IsBlockingCall)
			{
				return;
			}
			OnWillSendChangeEvents();

			// The pending queue takes the live events, numbered consecutively from the live base.
			// The live queue then restarts empty at the next version: if pending holds v10–v11,
			// new events start at v12.
			PendingChangeEvents = new ChangeEventQueue(ChangeEvents);
			ChangeEvents = new ChangeEventQueue(ChangeEvents.NextChangeEventVersion);
			requestMessage.RequestMessage.changeEvents = PendingChangeEvents.GetSelfDescribedMessageList();
			CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#PiggybackChangeEvents {0}", requestMessage.RequestMessage.changeEvents.Length));
		}
		#endregion

		#region Cache

		/// <summary>
		/// Pending events are written before live ones, so a restore reproduces the original send
		/// order. Nothing is written before initialization.
		/// </summary>
		public void CacheChangeEvents()
		{
			if(!_hasBeenInitialized)
			{
				return;
			}

			// The merged queue numbers consecutively from the pending base, so pending v10–v11
			// followed by live v12 is saved as v10–v12.
			var eventsToCache = new ChangeEventQueue(PendingChangeEvents.BaseChangeEventVersion);
			eventsToCache.AddEventsFromQueue(PendingChangeEvents);
			eventsToCache.AddEventsFromQueue(ChangeEvents);
			var mergedMessageList = new ChangeEventMessageList(eventsToCache.ToArray());
			if (!disableCECache)
			{
				CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#CacheChangeEvents: {0}",mergedMessageList.changeEvents.Length));
				_changeEventCache.WriteToCache(mergedMessageList);
			}
		}

		public void RestoreCachedChangeEvents()
		{
			if (!_changeEventCache.CacheExists())
			{
				return;
			}
			var changeEventMessageList = _changeEventCache.ReadFromCache();
			if (changeEventMessageList != null)
			{
				var changeEvents = changeEventMessageList.GetChangeEventList();
				if (changeEvents.Length > 0)
				{
					// Both queues restart at the first cached event's version. Events are then
					// added without renumbering, so they keep their cached versions, and the
					// context takes the last one.
					ResetQueuesWithChangeEventVersion(changeEvents[0].ChangeEventMessage.version);
					uint lastChangeEventVersion = 0;
					foreach (var changeEvent in changeEvents)
					{
						ChangeEvents.AddChangeEventWithoutVersionChange(changeEvent);
						lastChangeEventVersion = changeEvent.ChangeEventMessage.version;
					}
					CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#RestoreCachedChangeEvents loaded {0} events with last version: {1}", changeEvents.Length, lastChangeEventVersion));
					gameContext.UpdateChangeEventVersion(lastChangeEventVersion, true);
				}
			}

			// The cache file is deleted after any read, even one that yielded no events.
			ClearChangeEventCache();
		}
		
		public void ClearChangeEventCache()
		{
			if (_changeEventCache.CacheExists())
			{
				CrashReporterController.Instance.LeaveBreadcrumb("ChangeEventController#ClearChangeEventCache");
				_changeEventCache.DeleteCache();
			}
		}

		/// <summary>
		/// Drops the cache and both queues back to version 1 and clears the initialized flag, so
		/// the next observed ChangeEventVersion sets the base again.
		/// </summary>
		public void ResetChangeEventController()
		{
			ClearChangeEventCache();
			
			ChangeEvents = new ChangeEventQueue(1);
			PendingChangeEvents = new ChangeEventQueue(1);

			_hasBeenInitialized = false;			
		}		
		
		#endregion
		
		#region Responses
		public void HandleAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
		{
			// Any successful request counts as accepting the pending batch.
			ResetPendingChangeEvents();
		}
		
		public void HandleAPIRequestError(IAPIRequest request, ResponseMessage response)
		{
			// A sync error is a DATA error on a blocking call. The queues are then rebuilt from
			// the server's version in the response; the live queue survives only if its base
			// already equals that version plus one.
			var isSyncError = response.ErrorMessage.errorType == ErrorMessage.ErrorType.DATA && request.RequestMessage.IsBlockingCall;
			CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#HandleAPIRequestError. isSyncError? {0}", isSyncError));
			if (isSyncError)
			{
				// update context server version with what is in the response, create a new queue
				var gameContextMessageFromServer = ProtobufMessage.Deserialize<GameContextMessage>(response.gameContext);
				ResetQueuesWithServerChangeEventVersion(gameContextMessageFromServer.ChangeEventVersion);
				
				Debug.LogWarning("TODO: Sync Error Dialog");
				OnSyncError(request, response);
			}
			else
			{
				// Any other error returns the batch to the live queue so it is sent again.
				RequeuePendingEventsBeforeLastRequest();
			}
		}

		public void HandleLoginRequestSuccess(IAPIRequest request, ResponseMessage response)
		{
			_hasLoggedIn = true;
			_lastFlushChangeEventsTime = Time.time;
		}
		#endregion

		#region Private Methods
		
		private void RequeuePendingEventsBeforeLastRequest()
		{
			// Pending v10–v11 and live v12 become live v10–v12, renumbered from the pending base.
			// The reset that follows empties the pending queue at base 10 and sets the context to
			// v9.
			var newChangeEvents = new ChangeEventQueue(ChangeEvents);
			ChangeEvents = new ChangeEventQueue(PendingChangeEvents);
			ChangeEvents.AddEventsFromQueue(newChangeEvents);
			
			ResetPendingChangeEvents();
		}
		

		private void ResetPendingChangeEvents()
		{
			CrashReporterController.Instance.LeaveBreadcrumb("ChangeEventController#ResetPendingChangeEvents");
			// The context is set to the live base minus one: a live base of 12 gives v11.
			PendingChangeEvents = new ChangeEventQueue(ChangeEvents.BaseChangeEventVersion);
			gameContext.UpdateChangeEventVersion(ChangeEvents.BaseChangeEventVersion - 1, true);
		}
		
		private void HandleObserverGameContextUpdated(string propertyName, object value)
		{
			// Only the first update after startup or a controller reset is acted on. The value is
			// cast to uint, so the observed property must hold a uint.
			if(_hasBeenInitialized)
			{
				return;
			}
			var changeEventVersion = (uint)value;
			ResetQueuesWithServerChangeEventVersion(changeEventVersion);
			
			_hasBeenInitialized = true;
		}
		
		private void GameContextUpdatedFromServer(Dictionary<string, object> gameContextData)
		{
			// adjust what needs to be resent depending on the current value of the change event version
			if (gameContextData.ContainsKey("ChangeEventVersion"))
			{
				// Live events the server reports as processed are dropped.
				CheckForServerVersionMismatch((uint)gameContextData["ChangeEventVersion"]);
			}
		}
		
		// create a pair of new queues from the given change event version
		private void ResetQueuesWithChangeEventVersion(uint changeEventVersion)
		{
			// The pending queue is always replaced.
			PendingChangeEvents = new ChangeEventQueue(changeEventVersion);

		    // A live queue that already starts at this version is kept, so its events survive
		    // the reset.
		    if (ChangeEvents.BaseChangeEventVersion != changeEventVersion)
		    {
			    ChangeEvents = new ChangeEventQueue(changeEventVersion);
		    }

			_hasBeenInitialized = true;
		}
		
		// resets queues with the server's version, since the server has processed the last one
		private void ResetQueuesWithServerChangeEventVersion(uint serverChangeEventVersion)
		{
						
			// this is a bug in RPC, dont reset version, its invalid
			if (serverChangeEventVersion <= 0)
			{
				// A uint can only fail this check at 0, and in that case the queues are left
				// untouched.
				return;
			}

			// next non processed change event
			ResetQueuesWithChangeEventVersion(serverChangeEventVersion + 1);
		}
		
		// if the server event version is less than or equal to this version, 
		// the server has processed this change event so this queue should be thrown out
		private void CheckForServerVersionMismatch(uint serverChangeEventVersion)
		{
			uint nextNonProcessedEventVersion = serverChangeEventVersion + 1;
			// With a server version of 11, events below v12 are removed; if none are left, the
			// queue's base becomes 12.
			ChangeEvents.DiscardChangeEventsBeforeVersion(nextNonProcessedEventVersion);
		}

		private void SendChangeEventOnTimerInterval()
		{
			if (cantSendOnTimer)
			{
				return;
			}

			// With an interval of 20 and a last flush at 100, this fires once Time.time passes
			// 120. If nothing can be flushed, FlushChangeEvents returns without resetting the
			// time, so the check runs again every frame.
			if (Time.time - _lastFlushChangeEventsTime > changeEventTimerInterval)
			{
				if (ShouldFlushChangeEvents())
				{
					OnWillSendChangeEventsOnTimerInterval();
				}

				FlushChangeEvents();
			}
		}
		
		private bool ShouldFlushChangeEvents()
		{
			// Only one batch is in flight at a time: a flush needs live events and an empty
			// pending queue.
			return !ChangeEvents.IsEmpty && PendingChangeEvents.IsEmpty;			
		}
		#endregion

		#region Debug

		public void DebugAddChangeEvents() {

			var performanceStats = new DevicePerformanceStatsChangeEventMessage();
			performanceStats.averageFrameRate = 24;
			performanceStats.frameRateDeviation = 0;
			performanceStats.numberOfSamples = 5;
			performanceStats.zoomLevel = 50;

			var placeOutsideOfBoard = new TapOnCellChangeEventMessage(1);

			AddChangeEvent(placeOutsideOfBoard);
			AddChangeEvent(performanceStats);
		}

		public void DebugSubmitChangeEvents() {
			if (ChangeEvents.IsEmpty)
			{
				return;
			}
			// Sends the request directly, bypassing the pending-queue and login checks in
			// FlushChangeEvents.
			Singleton<StormAPI>.Instance.PerformRequest<ApplyChangesMessage>();
		}

		public void DebugForceSyncError()
		{	
			var edittedMessage = new SkipQuestTaskChangeEventMessage(-1, -1, -1);
			AddChangeEvent(edittedMessage);
			DebugSubmitChangeEvents();
		}

		public void DebugForceSDVUpdate() {
			Singleton<StormAPI>.Instance.PerformRequest<DebugForceSDVUpdateMessage>();

		}
		#endregion

		public void FlushChangeEvents(bool updateTimeSkew = true)
		{
			FlushChangeEvents(false, updateTimeSkew);
		}
		
		public void FlushChangeEvents(bool synchronousFlush, bool updateTimeSkew = true)
		{
			if (!ShouldFlushChangeEvents())
			{
				return;
			}
			
			// With UpdateOnFlush the save happens before the login check, so events are still
			// written to disk before login.
			_lastFlushChangeEventsTime = Time.time;
			if (offlineCacheUpdateMode == OfflineCacheUpdateMode.UpdateOnFlush)
			{
				GameContextController.SaveUserToOfflineCache();
				CacheChangeEvents();
			}
			if (!_hasLoggedIn)
			{
				return;
			}
			
			Singleton<StormAPI>.Instance.PerformRequest<ApplyChangesMessage>(synchronousFlush, updateTimeSkew);
		}
		
		public void DiscardChangeEvents()
		{
			CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#DiscardChangeEvents"));
			// Live events are dropped, but numbering keeps moving forward: live v12–v14 becomes an
			// empty queue at v15. The result is saved whatever the cache mode.
			ChangeEvents = new ChangeEventQueue(ChangeEvents.NextChangeEventVersion);
			GameContextController.SaveUserToOfflineCache();
			CacheChangeEvents();
		}

		private void FlushChangeEventsOnPauseOrQuit()
		{
			CrashReporterController.Instance.LeaveBreadcrumb(String.Format("ChangeEventController#FlushChangeEventsOnPauseOrQuit: {0}", offlineCacheUpdateMode));
			// In UpdateOnFlush mode with events to send, the FlushChangeEvents call below does the
			// save. In NeverUpdate mode with events to send, nothing is saved here.
			if (offlineCacheUpdateMode == OfflineCacheUpdateMode.UpdateOnAdd || !ShouldFlushChangeEvents())
			{
				GameContextController.SaveUserToOfflineCache();
				CacheChangeEvents();
			}
			// The time skew is not updated on pause or quit.
			FlushChangeEvents(false, false);
		}
	}
}
