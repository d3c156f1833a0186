/*
 * Drives the dialog shown when the user can't afford a currency cost, offering a way to get the
 * missing currency. The constructor picks the missing currency, and Present queues ShowView with
 * the view presentation manager. ShowView creates the dialog, hides the HUD, configures the view
 * and subscribes to its events. When the dialog is dismissed, OnViewDismiss undoes the HUD state
 * and the queue entry. Pressing the action button hides the dialog and runs the
 * go-to-currency-source action for the missing currency.
 */
using Belsavel.UI;
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class CurrencyNeededViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        const string kDialogPrefab = "CurrencyNeededDialog";

        CurrencyNeededView _currencyNeededView; 

        int _missingCurrencyId;
        IAppItem _appItem; // The item that the cost was for

        public CurrencyNeededViewController(ICurrencyCost cost, IAppItem item = null)
        {
            // The first currency in cost that the user can't afford is kept; if every one is
            // affordable, _missingCurrencyId stays 0.
            foreach (ICurrencyAmount currencyAmount in cost.CurrencyAmounts)
            {
                if (!CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(cost, currencyAmount.CurrencyId))
                {
                    _missingCurrencyId = currencyAmount.CurrencyId;
                    break;
                }
            }
            _appItem = item;
        }

        public static void Present(CurrencyNeededViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>(kDialogPrefab, (dialog) =>
            {
                // Pushing the Hidden HUD state here is paired with its removal in OnViewDismiss.
                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);

                _currencyNeededView = dialog.GetComponent<CurrencyNeededView>();
                _currencyNeededView.Configure(GetConfig());

                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        void Dismiss()
        {
            // Clearing _currencyNeededView makes a second Dismiss call do nothing.
            if(_currencyNeededView != null)
            {
                _currencyNeededView.GetComponent<Dialog>().Hide();
                _currencyNeededView = null;
            }
        }
        
        public void OnViewDismiss(GameObject view)
        {
            // Undoes ShowView's HUD push, drops ShowView from the presentation queue and stops
            // receiving this dialog's events.
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }

        public void GoToCurrencySource()
        {
            // User clicked the action button to go to the method for getting currency
            // Dismiss the view and action the proper event
            Dismiss();

            // Go to the method for needed currency
            GameActionGoToCurrencySource actionGoToCurrencySource = new GameActionGoToCurrencySource(_missingCurrencyId);
            actionGoToCurrencySource.Execute();
        }

        CurrencyNeededViewConfig GetConfig() 
        {
            CurrencyNeededViewConfig config = new CurrencyNeededViewConfig();
            config.controller = this;
            // amount is the user's current balance of the missing currency, not the shortfall.
            config.amount = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency(_missingCurrencyId).Amount;
            config.currencyImagePath = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(_missingCurrencyId).Thumbnail;

            // Only the currency matching TimedOrderSetRewardCurrencyId gets header, body and
            // action text here; for any other currency those fields stay null.
            if(_missingCurrencyId == GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetRewardCurrencyId)
            {
                config.headerText = string.Format(GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("CURRENCY:FAIL_MESSAGE_TITLE_NOT_ENOUGH_TICKETS"));
                config.bodyText = string.Format(GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("CURRENCY:FAIL_MESSAGE_BODY_NOT_ENOUGH_TICKETS"));
                config.actionText = string.Format(GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance.StringForKey("CURRENCY:FAIL_MESSAGE_ACTION_NOT_ENOUGH_TICKETS"));
            }

            // A preview image is set only when an item was given to the constructor.
            if (_appItem != null)
            {
                config.itemPreviewImagePath = _appItem.UIImagePrefabName;
            }

            return config;
        }
    }
}
