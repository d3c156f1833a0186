using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using UnityEngine;
using Belsavel.Core.AppConstants;

namespace Belsavel.JalneLio
{
	// Env
	public enum JalneLioEnv
	{
		/// <summary>
		/// Unset leaves _hostName untouched, so no network URL is applied.
		/// </summary>
		JalneLioEnvUnset = -1,
		JalneLioEnvRelease,
		JalneLioEnvQA,
		JalneLioEnvProd
	};

	// DeviceType
	public enum DeviceType
	{
		DeviceApple,
		DeviceAmazon,
		DeviceAndroid
	};
	
	/// <summary>
	/// This central logging class handles logs activites (similar to S8Debug).
	/// 
	/// Game code uses log's category to log the 
	/// event, log's login should be configured in S8Logger.
	/// </summary>
	internal class S8Logger
	: Singleton<S8Logger>
	{
		// iPhone category definitions
		const string CAT_SCHEMA = "com.belsavel.sys.schema";

		const string NETWORK_APPENDER_NAME = "network";
		const string CONSOLE_APPENDER_NAME = "console";
		const string LOG_PREFERENCE_KEY = "logPref";
		


		const string NETWORK_APPENDER_URL_QA = "https://qa.logs.example";		// qa
		const string NETWORK_APPENDER_URL_PROD = "https://logs.example"; // release
		const int NETWORK_APPENDER_PORT = 3091;
		const string CACHED_LOG_PATH = "cached_client_logs";

		public const string CAT_IAP = "com.belsavel.prod.iapv2";

		TrackingPreferenceMessage _logPref;
		Dictionary<string, JalneLioTracker> _trackerInstanceMap;
		List<string> _extendedTrackIdKeys;
		List<string> _standardTrackIdKeys;
		string _extendedTrackId;
		string _standardTrackId;
		JalneLioEnv _logEnv;
		string _hostName;
		bool _initialized;


		#region Apis provided by our iPhone C++ framework
		/// <summary>
		/// Every native call can throw DllNotFoundException when the plugin is absent, as in the
		/// editor, so callers catch it.
		/// </summary>
		[DllImport("JalneLio")]
		static extern void SetNonRootCategoryPriorities(int priority);

		[DllImport("JalneLio", EntryPoint = "GetLogMessageWithTrackIdAndSchemaMd5")]
		static extern IntPtr GetLogMessageWithTrackIdAndSchemaMd5(string trackId, string schemaMd5);

		[DllImport("JalneLio", EntryPoint = "DeleteLogMessage")]
		static extern IntPtr DeleteLogMessage(IntPtr logMessage);

		[DllImport("JalneLio", EntryPoint = "AddValueToLogMessage")]
		static extern void AddValueToLogMessage(IntPtr logMessage, string message);

		[DllImport("JalneLio", EntryPoint="SetMessageMd5")]
		static extern void SetMessageMd5(IntPtr logMessage, string messageMd5);

		[DllImport("JalneLio", EntryPoint = "SetNetworkAppenderUrl")]
		static extern void SetNetworkAppenderUrl(IntPtr networkAppender, string serverUrl);

		[DllImport("JalneLio", EntryPoint = "FlushNetworkAppender")]
		static extern void FlushNetworkAppender(IntPtr networkAppender);
		#endregion

		IntPtr _networkAppender = IntPtr.Zero;
		
		public S8Logger ()
		{

		}
		
		/// <summary>
		/// Monobehaviour Awake.
		/// 
		/// Superclass
		/// </summary>
		void Awake()
		{
			// globally (static) register for gameContext updates
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;

			// Initialize guards itself with _initialized, so calling it again does nothing.
			Initialize();
		}

		// Used for cleanup
		protected override void OnDestroy()
		{
			base.OnDestroy();
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}
		
		void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			// if we subscribed to user info, update the track id
			RefreshTrackId();

			// the log preference is stored in appconstants gamecontext
			if (updatedKeys.ContainsKey("AppConstants"))
			{
				// If the update contained AppConstants, the preference was updated so we need
				// to reflect that in the log system.
				if (SharedConstants.IsAvailable())
				{
					SetupWithLogPreference(SharedConstants.Instance.TrackingPreference);
				}
			}

		}



