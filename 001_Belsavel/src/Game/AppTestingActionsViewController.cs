/*
 * Controller for the testing-actions dialog. Present queues ShowView with the view presentation
 * manager. ShowView freezes the main canvas snapshot, creates the dialog, hides the HUD and
 * subscribes for dismissal; OnViewDismiss undoes the HUD push, removes the queue entry and drops
 * the subscription. Server-side test actions are sent as change events followed by a fresh login.
 * The citizen and car toggles swap spawn factories locally and keep the real factory in a static
 * field, so it survives this controller.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Game.ChangeEvents;
using Belsavel.CellBoard.NPCs;

namespace Belsavel.Game
{
    public class AppTestingActionsViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private AppTestingActionsView _view;

        /// <summary>
        /// Static so that a factory saved through one dialog instance can be restored through a
        /// later one after reopening.
        /// </summary>
        static private ISpawnFactory<RegularCitizenBehaviour>   _savedCitizenFactory;
        static private ISpawnFactory<Vehicle>                   _savedVehicleFactory;
        
        public static void Present(AppTestingActionsViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("TestingActionsDialog", (Dialog dialog) =>
            {
                // Paired with the Remove in OnViewDismiss, so the HUD stays hidden while the
                // dialog is up.
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
                
                _view = dialog.GetComponent<AppTestingActionsView>();
                // Runs before Show so the view has its controller before the user can press
                // anything.
                _view.Configure(this);
                
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            
            // Removes the queued entry; it matches because a delegate to the same method on this
            // same instance was pushed.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        
        public void CloseDialog()
        {
            _view.GetComponent<Dialog>().Hide();
        }
        
        public void UnlockAllExpansions()
        {
            // Each message carries an action name plus three counts in a fixed slot order:
            // permits, mastery stars, expansions to fill; unused slots are 0.
            var ce = new AppTestingActionsChangeEventMessage("unlockExpansions", 0, 0, 0);
            SendChangeEventAndRelogin(ce);
        }

        public void GrantPermits(int numPermits)
        {
            AppTestingActionsChangeEventMessage ce = new AppTestingActionsChangeEventMessage("grantPermits", numPermits, 0, 0);
            SendChangeEventAndRelogin(ce);
        }

        public void GrantMasteryStars(int numMasteryStars)
        {
            AppTestingActionsChangeEventMessage ce = new AppTestingActionsChangeEventMessage("grantMasteryStars", 0, numMasteryStars, 0);
            SendChangeEventAndRelogin(ce);
        }

        public void CreateStressTestBoard(int numExpansionsToFill)
        {
            var ce = new AppTestingActionsChangeEventMessage("createStressTestingBoard", 0, 0, numExpansionsToFill);
            SendChangeEventAndRelogin(ce);
        }

        public void ToggleCitizens()
        {
            // Existing spawns are destroyed in both directions, so turning citizens off clears
            // them at once and turning them on starts from none.
            CitizenManager.Instance.SpawnManager.DestroyAllSpawns();
            // A NullSpawnFactory in place means citizens are currently off, so the saved factory
            // goes back; otherwise the live factory is saved and replaced.
            if (CitizenManager.Instance.SpawnManager.SpawnFactory is NullSpawnFactory<RegularCitizenBehaviour>)
            {
                CitizenManager.Instance.SpawnManager.SpawnFactory = _savedCitizenFactory;
            }
            else
            {
                _savedCitizenFactory = CitizenManager.Instance.SpawnManager.SpawnFactory;
                CitizenManager.Instance.SpawnManager.SpawnFactory = new NullSpawnFactory<RegularCitizenBehaviour>();
            }
        }

        public void ToggleCars()
        {
            TrafficManager.Instance.SpawnManager.DestroyAllSpawns();
            // Same toggle as ToggleCitizens, applied to the traffic spawn manager and its
            // vehicles.
            if (TrafficManager.Instance.SpawnManager.SpawnFactory is NullSpawnFactory<Vehicle>)
            {
                TrafficManager.Instance.SpawnManager.SpawnFactory = _savedVehicleFactory;
            }
            else
            {
                _savedVehicleFactory = TrafficManager.Instance.SpawnManager.SpawnFactory;
                TrafficManager.Instance.SpawnManager.SpawnFactory = new NullSpawnFactory<Vehicle>();
            }
        }

        public void UnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }
        
        public void UnloadAllAssetBundles()
        {
            AssetManager.Instance.UnloadAllAssetBundles(true);
        }

        private void SendChangeEventAndRelogin(Core.ChangeEvents.IChangeEvent ce)
        {
            // A null event skips sending, but the login below still runs.
            if (ce != null)
            {
                Singleton<Core.ChangeEvents.ChangeEventController>.Instance.AddChangeEvent(ce);
                // Flushes immediately, before the Login call, so the queued action is sent ahead
                // of the relogin.
                Singleton<Core.ChangeEvents.ChangeEventController>.Instance.FlushChangeEvents(true);
            }

            Singleton<LoginController>.Instance.Login(false);
        }
    }
}
