using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// Asks the user for the permissions the game needs and logs the answers. Only Android asks
    /// at run time, through the game's permissions plugin, which answers through
    /// PermissionsCallback; other platforms grant them with the install.
    /// </summary>
    public class PermissionsRequester : Singleton<PermissionsRequester>
    {
        private const string kPermissionsRequesterClass = "com.belsavel.permissionsrequester.PermissionsRequester";

        /// <summary>
        /// The permissions asked for when the game starts.
        /// </summary>
        public string[] generalPermissions = new string[0];

        public void AskForGeneralPermissions()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            using (var permissionsRequester = new AndroidJavaClass(kPermissionsRequesterClass))
            {
                permissionsRequester.CallStatic("requestPermissions", generalPermissions, new PermissionsCallback());
            }
#else
            var granted = new Dictionary<string, bool>();
            foreach (string permission in generalPermissions)
            {
                granted[permission] = true;
            }
            NotifyOfPermissionsChange(granted);
#endif
        }

        public void NotifyOfPermissionsChange(Dictionary<string, bool> permissionsGranted)
        {
            foreach (KeyValuePair<string, bool> permission in permissionsGranted)
            {
                Debug.Log(string.Format("Permission {0} {1}", permission.Key, permission.Value ? "granted" : "denied"));
            }
        }
    }
}
