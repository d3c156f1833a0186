/*
 * Shows the dialog for a shop item that cannot be bought yet. Present queues ShowView with the
 * view presentation manager. ShowView pauses and displays the main canvas snapshot, asynchronously
 * creates the dialog, configures its ItemLockedView with this controller as delegate and the item,
 * shows it, and logs a core-loop tracking event. When the dialog is dismissed, the controller
 * unsubscribes and removes ShowView from the presentation queue.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.UI;
using static Belsavel.UI.ViewManagerRegistry;

namespace Belsavel.Game {
    public class ShopItemLockedViewController : ItemLockedViewDelegate, IViewEventSubscriber, IViewDismissSubscriber {
        private ItemLockedView              _lockedView;
        private IAppItem					_appItem;
        public ShopItemLockedViewController(IAppItem appItem) {
            _appItem                        = appItem;
        }
        public static void Present(ShopItemLockedViewController controller)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, ViewPresentation.Immediate);
        }
        private void ShowView() {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            MainViewManager.Create<Dialog>("ShopItemLockedDialog", delegate(Dialog dialog) {
                _lockedView = dialog.GetComponent<ItemLockedView>();
                _lockedView.Configure(new ItemLockedViewConfig() {
                    viewDelegate            = this,
                    appItem					= _appItem,
                });
                
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
            
            // This is called right after creation is requested, so it can run before the dialog
            // callback has configured the view.
            CoreLoopTrackUtils.LogCore("HUDClicks", "View", "Market", "Unlock Dialog", _appItem.ItemId.ToString(), string.Empty, string.Empty);
        }   
        public void CloseDialog() {
            // Requires the creation callback to have run, since that is where _lockedView is
            // assigned.
            _lockedView.GetComponent<Dialog>().Hide();
        }
        
        public void OnViewDismiss(GameObject view) {
            view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
            // Passes the same ShowView method group that Present pushed, so the delegate matches
            // the queued entry by target and method.
            ViewPresentationManager.Instance.Remove(ShowView);
        }
    }
}
