/*
 * Presents the purchase confirmation dialog and reports when it is dismissed. Present queues
 * ShowView with the view presentation manager. ShowView creates the dialog, configures its view
 * with the stored image, amount and favor flag, adds back-button and snapshot behaviors, and
 * subscribes to its events. On dismissal the queue entry is removed, the dismissal callback runs
 * and the subscription ends.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Shop;
using Belsavel.UI;
using UnityEngine;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.Game
{
    public class CurrencyShopConfirmationViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        string _itemImagePath;
        int _itemAmount;
        bool _isFavor;

        Action _viewDismissedCallback;

        public CurrencyShopConfirmationViewController(string itemImagePath, int itemAmount, bool isFavor, Action viewDismissedCallback)
        {
            _itemImagePath = itemImagePath;
            _itemAmount = itemAmount;
            _isFavor = isFavor;
            _viewDismissedCallback = viewDismissedCallback;
        }
        /// <summary>
        /// Leaves every field at its default value.
        /// </summary>
        public CurrencyShopConfirmationViewController()
        {
        }

        public static void Present(CurrencyShopConfirmationViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("CurrencyShopConfirmationDialog", (dialog) =>
            {
                CurrencyShopConfirmationView view = dialog.GetComponent<CurrencyShopConfirmationView>();
                view.Configure(new CurrencyShopConfirmationViewConfig()
                {
                    itemImagePath = _itemImagePath,
                    itemAmount = _itemAmount,
                    isFavor = _isFavor
                });

                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            // The callback runs before unsubscribing, while the dialog's events are still routed
            // here.
            _viewDismissedCallback();
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}
