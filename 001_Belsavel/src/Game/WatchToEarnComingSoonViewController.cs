/*
 * Presents the reusable Watch-to-Earn coming-soon dialog. Present queues ShowView with the
 * presentation manager. ShowView freezes the main canvas snapshot, reuses or creates the dialog,
 * ensures the snapshot-removal and Android back-button behaviours are attached, then subscribes
 * and shows it. On dismissal the queue entry is removed and the subscription undone, which matters
 * because the same dialog object is reused.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class WatchToEarnComingSoonViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        public static void Present(WatchToEarnComingSoonViewController controller, ViewPresentation mode)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, mode);
        }

        public void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("WatchToEarnComingSoonDialog", ((
                reusableDialog) =>
            {
                reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();

                reusableDialog.SubscribeToViewEvents(this);
                reusableDialog.Show();
            }));
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
        }
    }
}
