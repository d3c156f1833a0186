using System.Linq;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Belsavel.Tests
{
    /// <summary>
    /// Settings, device and core jobs (76-84), the code no city screen reaches (85-88) and the debug
    /// tools (D1-D7) of notes/JOBS.md.
    /// </summary>
    [Collection("Unity engine")]
    public class JobsCoreTests
    {
        static AppUserInfoMessage UserWithSettings(bool effects, bool music, bool notifications)
        {
            AppUserInfoMessage user = GameData.User(42, 5);
            user._baseUserInfoMessage.settings = new UserSettingsMessage();
            user._baseUserInfoMessage.settings.soundSettings = new SoundSettingsMessage();
            user._baseUserInfoMessage.settings.soundSettings.isEffectsSoundEnabled = effects;
            user._baseUserInfoMessage.settings.soundSettings.isMusicSoundEnabled = music;
            user._baseUserInfoMessage.settings.notificationSettings = new NotificationSettingsMessage();
            user._baseUserInfoMessage.settings.notificationSettings.isAllLocalNotificationEnabled = notifications;
            return user;
        }

        // Job 76 (issue 11): the HUD's settings button presents the dialog through the presentation
        // queue; the player's toggle writes the user's flag and queues it; close hides the dialog.
        [Fact]
        public void SettingsDialogTogglesSoundAndQueuesTheSettings()
        {
            GameData.Load(("UserInfo", UserWithSettings(true, true, false)));
            AudioController audio = AudioController.Instance;
            Views.MainCanvas();
            GameObject prefab = Views.Prefab("SettingsDialog", typeof(Dialog), typeof(SettingsView));
            var view = prefab.GetComponent<SettingsView>();
            Toggle effects = Views.Child<Toggle>(prefab, "Effects");
            Toggle music = Views.Child<Toggle>(prefab, "Music");
            Toggle notifications = Views.Child<Toggle>(prefab, "Notifications");
            Button close = Views.Child<Button>(prefab, "Close");
            Views.Set(view, "_effectsSoundToggle", effects);
            Views.Set(view, "_musicSoundToggle", music);
            Views.Set(view, "_notificationsToggle", notifications);
            effects.onValueChanged.AddListener(view.OnEffectsSoundToggled);
            music.onValueChanged.AddListener(view.OnMusicSoundToggled);
            notifications.onValueChanged.AddListener(view.OnNotificationsToggled);
            close.onClick.AddListener(view.OnClosePressed);

            new HUDViewController().OpenSettingsDialog();
            EngineLoop.RunFrames(10, 0.1f);

            Assert.True(SettingsViewController.IsShowing);
            Assert.True(prefab.activeInHierarchy);
            Assert.True(effects.isOn && music.isOn && !notifications.isOn);
            Assert.Empty(GameData.ChangeEvents.ChangeEvents);

            Views.Click(music);

            Assert.False(UserInfo.Instance.MusicSoundEnabled);
            Assert.True(UserInfo.Instance.EffectsSoundEnabled);
            Assert.Equal(0f, audio.MasterVolumeMusic);
            var queued = Assert.IsType<SoundSettingsChangeEventMessage>(Assert.Single(GameData.ChangeEvents.ChangeEvents));
            Assert.False(queued.settingsMessage.isMusicSoundEnabled);
            Assert.True(queued.settingsMessage.isEffectsSoundEnabled);

            Views.Click(close);
            EngineLoop.RunFrames(10, 0.1f);

            Assert.False(SettingsViewController.IsShowing);
            Assert.False(ViewPresentationManager.Instance.IsPresenting());
        }
    }
}
