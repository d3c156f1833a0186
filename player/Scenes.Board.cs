using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The views of the items on the board (no art): permits, the edit bar of a placed item and its store and sell
    /// dialogs, the HUD's storage, permit and road buttons.
    /// </summary>
    public static partial class Scenes
    {
        static partial void PoolBoard(Transform pooled)
        {
            // The HUD's shop button panel: its storage and permit buttons, and the button that enters the road edit mode.
            HUDShopButtonView hudShop = pooled.GetComponentInChildren<HUDShopButtonView>(true);
            hudShop.transform.Find("_storageButton").gameObject.AddComponent<Button>().onClick.AddPersistentListener(hudShop.OnStorageButtonPressed);
            hudShop.transform.Find("_permitButton").gameObject.AddComponent<Button>().onClick.AddPersistentListener(hudShop.OnPermitButtonPressed);
            Wire(hudShop, "RoadEditModeButton", hudShop.OnRoadEditModeButtonPressed);

            foreach (GameObject view in new[] { PermitSpendConfirmDialog(), PermitNeededDialog(), ItemEditView(), ConfirmStoreDialog(),
                                                ConfirmSellDialog(), FloatingText() })
            {
                view.transform.SetParent(pooled, false);
            }
        }

        /// <summary>
        /// A view of the given wrapper and view component, its fields on bare children.
        /// </summary>
        static T View<T>(string name, Type wrapper, params string[] fields) where T : Component
        {
            var root = new GameObject(name, typeof(RectTransform));
            root.AddComponent(wrapper);
            var view = root.AddComponent<T>();
            SetChildFields(view, fields);
            return view;
        }

        /// <summary>
        /// The view's button of that name (a new child unless a field made it) calls the handler.
        /// </summary>
        static void Wire(Component view, string button, UnityAction handler)
        {
            Transform child = view.transform.Find(button);
            if (child == null)
            {
                child = new GameObject(button, typeof(RectTransform)).transform;
                child.SetParent(view.transform, false);
            }
            (child.GetComponent<Button>() ?? child.gameObject.AddComponent<Button>()).onClick.AddPersistentListener(handler);
        }

        /// <summary>
        /// Asks before a business is bought with an all-purpose permit.
        /// </summary>
        static GameObject PermitSpendConfirmDialog()
        {
            var view = View<PermitSpendConfirmView>("PermitSpendConfirmDialog", typeof(Dialog), "_bodyLabel");
            Wire(view, "ConfirmButton", view.OnConfirmButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// Tells that a business needs a permit the player lacks; its button goes to the orders that earn one.
        /// </summary>
        static GameObject PermitNeededDialog()
        {
            var view = View<PermitNeededView>("PermitNeededDialog", typeof(Dialog), "_permitImage", "_headerLabel", "_bodyLabel");
            Wire(view, "FillOrderButton", view.OnFillOrderButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The bar over a placed item in its edit mode: rotate, store, sell, info, cancel and confirm.
        /// </summary>
        static GameObject ItemEditView()
        {
            var view = View<ItemEditView>("ItemEditView", typeof(ReusableView), "_storeButton", "_rotateButton", "_sellButton",
                "_infoButton", "_confirmButton");
            Wire(view, "_storeButton", view.StoreTapped);
            Wire(view, "_rotateButton", view.RotateTapped);
            Wire(view, "_sellButton", view.SellTapped);
            Wire(view, "_infoButton", view.InfoTapped);
            Wire(view, "_confirmButton", view.ConfirmTapped);
            Wire(view, "CancelButton", view.CancelTapped);
            return view.gameObject;
        }

        static GameObject ConfirmStoreDialog()
        {
            var view = View<ConfirmStoreView>("ConfirmStoreDialog", typeof(Dialog), "_iconImage", "_amountText", "_infoText", "_headerText");
            Wire(view, "ConfirmButton", view.OnConfirmPressed);
            Wire(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        static GameObject ConfirmSellDialog()
        {
            var view = View<ConfirmSellView>("ConfirmSellDialog", typeof(Dialog), "_itemImage", "_nameText", "_sellAmountText");
            Wire(view, "ConfirmButton", view.OnConfirmPressed);
            Wire(view, "CloseButton", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// The floating text of a stored item or a refusal: its label, image and the tween it rises by.
        /// </summary>
        static GameObject FloatingText()
        {
            return View<FloatingTextView>("FloatingText", typeof(ReusableView), "_floatingText", "_floatingCurrencyImage", "_tweenController").gameObject;
        }
    }
}
