/*
 * Shows the bundle pack dialog and handles buying from it. Present queues ShowView with the
 * presentation manager, and ShowView builds the dialog and wires it up. It then announces that the
 * dialog is shown and asks the store for prices. A successful purchase hides the dialog. View
 * events then run OnViewHideBegin, which announces the hide, and OnViewDismiss, which clears the
 * shared _view field and unsubscribes. The price callback and CloseDialog check _view against null
 * because they can run after the dialog is gone.
 */
using System;
using UnityEngine;
using Belsavel.BundlePacks;
using Belsavel.Core;
using Belsavel.CurrencyShop;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    /// <summary>
    /// The bundle pack offer: its items, the live price beside the base price, the discount and
    /// the time left. Buying goes to the store; the dialog closes once the purchase went through.
    /// Showing and hiding are announced so the app can set its HUD for them.
    /// </summary>
    public class BundlePackViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        public static event Action OnBundlePackDialogShown = delegate { };
        public static event Action OnBundlePackDialogHidden = delegate { };

        private BundlePackView _view;

        public void Present(ViewPresentation type)
        {
            // ShowView is queued rather than called directly. OnViewDismiss later removes the same
            // method group, which compares equal as a delegate to this instance's ShowView.
            ViewPresentationManager.Instance.Push(ShowView, type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("BundlePackDialog", dialog =>
            {
                _view = dialog.GetComponent<BundlePackView>();
                _view.Configure(this);

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                // Subscribing lets this controller receive OnViewHideBegin and OnViewDismiss for
                // the dialog.
                dialog.SubscribeToViewEvents(this);
                dialog.Show();

                OnBundlePackDialogShown();

                // The prices show once the store has answered.
                BundlePacksManager.Instance.RequestProducts((product, baseProduct) =>
                {
                    // The store can answer after the dialog was dismissed, by which time
                    // OnViewDismiss has set _view to null.
                    if (_view != null)
                    {
                        _view.RefreshPrices();
                    }
                }, null);
            });
        }

        public void Purchase()
        {
            IStoreProduct product = BundlePacksManager.Instance.Product;
            // Without a store product there is nothing to buy, so the tap is ignored.
            if (product == null)
            {
                return;
            }

            // Success hides the dialog and so triggers the hide and dismiss events; a failure
            // leaves the dialog open and shows the error text.
            new BundlePackStoreProduct(product).Purchase(successMessage => CloseDialog(), errorMessage =>
            {
                MessageViewController.Present(new MessageViewController(AppSharedStrings.FailMessageTitle, errorMessage, "MessageDialog"), ViewPresentation.Immediate);
            }, null);
        }

        public void ItemTouched(RectTransform sourceButtonTransform, IBundlePackItem bundlePackItem)
        {
            BundlePacksManager.Instance.BundlePackItemTouchResponder.OnBundlePackItemTouched(sourceButtonTransform, bundlePackItem);
        }

        public void CloseDialog()
        {
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
            }
        }

        public void OnViewHideBegin(GameObject view)
        {
            OnBundlePackDialogHidden();
        }

        public void OnViewDismiss(GameObject view)
        {
            // Once this is null, later price callbacks and CloseDialog calls do nothing.
            _view = null;
            ViewPresentationManager.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
