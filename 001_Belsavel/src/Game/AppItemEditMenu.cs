/*
 * Shows the edit-mode contextual menu for an editable item while the editable-item edit mode is
 * active. On entering the mode it picks a controller from the item's state: an edit view if the
 * item is placed in the world, an unstore view if it came from a container, and otherwise a move
 * view. It also opens the shop if that is not already showing. Drags hide the menu and restore it
 * afterwards. Leaving the mode hides the menu, then dismisses it once the controller reports it is
 * showing.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.GameModes;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using System.Collections;
using Belsavel.Core.ChangeEvents;
using Belsavel.Rewards.FlyingObject;
using System.Collections.Generic;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class AppItemEditMenu : MonoBehaviour, IGameModeListener, IGameModeListener<EditableItemEditMode>
    {
        /// <summary>
        /// The single controller presented for this item; null when no menu is presented.
        /// </summary>
        ICellEditContextualViewController _controller;
        IEditableItem _item;

        #region Standard Unity hooks
        public bool IsControllerShown
        {
            get { return _controller != null && _controller.IsShowing();}
        }

        void Awake()
        {
            // The editable item is taken from the same GameObject; PresentContextualMenu relies on
            // it being present.
            _item = gameObject.GetComponent<IEditableItem>();
        }

        void OnDestroy()
        {
            DismissContextualMenu();
        }
        #endregion

        #region IGameModeListener implementation

        public void WillEnterGameMode()
        {
            // This menu is triggered on DidEnterGameMode because the cell behaviors
            // may set themselves differently in response to OnGameModeEntered.
        }

        public void DidEnterGameMode()
        {
            PresentContextualMenu();
        }

        /// <summary>
        /// Only a move controller is dropped on re-entry; edit and unstore controllers stay
        /// presented.
        /// </summary>
        public void WillReenterGameMode()
        {
            if (_controller is ItemMoveViewController)
            {
                _controller.Dismiss();
                _controller = null;
            }
        }

        public void DidReenterGameMode()
        {
        }

        public void WillLeaveGameMode()
        {
        }

        /// <summary>
        /// Hides at once, but defers the dismiss to a coroutine so it happens only after the
        /// controller reports it is showing.
        /// </summary>
        public void DidLeaveGameMode()
        {
            HideContextualMenu();
            StartCoroutine(AsyncDismissContextualMenu());
        }

        #endregion

        #region IGameModeListener implementation

        public bool IsSubscribed { get; set; }

        #endregion

        #region IGameModeListener implementation

        public void OnDragStarted(DraggableObject draggableObject)
        {
            HideContextualMenu();
        }

        public void OnDragEnded(DraggableObject draggableObject)
        {
            ShowContextualMenu();
        }

        #endregion

        void PresentContextualMenu()
        {
            // WARNING: The drag must be able to reenable the menu after HideContextualMenu
            // gets called by OnDragStarted.

            if (_item.IsPlacedInWorld()) // item is placed in the game world, has state and needs upgrade/sell
            {
                _controller = new ItemEditViewController( _item );
            }
            else if (_item is AppCell && (_item as AppCell).FromContainer)
            {
                _controller = new ItemUnstoreViewController( _item );
            }
            else // item is not placed, so it has no state to worry about, only needs to be moved
            {
                _controller = new ItemMoveViewController( _item );
            }

            _controller.Present();

            if (!ShopViewController.Instance.IsShowing)
            {
                ShopViewController.Instance.Setup(-1, -1, -1, false, true, 0);
                ShopViewController.Instance.Present(ViewPresentation.Immediate);
            }
        }

        /// <summary>
        /// Polls at the end of each frame until the controller reports showing, then dismisses it.
        /// Nothing happens if no controller exists.
        /// </summary>
        IEnumerator AsyncDismissContextualMenu()
        {
            if (_controller != null)
            {
                while (!_controller.IsShowing())
                {
                    yield return new WaitForEndOfFrame();
                }

                DismissContextualMenu();
            }
        }

        void DismissContextualMenu()
        {
            if (_controller != null)
            {
                _controller.Dismiss();
                _controller = null;
            }
        }

        void HideContextualMenu()
        {
            if (_controller != null)
            {
                _controller.SetActive(false);
            }
        }

        /// <summary>
        /// Re-shows the menu hidden by OnDragStarted without recreating the controller.
        /// </summary>
        void ShowContextualMenu()
        {
            if (_controller != null)
            {
                _controller.SetActive(true);
            }
        }
    }
}
