/*
 * Drives the tooltip for one stored item. Present queues ShowView and Dismiss with the
 * presentation manager. ShowView reuses or creates the info view, configures it with this
 * controller and subscribes to its events. OnViewDismiss removes the queued entry and
 * unsubscribes. The prefab name and source text come from the collection controller, keyed by the
 * item id.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.Game.Items;

namespace Belsavel.Game {
    public class StorageToolTipViewController :
        IViewEventSubscriber, IViewDismissSubscriber
    {
        StorageToolTipView _view;
        int _itemId;
        StorageCollectionViewController _collectionController;
        public StorageToolTipViewController(StorageCollectionViewController inController, int itemId)
        {
            _collectionController = inController;
            _itemId = itemId;
        }

        public string ItemPrefabName {
            get {
                return _collectionController.GetMoreItemPrefabName(_itemId);
            }
        }

        /// <summary>
        /// An item that fails IsValid falls back to a thumbnail. A valid item uses one only when it
        /// is not a craft item.
        /// </summary>
        public bool ShouldUseThumbnail {
            get {
                IAppItem item = ItemFactory.LoadById<IAppItem> (_itemId);
                if (!item.IsValid()) {
                    return true;             
                }
                return !item.IsCraft;
            }
        }

        public string ItemSourceText {
            get {
                return _collectionController.GetMoreItemText(_itemId);
            }
        }



        public static void Present(StorageToolTipViewController controller,  ViewPresentation type)
        {
            // ShowView is passed as a delegate here, and OnViewDismiss later removes the queued
            // entry by that same method.
            var action = new ReplaceOnPresentViewAction<StorageToolTipViewController>(
                    controller.ShowView,
                    controller.Dismiss
                    );

            ViewPresentationManager.Instance.Push(action, type);
        }

        void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("StorageItemInfoView", reusableView =>
            {
                _view = reusableView.GetComponent<StorageToolTipView>();

                _view.Configure(this);

                reusableView.SubscribeToViewEvents(this);

                reusableView.Show();
            });
        }
        
        
        public void Dismiss()
        {
            // _view is set only inside the ReuseOrCreate callback, so a Dismiss before that
            // callback runs does nothing.
            if (_view != null)
            {
                _view.GetComponent<ReusableView> ().Hide();
            }
        }

        public void OnViewDismiss (GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);
            view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
        }
    }
}
