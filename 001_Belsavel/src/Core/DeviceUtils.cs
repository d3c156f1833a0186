/*
 * Provides shared device queries and the lazily created platform object behind them. Static
 * helpers read Unity's Screen settings to work out game orientation, aspect ratio and physical
 * size. Abstract members are filled in per platform for identifiers, locale and native actions.
 * Instance builds the Android implementation on first use and makes sure a listener singleton
 * exists. That listener's memory-warning handler logs a breadcrumb and forwards to the static
 * DidReceiveMemoryWarning event.
 */
using System;
using System.Collections.Generic;
using Functional = System.Func<string[], string>;
using UnityEngineApplication = UnityEngine.Application;
using UnityEngineProfiler = UnityEngine.Profiling.Profiler;
using UnityEngineDebug = UnityEngine.Debug;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
    public abstract class DeviceUtils
    {
        public static string kAndroidOsName = "Android";
        public static string kiOSName = "iPhone OS";

        private static DeviceUtils _instance;
        
        protected string _localeCode;
        protected string _languageCode;

        /// <summary>
        /// Starts with an empty handler, so both Invoke and the direct call in
        /// DebugSimulateMemoryWarning work when nothing has subscribed.
        /// </summary>
        public static event System.Action DidReceiveMemoryWarning = () => {
        };
        
        #region protected class
        protected class DeviceUtilsListener : global::Singleton<DeviceUtilsListener>
        {
            public DeviceUtilsListener()
                : base()
            {
            }
            
            public void Initialize()
            {
            }
                
            /// <summary>
            /// Takes one string argument, the form used for calls sent to a GameObject by name; the
            /// string is only logged in the breadcrumb.
            /// </summary>
            public void OnApplicationDidReceiveMemoryWarning(string message) {
                CrashReporterController.Instance.LeaveBreadcrumb(string.Format("OnApplicationDidReceiveMemoryWarning:[{0}] ", message));
                DidReceiveMemoryWarning.Invoke();
            }
        }
        #endregion
        
        /// <summary>
        /// Creates DeviceUtilsAndroid on first access whatever the platform. The listener is
        /// touched on every access, not only on the first.
        /// </summary>
        public static DeviceUtils Instance {
            get {
                if(null == _instance) {
                    _instance = new DeviceUtilsAndroid();
                }
                DeviceUtilsListener.Instance.Initialize();
                
                return _instance;
            }
        }

        public static bool PortraitOrientationEnabled()
        {
            return UnityEngine.Screen.autorotateToPortraitUpsideDown
                || UnityEngine.Screen.autorotateToPortrait;
        }
        
        public static bool LandscapeOrientationEnabled()
        {
            return UnityEngine.Screen.autorotateToLandscapeLeft
                || UnityEngine.Screen.autorotateToLandscapeRight;
        }
        
        public static bool IsDeviceRawDataPortraitOrientation()
        {
            return UnityEngine.Screen.width <= UnityEngine.Screen.height;
        }
        
        public static bool IsDeviceRawDataLandscapeOrientation()
        {
            return UnityEngine.Screen.width > UnityEngine.Screen.height;
        }
        
        /// <summary>
        /// The physical screen shape decides only when both orientations are allowed. A square
        /// screen counts as portrait because the raw check uses &lt;=.
        /// </summary>
        public static bool IsGamePortraitOrientation()
        {
            if (false == DeviceUtils.PortraitOrientationEnabled())
            {
                return false;
            }
            
            if (false == DeviceUtils.LandscapeOrientationEnabled())
            {
                return true;
            }
            
            return DeviceUtils.IsDeviceRawDataPortraitOrientation();
        }
        
        /// <summary>
        /// Divides the short side by the long side, so rotation doesn't matter. 1536×2048 gives
        /// 0.75 and matches; 1080×1920 gives 0.5625 and doesn't. The 0.05 is passed as the
        /// tolerance.
        /// </summary>
        public static bool IsDevice4x3AspectRatio()
        {
            float ratio = (float)UnityEngine.Mathf.Min(UnityEngine.Screen.width, UnityEngine.Screen.height) 
                / UnityEngine.Mathf.Max(UnityEngine.Screen.width, UnityEngine.Screen.height);
            return MathUtils.NearlyEqual(ratio, 3.0f / 4.0f, 0.05f);
        }

        /// <summary>
        /// Diagonal in pixels divided by dots per inch. A 1080×1920 screen has a diagonal of about
        /// 2203 pixels, which at 440 dpi is about 5.0 inches.
        /// </summary>
        public static float DeviceSizeInInches()
        {
            float dimension = UnityEngine.Mathf.Sqrt(UnityEngine.Screen.width * UnityEngine.Screen.width + UnityEngine.Screen.height * UnityEngine.Screen.height);
            dimension /= UnityEngine.Screen.dpi;
            return dimension;
        }

        public static int ScreenWidth()
        {
            return UnityEngine.Screen.width;
        }

        public static int ScreenHeight()
        {
            return UnityEngine.Screen.height;
        }

        /// <summary>
        /// Mirrors IsGamePortraitOrientation. A square screen is not landscape here, because the
        /// raw check needs width strictly greater than height.
        /// </summary>
        public static bool IsGameLandscapeOrientation()
        {
            if (false == DeviceUtils.LandscapeOrientationEnabled())
            {
                return false;
            }

            if (false == DeviceUtils.PortraitOrientationEnabled())
            {
                return true;
            }

            return DeviceUtils.IsDeviceRawDataLandscapeOrientation();
        }

        public void DebugSimulateMemoryWarning() {
            DidReceiveMemoryWarning();
        }
        
        /// <summary>
        /// Name of the listener's GameObject; DeviceUtilsAndroid passes it to the native service
        /// when it starts.
        /// </summary>
        protected string ListenerName {
            get {
                return DeviceUtilsListener.Instance.gameObject.name;
            }
        }


        public abstract string Idfv { get; }
        public abstract string Idfa { get; }
        public abstract bool TrackingEnabled { get; }
        public abstract string Adid { get; }
        public abstract string Asid { get; }
        public abstract string MacAddress { get; }
        public abstract string OSName { get; }
        public abstract string LocaleCode { get; }
        public abstract string LanguageCode { get; }
        public abstract bool IsLowEndDevice { get; }
        public abstract bool SupportsRewardedVideoAds { get; }
        public abstract string PersistentDataPath { get; }

        public abstract void CrashGame();
        public abstract string OSVersion { get; }
        public abstract string Model { get; }
        public abstract bool IsAmazonDevice { get; }
        public abstract string AdvertisingId { get; }
        public abstract bool SupportOpenDeviceSettings { get; }

        public abstract void OpenDeviceSettings();
        public abstract int KeyboardHeight();
        
        // in bytes
        public abstract Dictionary<string, string> GetDiskInfo();
    }
}
