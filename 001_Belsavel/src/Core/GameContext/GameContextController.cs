/*
 * Holds the client's game context message and the model messages attached to it. It merges the
 * context data carried by every API reply, then tells subscribed observers about the properties
 * that reply touched. Init must run first: it sets the main cache file, creates the static offline
 * writer and hooks the API success and error events. Cache components register by property name;
 * UpdateGameContext routes incoming and patched models to them, TryLoadFromCache fills them from
 * disk, and the writer saves them on background threads. One lock owned by the writer is held by
 * the main thread while server data is deserialized or patched into the context, and by each save
 * while it writes files.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System;

using UnityEngine;

using Belsavel.Core.API;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using Belsavel.PerformanceTracking;

namespace Belsavel.Core.GameContext
{
	public class GameContextController : MonoBehaviour, IPropertyObservable<GameContextMessage>, IGameContextCacheHolder, IGameContextController
	{
		/// <summary>
		/// Serialized so the current context shows on the component; null until a cache load,
		/// bootstrap or server reply provides one.
		/// </summary>
		[SerializeField]
		GameContextMessage _gameContext;

		/// <summary>
		/// A set, so subscribing the same observer twice keeps one entry and it is notified once
		/// per update.
		/// </summary>
		private HashSet<IPropertyObserver<GameContextMessage>> _observers = new HashSet<IPropertyObserver<GameContextMessage>>();
		/// <summary>
		/// Registered cache components keyed by their PropertyName; the same keys name models in
		/// server replies, patch lists and DeserializedProperties.
		/// </summary>
		private Dictionary<string, GameContextCacheComponent> _cacheComponents = new Dictionary<string, GameContextCacheComponent>();

		/// <summary>
		/// File-backed store for the main context message, created by Init as gameContext.pb under
		/// the persistent data path.
		/// </summary>
		ProtobufCache<GameContextMessage> _gameContextCache;

		/// <summary>
		/// Static so the static save methods can reach it; each Init replaces it with a writer
		/// bound to that controller.
		/// </summary>
		private static OfflineCacheWriter _offlineCacheWriter;

		//static: global event fires when game context is updated
		public static S8Event<Dictionary<string, object>> OnGameContextUpdated = new S8Event<Dictionary<string, object>>();
		/// <summary>
		/// Raised only for server replies, never for bundled bootstrap data, with the properties
		/// the reply touched.
		/// </summary>
		public static S8Event<Dictionary<string, object>> OnGameContextUpdatedFromServer = new S8Event<Dictionary<string, object>>();

		/// <summary>
		/// Must run before any load, save or API reply is handled, since those paths use the cache
		/// and writer created here.
		/// </summary>
		public void Init()
		{
			string cachePath = DeviceUtils.Instance.PersistentDataPath+"/gameContext.pb";
			_gameContextCache = new ProtobufCache<GameContextMessage>(cachePath);

			_offlineCacheWriter = new OfflineCacheWriter(this);

			StormAPI.OnAPIRequestSuccess += HandleAPIRequestSuccess;
			StormAPI.OnAPIRequestError += HandleAPIRequestError;
		}

		/// <summary>
		/// Ends every current subscription and unhooks from the API events, so a destroyed
		/// controller receives no more replies.
		/// </summary>
		void OnDestroy()
		{
			ClearObservers();
			StormAPI.OnAPIRequestSuccess -= HandleAPIRequestSuccess;
			StormAPI.OnAPIRequestError -= HandleAPIRequestError;
		}

		/// <summary>
		/// Unity scene-load callback that replays the current context to observers, timed as a load
		/// component when a performance tracker exists.
		/// </summary>
		void OnLevelWasLoaded(int level)
		{
			if (PerformanceTracker.PerfTracker != null)
			{
				PerformanceTracker.PerfTracker.StartLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.NotifyObserversOnLevelLoad);
			}

			if (_gameContext != null)
			{
				NotifyObservers();
			}

			if (PerformanceTracker.PerfTracker != null)
			{
				PerformanceTracker.PerfTracker.EndLoadTimeComponentTracking(LoadTimeTracker.LoadTimeComponents.NotifyObserversOnLevelLoad, TrackingKey.kLoadTrackingKey.Key);
			}
		}

		/// <summary>
		/// Successful and failed requests are handled alike: both merge whatever context data the
		/// response holds.
		/// </summary>
		void HandleAPIRequestSuccess ( IAPIRequest request, ResponseMessage responseMessage )
			{ UpdateGameContext(responseMessage, false); }

		void HandleAPIRequestError ( IAPIRequest request, ResponseMessage responseMessage )
			{ UpdateGameContext(responseMessage, false); }

		/// <summary>
		/// Merges one reply in a fixed order: full context, then model messages, then the
		/// incremental context patch, then per-model patches, and last the notifications, so
		/// observers see the finished state. wasBootstrapped is true only for bundled data loaded
		/// by TryToBootstrap.
		/// </summary>
		private void UpdateGameContext(ResponseMessage responseMessage, bool wasBootstrapped)
		{
			byte[] gameContext = responseMessage.gameContext;
			byte[] patchGameContext = responseMessage.patchGameContext;

			Dictionary<string, ProtobufMessage> deserializedModelMessages = responseMessage.deserializedModelMessages;
			string[] patchedModelKeys = responseMessage.patchedModelKeys;
			byte[][] patchedModelValues = responseMessage.patchedModelValues;

			bool clearLocalData = responseMessage.callResult.clearLocalData;

			CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#UpdateGameContext. wasBootstrapped? " + wasBootstrapped.ToString() + " clearLocalData? "+clearLocalData.ToString());

			// A reply with neither a full context nor a context patch changes nothing and notifies
			// no one.
			if (gameContext == null && patchGameContext == null)
			{
				return;
			}

			if (_gameContext != null)
			{
				_gameContext.ClearDeserializedProperties();
			}

			// Stays 1 when the context is replaced or no full context arrives, so the later
			// ahead-of-server check can then trip only if the context reports version 0.
			uint localChangeEventVersion = 1;

			if (gameContext != null)
			{
				// Full replacement when the server demands a clear or no context exists yet;
				// otherwise the reply is deserialized into the existing message.
				if (clearLocalData || _gameContext == null)
				{
					//SDV (stored in local data) field should not be wiped out.
					string sdv = null;
					if( _gameContext != null )
					{
						sdv = _gameContext.SystemDataVersion;
					}

					_gameContext = ProtobufMessage.Deserialize<GameContextMessage>(gameContext);
					//we always define the SystemDataVersion to GC
					//but the server won't have SDV field since it's stored in the client
					//so we have to use the stored SDV in such case.
					if(_gameContext.SystemDataVersion == null && sdv != null)
					{
						GameContextMessage sdcMessage = new GameContextMessage();
						sdcMessage.SystemDataVersion = sdv;
						_gameContext.TryPatch(sdcMessage);
					}
				}
				else
				{
					// Captured before the server data overwrites it, for comparison after merging.
					// Example: local 7 and server 5, with async login and UserInfo in the reply,
					// make the update stop at the check below.
					localChangeEventVersion = _gameContext.ChangeEventVersion;
					// Held so a background save cannot write the message while this
					// deserialization is in progress.
					lock (_offlineCacheWriter._cacheWritingLock)
					{
						_gameContext.Deserialize(gameContext);
					}
				}
			}

			// Reached, for example, when only a patch arrived and no context existed yet.
			if (_gameContext == null)
			{
				CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#UpdateGameContext - Invalid GameContext");
				return;
			}
			// Replies may carry models still as raw key and value arrays; they are decoded here.
			if (deserializedModelMessages == null)
			{
				deserializedModelMessages = DeserializeProtobufMessages(responseMessage.modelKeys, responseMessage.modelValues);
			}

			// Server user data is used unless async login is supported, this is a server reply and
			// the reply lacks UserInfo; in that case user-data components keep their local models.
			bool shouldUseServerUserData = true;
			if (!wasBootstrapped && LoginController.Instance.supportsAsyncLogin)
			{
				if (deserializedModelMessages.ContainsKey("UserInfo"))
				{
					// The client is ahead of the server. This sign-in is treated as timed out, and
					// the merge stops before models, patches or observers are touched, though the
					// context message already holds the server data.
					if (!clearLocalData && localChangeEventVersion > _gameContext.ChangeEventVersion)
					{
						CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GameContextController#UpdateGameContext - asyncLogin, client CE version ahead of server. LocalCEVersion: {0}, ServerCEVersion: {1}", localChangeEventVersion, _gameContext.ChangeEventVersion));
						
						LoginController.Instance.isLoggedIn = false;
						LoginController.Instance.forceTimedOutLogin = true;
						return;
					}
					
					IUserInfoMessage incomingUserInfo = deserializedModelMessages["UserInfo"] as IUserInfoMessage;

					// A bootstrapped user keeps its local record but takes the server's id and
					// mobId.
					if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.WasBootstrapped)
					{
						PatchBootstrappedUserInfoFromServerData(incomingUserInfo);
					}
					else
					{
						if (UserInfo.IsAvailable() && GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id != incomingUserInfo.UserInfo.id)
						{
							// This scenario should be prevented by our reset behavior during login. I'm leaving this here as a safeguard
							shouldUseServerUserData = true;
						}
					}
				}
				else
				{
					shouldUseServerUserData = false;
				}
			}

			//model messages
			WriteNewGameData(deserializedModelMessages, shouldUseServerUserData);

			//incremental change to the game context
			lock (_offlineCacheWriter._cacheWritingLock)
			{
				_gameContext.TryPatch(ProtobufMessage.Deserialize<GameContextMessage>(patchGameContext));
			}

			//patch messages
			if (patchedModelKeys != null && patchedModelValues != null)
			{
				// Patches are matched by index, patchedModelKeys[i] with patchedModelValues[i].
				// Keys with no registered component are skipped silently, and a patch applies only
				// when the component already holds a ProtobufMessage model.
				for (int i = 0; i < patchedModelKeys.Length; i++)
				{
					if (_cacheComponents.ContainsKey(patchedModelKeys[i]))
					{
						GameContextCacheComponent cacheComponent = _cacheComponents[patchedModelKeys[i]];
						if (cacheComponent.ModelMessage != null && cacheComponent.ModelMessage is ProtobufMessage)
						{
							SelfDescribingProtobufMessage patchMessage = ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(patchedModelValues[i]);

							if (patchMessage != null)
							{
								((ProtobufMessage)cacheComponent.ModelMessage).TryPatch((ProtobufMessage)patchMessage.GetContainedMessage());
								CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GameContextController#UpdateGameContext - patched model {0}", cacheComponent.PropertyName));
							}
							else
							{
								CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GameContextController#UpdateGameContext - failed patching model {0}: Couldn't deserialize message", cacheComponent.PropertyName));
							}
						}
						else
						{
							CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GameContextController#UpdateGameContext - failed patching model {0}: Tried to patch an empty model", cacheComponent.PropertyName));
						}
					}
				}
			}

			// Bootstrap data is neither announced as server data nor written to the offline cache.
			// A server reply starts a background save that uses the touched properties to skip
			// unchanged system data files.
			if (!wasBootstrapped)
			{
				OnGameContextUpdatedFromServer.Invoke(_gameContext.DeserializedProperties);

				SaveDeserializedPropertiesToOfflineCache(_gameContext.DeserializedProperties);
			}

			//notify observers
			NotifyObservers();
		}

		/// <summary>
		/// Keeps the local bootstrapped user record but overwrites its id and mobId with the
		/// server's. Nothing happens without an incoming record or a registered UserInfo component.
		/// </summary>
		private void PatchBootstrappedUserInfoFromServerData(IUserInfoMessage receivedUserInfo)
		{
			if (receivedUserInfo != null && _cacheComponents.ContainsKey("UserInfo"))
			{
				IUserInfoMessage currentUserInfo = _cacheComponents["UserInfo"].ModelMessage as IUserInfoMessage;
				if (currentUserInfo != null)
				{
					CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GameContextController#PatchBootstrappedInfoFromServerData"));
					UserInfoMessage newUserInfo = currentUserInfo.UserInfo;
					newUserInfo.id = receivedUserInfo.UserInfo.id;
					newUserInfo.mobId = receivedUserInfo.UserInfo.mobId;
					currentUserInfo.UserInfo.TryPatch(newUserInfo);
					_cacheComponents["UserInfo"].ModelMessage = (ProtobufMessage)currentUserInfo;
				}
			}
		}

		/// <summary>
		/// Decodes parallel key and value arrays into models and expects at least as many values as
		/// keys. Values that fail to decode or hold no ProtobufMessage are dropped, a repeated key
		/// keeps its last model, and a null array gives an empty dictionary.
		/// </summary>
		public static Dictionary<string, ProtobufMessage> DeserializeProtobufMessages(string[] modelKeys, byte[][] modelValues)
		{
			Dictionary<string, ProtobufMessage> deserialized = new Dictionary<string, ProtobufMessage>();
			if (modelKeys != null && modelValues != null)
			{
				for (int i = 0; i < modelKeys.Length; i++)
				{
					SelfDescribingProtobufMessage selfDescribingMessage = ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(modelValues[i]);
					if (selfDescribingMessage != null)
					{
						ProtobufMessage deserializedMessage = selfDescribingMessage.GetContainedMessage() as ProtobufMessage;
						if (deserializedMessage != null)
						{
							deserialized[modelKeys[i]] = deserializedMessage;
						}
					}
				}
			}
			return deserialized;
		}

		/// <summary>
		/// Only keys with a registered component are stored; others are ignored. When server user
		/// data is refused, a user-data component keeps its model but is still listed in
		/// DeserializedProperties, so its observers get the local value.
		/// </summary>
		private void WriteNewGameData(Dictionary<string, ProtobufMessage> incomingData, bool shouldUseServerUserData)
		{	
			foreach (KeyValuePair<string, ProtobufMessage> keyValue in incomingData)
			{
				string key = keyValue.Key;
				ProtobufMessage model = keyValue.Value;

				if (_cacheComponents.ContainsKey(key))
				{
					GameContextCacheComponent cacheComponent = _cacheComponents[key];

					if (!shouldUseServerUserData && cacheComponent.IsUserData())
					{
						_gameContext.DeserializedProperties[key] = cacheComponent.ModelMessage;
					}
					else
					{
						cacheComponent.ModelMessage = model;
						_gameContext.DeserializedProperties[key] = model;
					}
				}
			}
		}

		/// <summary>
		/// Disposing the returned object removes the observer. Subscribing pushes no current value;
		/// the observer waits for the next notification.
		/// </summary>
		public IDisposable Subscribe ( IPropertyObserver<GameContextMessage> observer )
			{ _observers.Add(observer); return new Unsubscriber(_observers, observer); }

		/// <summary>
		/// Only observers whose property name is a key of DeserializedProperties receive OnNext,
		/// with the value from GetPropertyValue; the global update event then fires with the same
		/// dictionary.
		/// </summary>
		private void NotifyObservers()
		{
			CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#NotifyObservers");

			if (_gameContext == null)
			{
				return;
			}
			if (_observers == null)
			{
				return;
			}
			if (_gameContext.DeserializedProperties == null)
			{
				return;
			}
			// Iterates a snapshot, so observers may subscribe or dispose inside OnNext without
			// breaking enumeration of the set.
			IPropertyObserver<GameContextMessage>[] currObservers = new IPropertyObserver<GameContextMessage>[_observers.Count];
			_observers.CopyTo(currObservers);
			foreach (IPropertyObserver<GameContextMessage> observer in currObservers)
			{
				string propertyName = observer.GetObservedProperty();
				if (_gameContext.DeserializedProperties.ContainsKey(propertyName))
				{
					observer.OnNext(_gameContext, GetPropertyValue(propertyName));
				}
			}
			OnGameContextUpdated.Invoke(_gameContext.DeserializedProperties);
		}

		private void ClearObservers()
		{
			// Each observer gets OnCompleted from a snapshot, then the set is emptied, so earlier
			// Unsubscribers later find nothing to remove.
			IPropertyObserver<GameContextMessage>[] currObservers = new IPropertyObserver<GameContextMessage>[_observers.Count];
			_observers.CopyTo(currObservers);
			foreach (IPropertyObserver<GameContextMessage> observer in currObservers)
			{
				if (observer != null)
				{
				observer.OnCompleted();
				}
			}
			_observers.Clear();
		}
		
		/// <summary>
		/// Tries a public property of that name on the context first, then the registered
		/// component's model. A key that names no context property but a registered component
		/// returns that component's ModelMessage; if neither matches, the result is null.
		/// </summary>
		private object GetPropertyValue(string propertyName)
		{
			if (_gameContext == null)
			{
				return null;
			}
			PropertyInfo property = _gameContext.GetType().GetProperty(propertyName);
			if (property == null)
			{
				//not found, so check cachecomponents
				if (_cacheComponents.ContainsKey(propertyName))
				{
					return _cacheComponents[propertyName].ModelMessage;
				}
				return null;
			}
			return property.GetValue(_gameContext, null);
		}

		/// <summary>
		/// Holds the shared set, not a copy, so Dispose edits the controller's live observer list;
		/// disposing twice does nothing more, because HashSet.Remove ignores absent items.
		/// </summary>
		class Unsubscriber : IDisposable
		{
			private HashSet<IPropertyObserver<GameContextMessage>> _observers;
			private IPropertyObserver<GameContextMessage> _observer;

			public Unsubscriber(HashSet<IPropertyObserver<GameContextMessage>> observers, IPropertyObserver<GameContextMessage> observer)
			{
				_observers = observers;
				_observer = observer;
			}

			public void Dispose()
			{
				_observers.Remove(_observer);
			}
		}

		/// <summary>
		/// This is used by GameContextCacheComponent to load data from the offlineCache and to populate the deserializedProperties
		/// </summary>
		/// <param name="cacheLoader">Cache component whose data you need to be able to load.</param>
		public void RegisterCacheLoader(GameContextCacheComponent cacheLoader)
		{
			// A later registration under the same PropertyName replaces the earlier one.
			// Components must be registered before a load or update for their data to be routed to
			// them.
			_cacheComponents[cacheLoader.PropertyName] = cacheLoader;
		}

		/// <summary>
		/// Restores the context and every cacheable component from files keyed by the cached
		/// SystemDataVersion. A missing optional component is ignored. A missing required one makes
		/// the result false but loading goes on, unless it is versioned system data, which stops
		/// the loop. Observers are notified only when every required component loaded, and with no
		/// cached context bundled bootstrap data is tried if useBootstrap is set.
		/// </summary>
		public bool TryLoadFromCache(bool useBootstrap)
		{
			bool success = true;
			bool clearAllData = false;

			// Load the main gameContext from the cache (of type GameContextMessage)
			_gameContext = _gameContextCache.ReadFromCache();

			if (_gameContext != null)
			{
				ProtobufCache<SelfDescribingProtobufMessage> holderCache = null;
				// Loop through all of our cache components
				foreach (GameContextCacheComponent cacheComponent in _cacheComponents.Values)
				{
					if (cacheComponent.ShouldNotCache()) continue;

					// Generate a cache path based on the SystemDataVersion stored in the gameContext.
					// We need this step to load our SDV data.
					string cachePath = cacheComponent.GetCachePathWithSDV(_gameContext.SystemDataVersion);

					// Load the data from the cacheComponent's tables into a single message.
					holderCache = new ProtobufCache<SelfDescribingProtobufMessage>(cachePath);
					SelfDescribingProtobufMessage holderMessage = holderCache.ReadFromCache();

					// Extract the data from that message to get our model message
					ISerializableByteArray modelMessage = null;

					if (holderMessage != null)
					{
						modelMessage = holderMessage.GetContainedMessage();
					}

					if (modelMessage != null)
					{
						cacheComponent.ModelMessage = modelMessage;
						_gameContext.DeserializedProperties[cacheComponent.PropertyName] = modelMessage;
					}
					else if (!cacheComponent.Optional)
					{
						CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GC cache failed loading non-optional component {0}", cacheComponent.PropertyName));
						success = false;

						if (cacheComponent.IsVersionedSystemData())
						{
							CrashReporterController.Instance.LeaveBreadcrumb(String.Format("GC cache failed loading vsd component {0}", cacheComponent.PropertyName));
							clearAllData = true;
							break;
						}
					}
				}

				if (success)
				{
					CrashReporterController.Instance.LeaveBreadcrumb("GC cache fully loaded");
					//notify observers
					NotifyObservers();
				}
			}
			else if (!useBootstrap || !TryToBootstrap())
			{
				// GameContext was not loaded, and bootstrapping failed
				success = false;
				clearAllData = true;
			}

			// Reached only through the versioned-data break: when no context was cached,
			// _gameContext is still null here whether bootstrapping was skipped or failed. The
			// SystemDataVersion entry of DeserializedProperties is overwritten.
			if (clearAllData && _gameContext != null)
			{
				_gameContext.DeserializedProperties["SystemDataVersion"] = "";
			}

			return success;
		}

		/// <summary>
		/// Looks for a bundled resource named after the device language and falls back to English:
		/// language code fr tries android_gamedata_bootstrap_fr, then
		/// android_gamedata_bootstrap_en, and returns false if neither exists. The bytes are read
		/// as a server reply and merged with wasBootstrapped set; true is returned once the merge
		/// has run, whatever it kept.
		/// </summary>
		public bool TryToBootstrap()
		{
			string prefix = "android_gamedata_bootstrap";
			string languageCode = DeviceUtils.Instance.LanguageCode;
			string fileName = prefix + "_" + languageCode;
			string enFileName = prefix + "_en";
			TextAsset localizedBootstrapFile = Resources.Load(fileName) as TextAsset;
			if (localizedBootstrapFile == null)
			{
				localizedBootstrapFile = Resources.Load(enFileName) as TextAsset;
				if (localizedBootstrapFile == null)
				{
					return false;
				}
			}

			ResponseMessage serverDataBootstrap = new ResponseMessage();
			serverDataBootstrap.Deserialize(localizedBootstrapFile.bytes);
			UpdateGameContext(serverDataBootstrap, true);

			return true;
		}
		#region Offline Cache Writer
		/// <summary>
		/// Writes the context and component models to disk on background threads and clears them.
		/// Its lock is the same one the controller takes while merging server data.
		/// </summary>
		private class OfflineCacheWriter
		{
			/// <summary>
			/// Counts retries after a failed pass: attempts run 0 through 3, so a save request
			/// makes at most four passes.
			/// </summary>
			private const int kMaxNumberOfflineCacheAttempts = 3; 

			private string _persistentDataPath;
			private GameContextController _gameContextController;
			/// <summary>
			/// Internal so the enclosing controller can lock on it while merging. Monitor locks are
			/// reentrant, which lets the retry below recurse while holding it.
			/// </summary>
			internal object _cacheWritingLock = new object();

			public OfflineCacheWriter(GameContextController gameContextController)
			{
				_gameContextController = gameContextController;
				_persistentDataPath = DeviceUtils.Instance.PersistentDataPath;
			}

			private GameContextMessage GameContextMessage { get { return _gameContextController._gameContext; } }
			private string SystemDataVersion { get { return _gameContextController._gameContext.SystemDataVersion; } }

			public void SaveUserToOfflineCacheAsynchronized()
			{
				// Each save runs on a new thread; the lock serializes writes, and the main thread
				// holds it while a server reply merges into the context.
				new Thread(() => {
					SaveToOfflineCacheSyncronized(true);
				}).Start();
			}

			public void SaveDeserializedPropertiesToOfflineCacheAsynchonized( Dictionary<string, object> deserializedProperties )
			{
				new Thread(() => {
					SaveToOfflineCacheSyncronized(false, deserializedProperties);
				}).Start();
			}

			public void SaveAllDataToOfflineCacheAsynchronized()
			{
				new Thread(() => {
					SaveToOfflineCacheSyncronized(false);
				}).Start();
			}

			/// <summary>
			/// The context check runs before the lock is taken. Inside it, component files are
			/// written first and the main context file last, then stale versioned files are
			/// removed. An exception on any component write ends the pass, so the main file is not
			/// rewritten on it, and a retry starts over from the first component.
			/// </summary>
			private void SaveToOfflineCacheSyncronized(bool onlyCacheUser, Dictionary<string, object> deserializedProperties = null, int numAttempts = 0)
			{
				if (GameContextMessage == null || String.IsNullOrEmpty(SystemDataVersion))
				{
					Debug.LogWarning("No GameContextMessage or SystemDataVersion found when trying to cache");
					return;
				}

				lock (_cacheWritingLock)
				{
					ProtobufCache<SelfDescribingProtobufMessage> cache = null;
					foreach (GameContextCacheComponent cacheComponent in _gameContextController._cacheComponents.Values)
					{
						if (cacheComponent.ModelMessage == null || cacheComponent.ShouldNotCache()) continue;

						string cachePath = cacheComponent.GetCachePathWithSDV(SystemDataVersion);
						// Don't update SDV-based data if the data hasn't changed.
						// We should always resave if the cachePath doesn't exist, just to be safe.
						if (File.Exists(cachePath))
						{
							// Existing SDV-type files are never rewritten. Existing System-type
							// files are rewritten only when no touched set is given or their
							// property is in it.
							if (cacheComponent.CacheDataType == CacheDataType.SDV)
							{
								continue;
							}
							else if (cacheComponent.CacheDataType == CacheDataType.System)
							{
								if (deserializedProperties != null && !deserializedProperties.ContainsKey(cacheComponent.PropertyName))
								{
									continue;
								}
							}
						}

						// Don't save the component unless it's a user save or a full save
						if (onlyCacheUser && cacheComponent.CacheDataType != CacheDataType.User) continue;

						cache = new ProtobufCache<SelfDescribingProtobufMessage>(cacheComponent.GetCachePathWithSDV(SystemDataVersion));
						try
						{
							cache.WriteToCache(new SelfDescribingProtobufMessage(cacheComponent.ModelMessage));
						}
						catch (Exception)
						{
							if (numAttempts < kMaxNumberOfflineCacheAttempts)
							{
								SaveToOfflineCacheSyncronized(onlyCacheUser, deserializedProperties, numAttempts + 1);
							}
							return;
						}
					}

					_gameContextController._gameContextCache.WriteToCache(GameContextMessage);

					CleanupOldCacheFiles();
				}
			}

			/// <summary>
			/// Always deletes the main context file, even for userDataOnly, then each component
			/// file (or only the user-data ones) at the path for the current SystemDataVersion, and
			/// finally drops the in-memory context. It needs a non-null context, since its
			/// SystemDataVersion locates the component files.
			/// </summary>
			public void ClearFullCache(bool userDataOnly = false)
			{
				lock (_cacheWritingLock)
				{
					_gameContextController._gameContextCache.DeleteCache();
					foreach (KeyValuePair<string, GameContextCacheComponent> componentKeyValue in _gameContextController._cacheComponents)
					{
						GameContextCacheComponent component = componentKeyValue.Value;

						if (userDataOnly && !component.IsUserData()) continue;

						string cachePath = component.GetCachePathWithSDV(_gameContextController._gameContext.SystemDataVersion);
						ProtobufCache<SelfDescribingProtobufMessage> cache = new ProtobufCache<SelfDescribingProtobufMessage>(cachePath);
						if (cache.CacheExists())
						{
							cache.DeleteCache();
						}
					}
					_gameContextController._gameContext = null;
				}
			}

			private string[] GetAllVersionedSystemDataCacheFiles()
			{
				return Directory.GetFiles(_persistentDataPath, "sdv*.pb");
			}

			/// <summary>
			/// Deletes every sdv*.pb file in the persistent data folder whose full path does not
			/// contain the current SystemDataVersion text; the test is a substring match.
			/// </summary>
			private void CleanupOldCacheFiles()
			{
				string[] sdvCacheFiles = GetAllVersionedSystemDataCacheFiles();
				if (sdvCacheFiles != null && sdvCacheFiles.Length > 0)
				{
					foreach (string file in sdvCacheFiles)
					{
						if (!file.Contains(SystemDataVersion))
						{
							File.Delete(file);
						}
					}
				}
			}
		}
		#endregion
		#region Debug methods

		/// <summary>
		/// Goes through the controller's ClearFullCache, removing every cached file and the
		/// in-memory context.
		/// </summary>
		public void DebugClearCache()
		{
			ClearFullCache();
		}

		public void DebugSyncCache()
		{
			StormAPI.Instance.PerformRequest<LoginMessage>();
		}
		#endregion

		/// <summary>
		/// Does nothing before Init has created the writer; the two methods below need it to exist.
		/// </summary>
		public static void SaveUserToOfflineCache()
		{
			if (_offlineCacheWriter != null)
			{
				CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#SaveUserToOfflineCache");
				_offlineCacheWriter.SaveUserToOfflineCacheAsynchronized();
			}
		}

		public static void SaveDeserializedPropertiesToOfflineCache( Dictionary<string, object> deserializedProperties )
		{
			CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#SaveDeserializedPropertiesToOfflineCache");
			_offlineCacheWriter.SaveDeserializedPropertiesToOfflineCacheAsynchonized(deserializedProperties);
		}

		public static void SaveAllDataToOfflineCache()
		{
			CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#SaveAllDataToOfflineCache");
			_offlineCacheWriter.SaveAllDataToOfflineCacheAsynchronized();
		}
		
		#region GameContextControllerInterface

		public void ClearFullCache(bool userDataOnly = false)
		{
			CrashReporterController.Instance.LeaveBreadcrumb("GameContextController#ClearFullCache");
			_offlineCacheWriter.ClearFullCache(userDataOnly);
		}

		/// <summary>
		/// Only raises the version. With a current 10, passing 10 or 8 changes nothing, while 12
		/// patches it to 12 and then starts a background user-data save unless saveToOfflineCache
		/// is false.
		/// </summary>
		public void UpdateChangeEventVersion(uint newChangeEventVersion, bool saveToOfflineCache = true)
		{
			if (_gameContext == null)
			{
				return;
			}
			
			if (newChangeEventVersion <= _gameContext.ChangeEventVersion)
			{
				return;
			}

			GameContextMessage gameContextModel = new GameContextMessage();
			gameContextModel.ChangeEventVersion = newChangeEventVersion;
			_gameContext.TryPatch(gameContextModel);

			if (saveToOfflineCache)
			{
				SaveUserToOfflineCache();
			}
		}

		/// <summary>
		/// Needs a loaded context, unlike UpdateChangeEventVersion, which returns early on null.
		/// </summary>
		public uint GetChangeEventVersion()
		{
			return _gameContext.ChangeEventVersion;
		}

		#endregion
	}
}
