/*
 * Controls the sell confirmation dialog for one item, loaded by id through SetSellItem, which must
 * be called before the view is configured. Showing is queued through the presentation manager and
 * hides the HUD while the dialog is open; dismissal restores the HUD and removes the queued entry.
 * Confirming raises the static OnConfirmSell event before hiding, so the sale itself is left to
 * that event's subscribers.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    using System;

    public class ConfirmSellViewController : IViewEventSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        ConfirmSellView _view;
        IAppItem _appItem;
        /// <summary>
        /// The static events start with an empty delegate so raising them needs no null check, and
        /// their subscribers are shared by every instance.
        /// </summary>
        public static event Action OnConfirmSell = delegate { };
        public static event Action OnCancelSell = delegate { };

        public static void Present(ConfirmSellViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            // The snapshot pause runs before the dialog loads, and the loaded dialog gets a
            // SnapshotRemovalBehavior component.
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("ConfirmSellDialog", delegate(Dialog dialog)
                {
                    // Hide HUD
                    Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);

                    _view = dialog.GetComponent<ConfirmSellView>();
                    _view.Configure(this);
                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();
                } 
            );
        }

        #region IViewEventSubscriber implementation

        public void OnViewHideBegin(GameObject view)
        {
            // Do nothing
        }
        public void OnViewDismiss(GameObject view)
        {
            // Show HUD
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

            // Unsubscribing goes through the dialog component on the view that ShowView stored.
            _view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        #endregion

        public void SetSellItem(int itemId)
        {
            // Every getter below reads this item, so none of them may be used before SetSellItem.
            _appItem = ItemFactory.LoadById<IAppItem>(itemId);
        }

        public string GetItemPrefabName()
        {
            return _appItem.UIImagePrefabName;           
        }

        public string GetItemImageName()
        {
            return _appItem.CellBoardItem.Thumbnail;
        }

        public string GetName()
        {
            return _appItem.Item.Name;
        }

        public int GetSellAmount()
        {
            return _appItem.CellBoardItem.SellingPrice;
        }

        public bool CanSellItem()
        {
            if(_appItem.IsValid() == false)
            {
                return false;
            }

            return true;
        }

        public void ConfirmSell()
        {
            // An invalid item makes confirm do nothing: no event is raised and the dialog stays
            // open.
            if(CanSellItem() == false)   
            {
                return;
            }

            OnConfirmSell();
            _view.GetComponent<Dialog>().Hide();
        }

        public void CloseDialog()
        {
            // Closing through this method raises OnCancelSell; a confirmed sale hides the dialog
            // without it.
            OnCancelSell();
            _view.GetComponent<Dialog>().Hide();
        }
    }
}
