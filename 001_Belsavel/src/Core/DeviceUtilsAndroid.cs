/*
 * Android implementation of the device queries, built on Java helpers reached through Unity's Java
 * bridge. The constructor starts a Java service, giving it the listener's object name, and creates
 * the helper object that later members call. Most values that need a Java call are fetched on
 * first read and cached in fields, so they reflect the device as of that read. A null result is
 * not cached and is requested again on the next read. Several identifiers have no Android source
 * here and return fixed null or empty values.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.Initialization;
using UnityEngine;

namespace Belsavel.Core
{
    public class DeviceUtilsAndroid : DeviceUtils
    {
        AndroidJavaObject _s8AndroidUtils;
        bool _trackingEnabled;
        bool _trackingInitialized;
        string _adid;
        string _asid;
        string _osVersion;
        string _advertisingId;
        string _persistentDataPath;
        
        /// <summary>
        /// Reading ListenerName here is what first creates the listener singleton, because Instance
        /// only touches it after construction. The service is started before the helper object
        /// exists.
        /// </summary>
        public DeviceUtilsAndroid()
            : base()
        {
            // initialize currentActivity
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity 
                = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            // start ADID service
            AndroidJavaClass S8DeviceUtilsService = new AndroidJavaClass("com.belsavel.S8DeviceUtilsService");
            S8DeviceUtilsService.CallStatic("StartService", currentActivity, ListenerName);
            
            // initialize S8DeviceUtils
            _s8AndroidUtils = new AndroidJavaObject("com.belsavel.S8DeviceUtils", currentActivity);
        }
        
        public override string Idfv {
            get {
                return null; // Android doesn't have Idfv yet.
            }
        }
        
        public override string Idfa {
            get {
                return null; // Android doesn't have Idfa yet.
            }
        }

        /// <summary>
        /// Tracking is the negation of the Java limit-ad-tracking flag, read once. A separate flag
        /// marks it as read, because false is a valid cached answer.
        /// </summary>
        public override bool TrackingEnabled {
            get {
                if(false == _trackingInitialized) {
                    _trackingEnabled = false == _s8AndroidUtils.Call<bool>("isLimitAdTrackingEnabled");
                    _trackingInitialized = true;
                }
                
                return _trackingEnabled;
            }
        }
        
        public override string Adid {
            get {
                return string.Empty; // Android doesn't have Adid yet.
            }
        }
        
        /// <summary>
        /// A non-empty custom identifier from AppConfig takes priority over the Java value. Either
        /// way the first non-null result is kept, so later config changes are not seen.
        /// </summary>
        public override string Asid {
            get {
                if(null == _asid) {
                    if(string.IsNullOrEmpty(AppConfig.Instance.CustomDeviceIdentifier)) {
                        _asid = _s8AndroidUtils.Call<string>("getASID");
                    } else {
                        _asid = AppConfig.Instance.CustomDeviceIdentifier;
                    }
                }

                return _asid;
            }
        }

        public override string MacAddress {
            get {
                return null; // Android doesn't have MacAddress.
            }
        }

        public override string OSName {
            get {
                return "Android";
            }
        }

        public override string LocaleCode {
            get {
                if(null == _localeCode) {
                    _localeCode = _s8AndroidUtils.Call<string>("getLocaleCode");
                }
                
                return _localeCode;
            }
        }

        /// <summary>
        /// A plain 'zh' is split by locale: zh_TW or zh_HK, in any case, gives zh-Hant, and any
        /// other zh locale gives zh-Hans; other codes pass through unchanged. In debug builds a
        /// DebugLanguage PlayerPrefs entry replaces the result after this mapping, so it overrides
        /// the Chinese handling too. The whole result is read only once.
        /// </summary>
        public override string LanguageCode {
            get {
                if(null == _languageCode) {
                    string languageCode = _s8AndroidUtils.Call<string>("getLanguageCode");
                    if (string.Equals(languageCode, "zh", StringComparison.CurrentCultureIgnoreCase)) {
                        // Goes through the LocaleCode property, so the locale gets cached as well.
                        string localeCode = LocaleCode;
                        if (string.Equals(localeCode, "zh_TW", StringComparison.CurrentCultureIgnoreCase)
                            || string.Equals(localeCode, "zh_HK", StringComparison.CurrentCultureIgnoreCase)) {
                            languageCode = "zh-Hant";
                        } else {
                            languageCode = "zh-Hans";
                        }
                    }
                    
                    //if the app is debug build, see if "DebugLanguage" value is set in PlayerPrefs and use that
                    if (Debug.isDebugBuild) {
                        if (UnityEngine.PlayerPrefs.HasKey("DebugLanguage")) {
                            languageCode = UnityEngine.PlayerPrefs.GetString("DebugLanguage");
                        }
                    }
                    
                    _languageCode = languageCode;
                }
                
                return _languageCode;
            }
        }
        
        public override bool IsLowEndDevice {
            get {
                return false;
            }
        }

        public override bool SupportsRewardedVideoAds {
            get {
                return true;
            }
        }

        public override bool SupportOpenDeviceSettings {
            get {
                return true;
            }
        }

        public override void OpenDeviceSettings() {
            _s8AndroidUtils.Call("OpenDeviceSettings");
        }

        public override void CrashGame() {
            _s8AndroidUtils.Call("crashGame");
        }

        public override string OSVersion {
            get {
                if(null == _osVersion) {
                    _osVersion = _s8AndroidUtils.Call<string>("getOSVersion");
                }
                
                return _osVersion;
            }
        }

        public override string Model {
            get {
                return SystemInfo.deviceModel;
            }
        }
        
        public override bool IsAmazonDevice {
            get {
                return false;
            }
        }
        
        public override string AdvertisingId {
            get {
                if(null == _advertisingId) {
                    _advertisingId = _s8AndroidUtils.Call<string>("getAdvertisingId");
                }
                
                return _advertisingId;
            }
        }

        /// <summary>
        /// Unity's path is used first; the Java fallback is asked only when that path is null or
        /// empty.
        /// </summary>
        public override string PersistentDataPath {
            get {
                if(null == _persistentDataPath) {
                    _persistentDataPath = Application.persistentDataPath;
                    if (string.IsNullOrEmpty(_persistentDataPath))
                    {
                        _persistentDataPath = _s8AndroidUtils.Call<string>("getFallbackDataPath");
                    }
                }
                
                return _persistentDataPath;
            }
        }

        /// <summary>
        /// Returns the height in pixels of the window's visible display frame, which on Android
        /// shrinks when a soft keyboard covers part of the window.
        /// </summary>
        public override int KeyboardHeight()
        {
            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                var view = actClass.GetStatic<AndroidJavaObject>("currentActivity").Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
                using (var rect = new AndroidJavaObject("android.graphics.Rect"))
                {
                    view.Call("getWindowVisibleDisplayFrame", rect);
                    return rect.Call<int>("height");
                }
            }
        }

        /// <summary>
        /// Returns 'total:free' in bytes for the data directory's partition, or '0:0' if any Java
        /// call throws.
        /// </summary>
        private string GetDiskSpaceDetails()
        {
            string diskInfo;
            try
            {
                var environmentClass = new AndroidJavaClass("android.os.Environment");
                var dataDirectory = environmentClass.CallStatic<AndroidJavaObject>("getDataDirectory");
                var absolutePath = dataDirectory.Call<string>("getAbsolutePath");
                var fileStatClass = new AndroidJavaObject("android.os.StatFs", absolutePath);
                long blocks = fileStatClass.Call<long>("getAvailableBlocksLong");
                long blockSize = fileStatClass.Call<long>("getBlockSizeLong");
                // Counts only the blocks available to the app: 1,000,000 blocks of 4096 bytes
                // gives 4,096,000,000.
                long freeSpace = blocks * blockSize; // free space in bytes
                long totalSpace = fileStatClass.Call<long>("getTotalBytes"); // total size in bytes
                diskInfo = String.Format("{0}:{1}", totalSpace, freeSpace);
            }
            catch
            {
                diskInfo = "0:0";
            }

            return diskInfo;
        }

        /// <summary>
        /// Splits the 'total:free' string into totalSpace and freeSpace entries, keeping the values
        /// as decimal strings. On failure both entries are '0'.
        /// </summary>
        public override Dictionary<string, string> GetDiskInfo()
        {
            var diskInfo = new Dictionary<string, string>();
            var diskSpace = GetDiskSpaceDetails();
            var diskSpaceArray = diskSpace.Split(':');

            if (diskSpaceArray.Length >= 2)
            {
                diskInfo["totalSpace"] = diskSpaceArray[0];
                diskInfo["freeSpace"] = diskSpaceArray[1];
            }

            return diskInfo;
        }
    }
}
