/*
 * Dialog view for the testing-actions panel. Each button handler forwards to the controller set by
 * Configure. The permit, mastery-star and stress-board handlers pass the stepper's current value
 * cast to an int. The view also cycles a static debug setting that speeds up local notifications
 * through four levels, and keeps a label in step with it. Configure must run before any button is
 * pressed, because every handler except the notification one goes through _controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class AppTestingActionsView : MonoBehaviour, IConfigurable<AppTestingActionsViewController>
    {
        /// <summary>
        /// Supplies the count for permits, mastery stars and stress-test expansions; Awake starts
        /// it at 10.
        /// </summary>
        [SerializeField]
        private ValueStepper _valueStepper;
        
        [SerializeField]
        private Text _speedupNotificationLabel;
        
        [SerializeField]
        private Button _speedupNotificationButton;

        private AppTestingActionsViewController _controller;
        
        public void Configure(AppTestingActionsViewController controller)
        {
            _controller = controller;
            
            // Only the notification speed-up button is hidden for non-testing users; every other
            // action stays available.
            if (!GameContextModel<GameContext.IUserInfoMessage, UserInfo>.Instance.IsTestingUser)
            {
                _speedupNotificationButton.gameObject.SetActive(false);
            }
        }
        
        public void Awake()
        {
            // Default count used by the grant and stress-board actions until the user changes the
            // stepper.
            _valueStepper.Value = 10;
            RefreshSpeedupNotificationLabel();
        }

        /// <summary>
        /// Maps the current acceleration level to its label text; a value outside the four cases
        /// leaves the label unchanged.
        /// </summary>
        private void RefreshSpeedupNotificationLabel()
        {
            switch (LocalNotificationManager.notificationSpeedupForDebug)
            {
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Normal:
                    _speedupNotificationLabel.text = "Accelerate Local Notifications (Speed: normal)";
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Min2sec:
                    _speedupNotificationLabel.text = "Accelerate Local Notifications (1 min = 1 sec)";
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Hour2sec:
                    _speedupNotificationLabel.text = "Accelerate Local Notifications (1 hour = 1 sec)";
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Day2sec:
                    _speedupNotificationLabel.text = "Accelerate Local Notifications (1 day = 1 sec)";
                    break;
            }
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }

        public void OnUnlockExpansionsPressed()
        {
            _controller.UnlockAllExpansions();
        }

        private int GetValue()
        {
            // If the stepper holds a fractional value, the cast truncates it toward zero, so 12.7
            // gives 12.
            return (int)_valueStepper.Value;
        }

        public void OnGrantPermitsPressed()
        {
            int numPermits = GetValue();
            _controller.GrantPermits(numPermits);
        }
        
        public void OnGrantMasteryStarsPressed()
        {
            int numMasteryStars = GetValue();
            _controller.GrantMasteryStars(numMasteryStars);
        }
        
        public void OnCreateStressTestBoardPressed()
        {
            int expansionsToFill = GetValue();
            _controller.CreateStressTestBoard(expansionsToFill);
        }

        public void OnToggleCitizensPressed()
        {
            _controller.ToggleCitizens();
        }

        public void OnToggleCarsPressed()
        {
            _controller.ToggleCars();
        }

        public void OnUnloadUnusedAssetsPressed()
        {
            _controller.UnloadUnusedAssets();
        }

        public void OnUnloadAssetBundlesPressed()
        {
            _controller.UnloadAllAssetBundles();
        }

        public void OnSpeedupNotifications()
        {
            // Advances the level in the cycle Normal, Min2sec, Hour2sec, Day2sec and back to
            // Normal; the setting is static, so the choice outlives this view.
            switch (LocalNotificationManager.notificationSpeedupForDebug)
            {
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Normal:
                    LocalNotificationManager.notificationSpeedupForDebug = LocalNotificationManager.LocalNotificationAccelerationForDebug.Min2sec;
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Min2sec:
                    LocalNotificationManager.notificationSpeedupForDebug = LocalNotificationManager.LocalNotificationAccelerationForDebug.Hour2sec;
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Hour2sec:
                    LocalNotificationManager.notificationSpeedupForDebug = LocalNotificationManager.LocalNotificationAccelerationForDebug.Day2sec;
                    break;
                case LocalNotificationManager.LocalNotificationAccelerationForDebug.Day2sec:
                    LocalNotificationManager.notificationSpeedupForDebug = LocalNotificationManager.LocalNotificationAccelerationForDebug.Normal;
                    break;
            }

            // Refreshes after the change so the label shows the new level at once.
            RefreshSpeedupNotificationLabel();
        }
    }
}
