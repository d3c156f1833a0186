using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The currency part's views: the common message dialog and banner and the dialog offering currency when the
    /// player is short of it (which every part's jobs open), the currency shop, the notices, the social and
    /// settings dialogs. Dialogs are destroyed when hidden, so the pool holds one for each time a run opens them.
    /// </summary>
    public static partial class Scenes
    {
        // A dialog opened again and again (a message, a refusal): as many as a session opens of it.
        const int kRepeatedDialogs = 5;

        static partial void PoolCurrency(Transform pooled)
        {
            PoolCurrencyViews(pooled, kRepeatedDialogs, MessageDialog);
            PoolCurrencyViews(pooled, 1, MessageSlider);
            PoolCurrencyViews(pooled, kRepeatedDialogs, NotEnoughCurrencyDialog);
            // The packs the short-of-currency dialog offers: two of each.
            PoolCurrencyViews(pooled, 2, () => CurrencyShopCell("CurrencyShopGemCell"));
            PoolCurrencyViews(pooled, 2, () => CurrencyShopCell("CurrencyShopCoinCell"));
            PoolCurrencyViews(pooled, kRepeatedDialogs, ProcessingViewDialog);
        }

        static void PoolCurrencyViews(Transform pooled, int copies, System.Func<GameObject> view)
        {
            for (int i = 0; i < copies; i++)
            {
                view().transform.SetParent(pooled, false);
            }
        }

        /// <summary>
        /// A button child of the view that calls each of the handlers when pressed, as its persistent listeners.
        /// </summary>
        static Button CurrencyButton(Component view, string name, params UnityAction[] handlers)
        {
            Transform child = view.transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(view.transform, false);
            }
            Button button = child.GetComponent<Button>() ?? child.gameObject.AddComponent<Button>();
            foreach (UnityAction handler in handlers)
            {
                button.onClick.AddPersistentListener(handler);
            }
            return button;
        }

        /// <summary>
        /// The message dialog: header, message and button labels (no art); the positive and negative buttons
        /// confirm and close it, the close button closes it.
        /// </summary>
        static GameObject MessageDialog()
        {
            var root = new GameObject("MessageDialog", typeof(RectTransform));
            var dialog = root.AddComponent<Dialog>();
            var view = root.AddComponent<MessageView>();
            SetChildFields(view, "_headerText", "_messageText", "_positiveButtonText", "_negativeButtonText", "_closeButton",
                "_positiveButton", "_negativeButton");
            CurrencyButton(view, "_positiveButton", view.ConfirmPositiveButtonPressed, dialog.Hide);
            CurrencyButton(view, "_negativeButton", view.ConfirmNegativeButtonPressed, dialog.Hide);
            CurrencyButton(view, "_closeButton", dialog.Hide);
            return root;
        }

        /// <summary>
        /// The message banner: its label and image (no art), closed by its button or after a few seconds.
        /// </summary>
        static GameObject MessageSlider()
        {
            var root = new GameObject("MessageSlider", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            var view = root.AddComponent<MessageSliderView>();
            SetChildFields(view, "_messageLabel", "_imageView");
            SetField(view, "_dismissDelay", 3f);
            CurrencyButton(view, "CloseButton", view.OnCloseClicked);
            return root;
        }

        /// <summary>
        /// Short of coins or gems: the header and what is needed (no art), the container the offered packs go in,
        /// and the close button.
        /// </summary>
        static GameObject NotEnoughCurrencyDialog()
        {
            var root = new GameObject("NotEnoughCurrencyDialog", typeof(RectTransform));
            root.AddComponent<Dialog>();
            var view = root.AddComponent<NotEnoughCurrencyView>();
            SetChildFields(view, "_headerLabel", "_requiredActionLabel", "_partsContainer");
            CurrencyButton(view, "CloseButton", view.OnClosePressed);
            return root;
        }

        /// <summary>
        /// A pack of gems or coins offered in the shop or when short: its name, amount, bonus and price (no art), and
        /// its buy button.
        /// </summary>
        static GameObject CurrencyShopCell(string name)
        {
            var cell = new GameObject(name, typeof(RectTransform));
            var view = cell.AddComponent<CurrencyShopItemView>();
            SetChildFields(view, "_bonusView", "_itemImage", "_nameText", "_amountText", "_bonusAmountText", "_costText");
            CurrencyButton(view, "BuyButton", view.OnBuyButtonPressed);
            return cell;
        }

        /// <summary>
        /// The dialog over a purchase under way; it has nothing to press.
        /// </summary>
        static GameObject ProcessingViewDialog()
        {
            var root = new GameObject("ProcessingViewDialog", typeof(RectTransform));
            root.AddComponent<Dialog>();
            return root;
        }
    }
}
