/*
 * Binds the settings dialog's three toggles and its close button to a SettingsViewController.
 * Configure stores the controller and copies its current values onto the toggles, and each toggle
 * handler writes back to the matching controller property.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// View of the settings dialog. The toggles show the settings when it is configured; a toggle
    /// the player touches changes its setting, while changes made in code are ignored.
    /// </summary>
    public class SettingsView : MonoBehaviour, IConfigurable<SettingsViewController>
    {
        /// <summary>
        /// Set only by Configure, and every handler uses it, so Configure must run before the
        /// dialog's controls can raise events.
        /// </summary>
        private SettingsViewController _controller;

        [SerializeField]
        private Toggle _effectsSoundToggle;

        [SerializeField]
        private Toggle _musicSoundToggle;

        [SerializeField]
        private Toggle _notificationsToggle;

        public void Configure(SettingsViewController controller)
        {
            _controller = controller;

            // The values are read only once, so a later change made on the controller shows only
            // after Configure runs again.
            _effectsSoundToggle.SetIsOn(_controller.EffectsSoundEnabled);
            _musicSoundToggle.SetIsOn(_controller.MusicSoundEnabled);
            _notificationsToggle.SetIsOn(_controller.NotificationsEnabled);
        }

        public void OnEffectsSoundToggled(bool isOn)
        {
            if (_effectsSoundToggle.WasTouched())
            {
                _controller.EffectsSoundEnabled = isOn;
            }
        }

        public void OnMusicSoundToggled(bool isOn)
        {
            if (_musicSoundToggle.WasTouched())
            {
                _controller.MusicSoundEnabled = isOn;
            }
        }

        public void OnNotificationsToggled(bool isOn)
        {
            if (_notificationsToggle.WasTouched())
            {
                _controller.NotificationsEnabled = isOn;
            }
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}