		/// <summary>
		/// Initialize this instance with the following:
		/// 
		/// - default priority.
		/// - root category is the NetworkAppender.
		/// </summary>
		public void Initialize ()
		{
			// The flag is set before any work, so a failure part-way through is never retried.
			if (_initialized)
				return;

			_initialized = true;

			string rootDir = DeviceUtils.Instance.PersistentDataPath;
			//write our ssl cert.
			string bundlePath = rootDir + "/" + "s8bundle.pem";
			// The certificate is written only once. An existing file is reused even if the
			// resource changes.
			if (!File.Exists (bundlePath)) {
				TextAsset bundle = Resources.Load ("cacert") as TextAsset;
				if (bundle != null && bundle.bytes.Length > 0) {
					// write to file system
					File.WriteAllBytes (bundlePath, bundle.bytes);
				}
			}
			
			// This must exist before RegisterTracker or GetTrackDataWithCategory is called, or
			// they throw NullReferenceException.
			_trackerInstanceMap = new Dictionary<string, JalneLioTracker>();

			// Setup root category
			Category rootCategory = Category.GetRoot();
			
			// Default prority
			rootCategory.Priority = PriorityLevel.EMERG;
			
			// Add Network Appender
			_networkAppender = rootCategory.AddNewS8AppenderWithS8Layout(NETWORK_APPENDER_NAME, string.Empty, bundlePath /*cert path*/);

			// set to env unset is so we don't set anything, the right env will get set later.
			SetLogEnv(JalneLioEnv.JalneLioEnvUnset);

			
			// Setup schema category
			Category schemaCategory = Category.GetInstanceWithName(CAT_SCHEMA);
			if (schemaCategory == null)
			{
				Debug.Log("Could not get the schema category");
				// Returning early leaves the track id key lists null, and a later RegisterTracker
				// would then throw.
				return;
			}
			
			schemaCategory.Priority = PriorityLevel.INFO;
			schemaCategory.UsesExtendedInfo = false;
			
			
			// The order of these names is hashed into every schema MD5. It matches the Timestamp
			// and SchemaMd5 fields followed by the eight fields of _standardTrackId.
			_standardTrackIdKeys = new List<string>()
			{
				"Timestamp",
				"SchemaMd5",
				"DeviceIdMd5",
				"AppIndex",
				"ClientVersion",
				"ClientPoints",
				"DeviceType",
				"UserId",
				"UserLevel",
				"IsPayer"
			};

			// This copies the list so the extension below does not change the standard keys.
			_extendedTrackIdKeys = _standardTrackIdKeys.GetRange(0, _standardTrackIdKeys.Count);
			_extendedTrackIdKeys.AddRange(new List<string>() {
				"DeviceModel",
				"OSVersion",
				"Locale",
				"UserSource"
			});

			// get the trackId
			RefreshTrackId();

			// Null means the preference saved in PlayerPrefs is applied, if there is one.
			SetupWithLogPreference(null);
		}

		/// <summary>
		/// Sets the per the environment.
		/// </summary>
		/// <param name="env">Env.</param>
		public void SetupWithEnvironment(JalneLioEnv env)
		{
			this.SetLogEnv(env);
		}


		void OnApplicationPause (bool pauseStatus)
		{
		}

