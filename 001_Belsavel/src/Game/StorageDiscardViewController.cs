/*
 * Runs the discard confirmation dialog for one item and amount. The constructor copies the name
 * and thumbnail from the delegate, and Present queues ShowView with the presentation manager.
 * ShowView builds the dialog asynchronously and wires it up. Discard asks the delegate to remove
 * the items and closes the dialog only on success; dismissal then removes the queued entry and
 * unsubscribes.
 */
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class StorageDiscardViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private IStorageDiscardViewControllerDelegate _delegate;
        private StorageDiscardView _view;
        private string _itemName;
        private string _thumbnail;
        private int _amount;
        private int _itemId;

        public StorageDiscardViewController(IStorageDiscardViewControllerDelegate inDelegate, int itemId, int amount)
        {
            _delegate = inDelegate;
            _itemName = inDelegate.GetItemName(itemId);
            _thumbnail = inDelegate.GetItemThumbnail(itemId);
            _itemId = itemId;
            _amount = amount;
        }

        public string ItemName
        {
            get
            {
                return _itemName;
            }
        }

        public string Thumbnail
        {
            get
            {
                return _thumbnail;
            }
        }

        public int Amount
        {
            get
            {
                return _amount;
            }
        }

        public static void Present(StorageDiscardViewController controller, ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.Create<Dialog>("StorageConfirmDiscardDialog",
                dialog => {
                    // _view is set only here, so closing the dialog from either button requires
                    // the dialog to have been created first.
                    _view = dialog.GetComponent<StorageDiscardView>();
                    _view.Configure(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                }
            );
        }

        public void OnViewDismiss(GameObject view)
        {
            // ShowView here forms a delegate equal to the one pushed in Present, because both name
            // the same method on the same instance.
            ViewPresentationManager.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void OnDiscardTapped()
        {
            // When the delegate reports failure, the dialog stays open.
            if (_delegate.DiscardItem(_itemId, _amount))
            {
                OnClosedTapped();
            }

        }

        public void OnClosedTapped()
        {
            _view.GetComponent<Dialog>().Hide();
        }
    }
}
