/*
 * Keeps exactly one of two objects active to match the game's portrait or landscape orientation.
 * It subscribes to the DeviceOrientationEventManager singleton in Awake and unsubscribes in
 * OnDestroy. Each orientation change turns the matching object on and the other off.
 */
using Belsavel.Core;
using UnityEngine;
using GameObjectExtensions = Belsavel.Core.GameObjectExtensions;

namespace Belsavel.UI
{
    public class DeviceOrientationGameObjectSwitcher : MonoBehaviour
    {
        [SerializeField] private GameObject _landscapeObject;
        [SerializeField] private GameObject _portraitObject;

        void Awake()
        {
            Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
            // Applies the current orientation at once instead of waiting for the first change
            // event.
            OnDeviceOrientationChanged();
        }

        private void OnDestroy()
        {
            Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
        }

        private void OnDeviceOrientationChanged()
        {
            if (DeviceUtils.IsGamePortraitOrientation())
            {
                _portraitObject.SetActive(true);
                _landscapeObject.SetActive(false);
            }
            else
            {
                _portraitObject.SetActive(false);
                _landscapeObject.SetActive(true);
            }
        }

    }
}
