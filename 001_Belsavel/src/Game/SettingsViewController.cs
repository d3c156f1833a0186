/*
 * Presenting queues ShowView with the presentation manager and marks the dialog as showing. When
 * ShowView runs, it builds the dialog, configures the view with this controller and subscribes to
 * its events. OnViewDismiss undoes all three steps. The three toggle properties read and write the
 * user profile model directly, and the two sound toggles push the new value into the audio
 * controller right away.
 */
using UnityEngine;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// Controller for the settings dialog: sound effects, music and reminder notifications. Each
    /// change is written to the user's profile, which queues it for the server.
    /// </summary>
    public class SettingsViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private SettingsView _settingsView;

        /// <summary>
        /// True from the dialog's presentation until it is dismissed, so it is not presented twice.
        /// </summary>
        public static bool IsShowing { get; private set; }

        public static void Present(SettingsViewController controller, ViewPresentation type)
        {
            // The flag is set before the push, so it is already true while the dialog is still
            // waiting in the queue.
            IsShowing = true;
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private UserInfo UserInfo
        {
            get { return GameContextModel<IUserInfoMessage, UserInfo>.Instance; }
        }

        public bool EffectsSoundEnabled
        {
            get { return UserInfo.EffectsSoundEnabled; }
            set
            {
                UserInfo.EffectsSoundEnabled = value;
                // Runs after the profile is written, because it applies the user settings as they
                // now stand.
                AudioController.Instance.UpdateSFXVolumeWithUserSettings();
            }
        }

        public bool MusicSoundEnabled
        {
            get { return UserInfo.MusicSoundEnabled; }
            set
            {
                UserInfo.MusicSoundEnabled = value;
                AudioController.Instance.UpdateMusicVolumeWithUserSettings();
            }
        }

        public bool NotificationsEnabled
        {
            get { return UserInfo.AllLocalNotificationEnabled; }
            set { UserInfo.AllLocalNotificationEnabled = value; }
        }

        private void ShowView()
        {
            // The main canvas snapshot is taken before the dialog is built.
            // SnapshotRemovalBehavior is added to the dialog below.
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("SettingsDialog", dialog =>
            {
                _settingsView = dialog.GetComponent<SettingsView>();
                _settingsView.Configure(this);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            IsShowing = false;
            // A delegate made from the same method on the same instance compares equal, so this
            // removes the entry that Present pushed.
            ViewPresentationManager.Instance.Remove(ShowView);

            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void CloseDialog()
        {
            // _settingsView is set only inside the Create callback, so this works only after
            // ShowView has run.
            _settingsView.GetComponent<Dialog>().Hide();
        }
    }
}