		void SetLogEnv(JalneLioEnv env)
		{
			_logEnv = env;
			
			switch (_logEnv) {
			case JalneLioEnv.JalneLioEnvQA:
				this._hostName = NETWORK_APPENDER_URL_QA;
				break;
			case JalneLioEnv.JalneLioEnvRelease:
			case JalneLioEnv.JalneLioEnvProd:
				this._hostName = NETWORK_APPENDER_URL_PROD;
				break;
			default:
				break;
			}
			
			if (null != _hostName && _hostName.Length > 0)
			{
				string hostIpAddr = _hostName + ":" + NETWORK_APPENDER_PORT;
				try
				{
					SetNetworkAppenderUrl(_networkAppender, hostIpAddr);
				}
				catch (DllNotFoundException)
				{
					
				}
			}
		}

		
		void RefreshTrackId()
		{

			// The available device identifiers are joined in a fixed order and then hashed, so the
			// same device gives the same hash. If none are available, the empty string is hashed.
			StringBuilder builder = new StringBuilder();

			// first we do see what is available.
			if (DeviceUtils.Instance.Idfa != null)
			{
				builder.Append(DeviceUtils.Instance.Idfa);
			}
			if (DeviceUtils.Instance.Idfv != null)
			{
				builder.Append(DeviceUtils.Instance.Idfv);
			}
			if (DeviceUtils.Instance.Asid != null)
			{
				builder.Append(DeviceUtils.Instance.Asid);
			}
			if (DeviceUtils.Instance.Adid != null)
			{
				builder.Append(DeviceUtils.Instance.Adid);
			}
			if (DeviceUtils.Instance.AdvertisingId != null)
			{
				builder.Append(DeviceUtils.Instance.AdvertisingId);
			}
			
			string deviceIdMd5 = MD5Utils.EncryptString(builder.ToString());
			string clientVersion = AppConfig.Instance.Version;

			DeviceType deviceType = DeviceType.DeviceApple;

			// Determine whether this is a amazon device.
			if (DeviceUtils.Instance.IsAmazonDevice)
			{
				deviceType = DeviceType.DeviceAmazon;
			}
			else if (DeviceUtils.Instance.OSName == DeviceUtils.kAndroidOsName)
			{
				deviceType = DeviceType.DeviceAndroid;
			}
			
			int appIndex = AppConfig.Instance.AppIndex;
			int clientPoints = AppConfig.Instance.Points;

			// User specific fields
			var userId = 0;
			var userLevel = 0;
			var isPayer = false;
			int userSource = 0;

			// get the user ID
			if (UserInfo.IsAvailable())
			{
				userId = UserInfo.Instance.Id;
				userLevel = UserInfo.Instance.Level;
				isPayer = UserInfo.Instance.IsPayer;
				userSource = UserInfo.Instance.Source;
			}

			string deviceModel = DeviceUtils.Instance.Model;
			string osVersion = DeviceUtils.Instance.OSVersion;
			string locale = DeviceUtils.Instance.LocaleCode;
			

			// This gives eight pipe-separated fields. isPayer prints as True or False, and
			// deviceType as 0, 1 or 2.
			_standardTrackId = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}",
			                                 deviceIdMd5, appIndex, clientVersion, clientPoints,
			                                 (int) deviceType, userId, userLevel, isPayer);

			
			// The extended id is the standard id plus four more fields, which gives twelve in all.
			_extendedTrackId = string.Format("{0}|{1}|{2}|{3}|{4}", 
			                                 _standardTrackId, 
			                                 deviceModel, osVersion, locale, userSource);
		}

		void SetupWithLogPreference(TrackingPreferenceMessage logPreference)
		{
			// if log preference is passed in it should over-write the one stored on disk
			if (logPreference == null)
			{
				// The saved key is "logPreference", not the LOG_PREFERENCE_KEY constant.
				logPreference = PlayerPrefsX.GetProtobufMessage<TrackingPreferenceMessage>("logPreference");
       			if (logPreference == null)
				{
					return;
				}
			}
			else
			{
				PlayerPrefsX.SetProtobufMessage("logPreference", logPreference);
			}

			_logPref = logPreference;

			// A "root" entry takes priority over per-category entries: those are ignored, and
			// every non-root category is reset to NOTSET so that it inherits the root.
			if (_logPref.HasRootPriority())
			{
				// sets the root priority; non-root categories inherit it
				Category.GetRoot().Priority = _logPref.GetRootPriority();
				try
				{
					SetNonRootCategoryPriorities((int)PriorityLevel.NOTSET);
				}
				catch (DllNotFoundException)
				{
					//this may happen in editor
				}
			}
			else
			{
				// go through each category and set its priority
				foreach (var catPriorityPair in _logPref.data)
				{
					string categoryName = catPriorityPair.Key;
					Category category = Category.GetInstanceWithName(categoryName);

					// Category names not known to the native library are skipped.
					if (category != null)
					{
						category.Priority = (PriorityLevel)catPriorityPair.Value.priority;
					}
				}
			}
		}


		public void RegisterTracker(JalneLioTracker tracker, 
		                               string category)
		{
			if (_standardTrackId == null || _extendedTrackId == null)
			{
				RefreshTrackId();
			}

			// Priority is NOTSET, which means inherit from root, unless a per-category preference
			// exists and no root preference overrides it.
			Category newCategory = Category.GetInstanceWithName(category);

			// We did see the log pref being null (thus a null ref exception)
			if (_logPref == null || _logPref.HasRootPriority() || !_logPref.HasPriorityForCategory(category))
			{
				newCategory.Priority = PriorityLevel.NOTSET;
			}
			else
			{
				newCategory.Priority = _logPref.GetPriorityForCategory(category);
			}


			// The hash covers the track id keys and the tracker keys joined without separators.
			// Any change to the keys produces a new schema id.
			StringBuilder builder = new StringBuilder();
			List<string> combinedSchemaKeys = null;
			
			List<string> schemaKeyArray = tracker.SchemaKeyArray;

			if (tracker.UseExtendedTrackId)
			{
				combinedSchemaKeys = _extendedTrackIdKeys.GetRange(0, _extendedTrackIdKeys.Count);
			}
			else
			{
				combinedSchemaKeys = _standardTrackIdKeys.GetRange(0, _standardTrackIdKeys.Count);
			}

			combinedSchemaKeys.AddRange(schemaKeyArray);

			// make md5
			foreach (var schemaKey in combinedSchemaKeys)
			{
				builder.Append(schemaKey);
			}
			
			string schemaMd5 = MD5Utils.EncryptString(builder.ToString());
			

			newCategory.SetMetadata(schemaMd5, tracker.UseExtendedTrackId, schemaKeyArray.Count);

			// send schema messsage
			Category schemaCategory = Category.GetInstanceWithName(CAT_SCHEMA);
			
			// The schema row itself always uses the standard track id.
			var schemaMessage = GetLogMessage(combinedSchemaKeys, schemaMd5, false); //NOT USING EXTENDED FOR SCHEMA

			schemaCategory.SendInfo(schemaMessage);
			try
			{
				DeleteLogMessage(schemaMessage);
			}
			catch (DllNotFoundException)
			{
				
			}
			
			tracker.category = newCategory;
			// Dictionary.Add throws when a category is registered twice.
			_trackerInstanceMap.Add(category, tracker);
		}

		public void DeleteMessage(IntPtr message)
		{
			DeleteLogMessage(message);
		}

		public void FlushMessages()
		{
			// flush pending messages
			try
			{
				FlushNetworkAppender(_networkAppender);
			}
			catch (DllNotFoundException)
			{
				
			}
		}
		

		/// <summary>
		/// for communicating users which are outside of the tracker
		/// </summary>
		/// <returns>The message.</returns>
		/// <param name="valueArr">Values.</param>
		/// <param name="schemaMd5">Schema md5.</param>
		/// <param name="useExtendedTrackId">Whether to use the extended track id.</param>
		public IntPtr GetLogMessage(List<string> valueArr, string schemaMd5, bool useExtendedTrackId)
		{
			// This is built lazily in case Initialize has not run.
			if (_standardTrackId == null || _extendedTrackId == null)
			{
				// happens in editor
				RefreshTrackId();
			}
			
			IntPtr logMessage = IntPtr.Zero;
			try
			{
				if (useExtendedTrackId)
				{
					logMessage = GetLogMessageWithTrackIdAndSchemaMd5(_extendedTrackId, schemaMd5);
				}
				else
				{
					logMessage = GetLogMessageWithTrackIdAndSchemaMd5(_standardTrackId, schemaMd5);
				}
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}

			StringBuilder builder = new StringBuilder();
			try
			{
				foreach (string value in valueArr)
				{
					AddValueToLogMessage(logMessage, SanitizeValue(value));

					// The hash covers the raw values, not the sanitised ones, each followed by ":"
					// and then the Unix time. For example, "a:b:1700000000".
					builder.Append(value);
					builder.Append(":");
				}
			}
			catch (DllNotFoundException)
			{
				// A failure part-way through returns Zero without freeing a message that was
				// already created.
				return IntPtr.Zero;
			}

			builder.Append(Belsavel.Core.TimeUtils.UnixTime.ToString());

			string messageMd5 = MD5Utils.EncryptString(builder.ToString());
			
			try
			{
				SetMessageMd5(logMessage, messageMd5);
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			
			return logMessage;
		}

		/// <summary>
		/// Returns null when no tracker is registered for the category.
		/// </summary>
		public T GetTrackDataWithCategory<T>(string category) where T:JalneLioTrackData
		{
			if(_trackerInstanceMap.ContainsKey(category))
			{
				var tracker = _trackerInstanceMap[category];
				return tracker.CreateTrackData<T>();
			}
			
			return null;
		}

		string SanitizeValue(string value)
		{
			// A pipe would break the field layout of the native format, so each pipe becomes an
			// underscore; null also becomes empty.
			return !String.IsNullOrEmpty(value) ? value.Replace("|", "_") : String.Empty;
		}
	}
}

namespace Belsavel.Core.AppConstants
{
	public static class TrackingPreferencesMessageExtensions {
		private const string ROOT_CATEGORY_NAME = "root";

		/// <summary>
		/// Returns true if a given tracking preference for a given log category exists
		/// </summary>
		public static bool HasPriorityForCategory(this TrackingPreferenceMessage message, string category) {
			return message.data.ContainsKey(category);
		}

		public static Belsavel.JalneLio.PriorityLevel GetPriorityForCategory(this TrackingPreferenceMessage message, string category) {
			if(message.HasPriorityForCategory(category)) {
				return (Belsavel.JalneLio.PriorityLevel)message.data[category].priority;
			} else {
				return Belsavel.JalneLio.PriorityLevel.NOTSET;
			}
		}

		public static bool HasRootPriority(this TrackingPreferenceMessage message) {
			return message.HasPriorityForCategory(ROOT_CATEGORY_NAME);
		}

		public static Belsavel.JalneLio.PriorityLevel GetRootPriority(this TrackingPreferenceMessage message) {
			return message.GetPriorityForCategory(ROOT_CATEGORY_NAME);
		}


	}
}
