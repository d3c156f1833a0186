/*
 * Presents the generic event coming-soon dialog; its prefab name is shared with the building
 * behaviour that pre-pools it. ShowView freezes the main canvas snapshot, reuses or creates the
 * dialog, hides the HUD and shows it. OnViewDismiss pops that HUD state, removes ShowView from the
 * presentation queue and unsubscribes, so a later reuse of the same dialog starts without this
 * controller attached.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game.WorldEvent
{
    public class WorldEventComingSoonViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        public const string prefabName = "EventGenericComingSoonDialog";

        public static void Present(WorldEventComingSoonViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>(prefabName, ((reusableDialog) =>
            {
                Singleton<HUDStack>.Instance.Push (HUDStack.State.Hidden);
                reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                reusableDialog.SubscribeToViewEvents(this);
                reusableDialog.Show();
            }));
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<HUDStack>.Instance.Remove (HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }
    }
}
