/*
 * Fills a LoginMessage with the client version, device identifiers, locale, OS, model and screen
 * data, then lets SocialSignOnManager add its sign-on fields. It returns the same message, so
 * calls can be chained.
 */
using System;
using UnityEngine;
using Belsavel.Core.Initialization;

namespace Belsavel.Core.API
{
    public static class LoginMessageExtensions
    {
        public static LoginMessage Initialize(this LoginMessage message)
        {
            message.clientVersion = AppConfig.Instance.Version;

            // Only for debug builds of this game, the version gets a dash and the Unity engine
            // version appended.
            if (AppConfig.Instance.GameName == "bakery2" && Debug.isDebugBuild)
            {
                message.clientVersion = message.clientVersion + "-" + Application.unityVersion;
            }
            
            //Default device info values
            message.asid = DeviceUtils.Instance.Asid;
            message.adid = DeviceUtils.Instance.Adid;
            message.loc = DeviceUtils.Instance.LocaleCode;
            message.idfa = DeviceUtils.Instance.Idfa;
            message.idfv = DeviceUtils.Instance.Idfv;
            message.tefa = DeviceUtils.Instance.TrackingEnabled;
            message.advertisingId = DeviceUtils.Instance.AdvertisingId;
            
            if (DeviceUtils.Instance.IsAmazonDevice)
            {
                // source is set only on Amazon devices; otherwise it keeps whatever value it
                // already had.
                message.source = "amazon";
            }
            
            // premium is always sent as true.
            message.premium = true;
            message.points = AppConfig.Instance.Points;
            message.osVersion  = DeviceUtils.Instance.OSVersion;
            message.lang = DeviceUtils.Instance.LanguageCode;
            message.osName = DeviceUtils.Instance.OSName;
            message.model = DeviceUtils.Instance.Model;
            // The screen size is sent as width_height, for example 1920_1080.
            message.sr = string.Format("{0}_{1}", DeviceUtils.ScreenWidth(), DeviceUtils.ScreenHeight());
            message.deviceSize = DeviceUtils.DeviceSizeInInches();
            Belsavel.Core.SocialSignOn.SocialSignOnManager.Instance.SetSocialSignOnFieldsForLogin(message); 

            return message;
        }
    }
}
