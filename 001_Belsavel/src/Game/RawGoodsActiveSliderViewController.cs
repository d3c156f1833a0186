/*
 * Drives the active-slider panel for one raw-goods producer entity. It asks the view-presentation
 * system to show the panel and fills a reusable view from the entity's model and craft data. It
 * also answers the view's requests for progress and speed-up cost. Present must run before
 * ShowView or HideView, since both use the stored PresentViewRequest. Configure switches the
 * entity and refreshes only while a view is held, and HideView drops that view. A speed-up press
 * either opens a gem upsell or fertilizes queue slot 0 and then dismisses the panel.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;
using Belsavel.Currency;
using Belsavel.Audio;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    public class RawGoodsActiveSliderViewController : IContextualCellViewController, IConfigurable<MonoBehaviour>, IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView                _reusableView;
        private RawGoodsActiveSliderView    _view;
        private RawGoodsProducerEntityBehaviour _entityBehaviour;
        private PresentViewRequest          _presentViewRequest;

        public void Configure(MonoBehaviour data)
        {
            // The as cast leaves the entity null for any MonoBehaviour that is not a
            // RawGoodsProducerEntityBehaviour.
            _entityBehaviour = data as RawGoodsProducerEntityBehaviour;

            // A view exists only between ShowView's load callback and HideView, so at other times
            // there is nothing to refresh.
            if (_reusableView != null)
            {
                Refresh();
            }
        }

        public void Present()
        {
            // The view system runs ShowView when this request becomes active and HideView when it
            // is replaced.
            ReplaceOnPresentViewAction<RawGoodsActiveSliderViewController> replaceAction = new ReplaceOnPresentViewAction<RawGoodsActiveSliderViewController>(ShowView, HideView);

            _presentViewRequest = new PresentViewRequest(replaceAction, ViewPresentation.Immediate);
            _presentViewRequest.Push();
        }

        public void Dismiss()
        {
            HideView();

            if (_entityBehaviour != null)
            {
                // Only this producer's own selection is cleared; any other selected object is left
                // alone.
                if (SelectionManager.Instance.IsSelected(_entityBehaviour.gameObject))
                {
                    SelectionManager.Instance.Deselect();
                }
            }
        }

        private void ShowView()
        {
            // Setup, event subscription and Show all happen inside this callback, after the named
            // view has been reused or created.
            _presentViewRequest.ViewLoadRequest = ViewManagerExtensions.ReuseOrCreate<ReusableView>(ViewManagerRegistry.MainViewManager, "RawGoodsActiveSlider", (reusableView) =>
            {
                _reusableView = reusableView;
                _view = _reusableView.GetComponent<RawGoodsActiveSliderView>();

                Refresh();

                _reusableView.SubscribeToViewEvents(this);
                _reusableView.Show();
            });
        }

        private void HideView()
        {
            _presentViewRequest.Cancel();

            if (_reusableView != null)
            {
                _reusableView.Hide();
                // Clearing the reference keeps Configure from refreshing a hidden view.
                _reusableView = null;
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            _presentViewRequest.Remove();
            _view.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        private void Refresh()
        {
            // Passing this as Controller lets the view pull progress and cost on each countdown
            // tick.
            _view.Configure(new RawGoodsActiveSliderViewConfig { Name = _entityBehaviour.Model.Name, TimeLeft = GetTimeLeft(), ImageUrl = GetThumbnail(), Quantity = GetQuantity(), Controller = this });
        }

        private string GetThumbnail()
        {
            AppCraftMessage craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_entityBehaviour.Model.QueuedCraftId);
            // With no matching craft the URL is empty, just as GetQuantity returns 0.
            return craft == null ? string.Empty : craft.thumbnail;
        }

        private long GetTimeLeft()
        {
            return _entityBehaviour.Model.TimeRemaining;
        }

        private int GetQuantity()
        {
            AppCraftMessage craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_entityBehaviour.Model.QueuedCraftId);
            return craft == null ? 0 : craft.ProductItemQuantity;
        }

        public float GetProgress()
        {
            // Returns the fraction already done, e.g. 30 of 120 seconds remaining gives 1 - 0.25 =
            // 0.75.
            return (1.0f - (float)_entityBehaviour.Model.TimeRemaining / _entityBehaviour.Model.TotalTime);
        }

        public int GetFertilizeCost()
        {
            AppCraftMessage craft = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_entityBehaviour.Model.QueuedCraftId);

            if (craft == null)
            {
                return 0;
            }

            // Reads the time left on slot 0, the slot whose craft QueuedCraftId names.
            long timeLeft = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().TimeRemainingUntilSlotFinishes(_entityBehaviour.Model.CraftQueueId, 0, TimeUtils.Now);

            // The remaining time is cast to int and prorated against the craft's maturity and base
            // fertilize cost, with a count of 1.
            int cost = CurrencyConverterFactory.GetFactory().ProratedFertilizeCost(craft.GetMaturity(), craft.BaseCraft.fertilizeCost, (int)timeLeft, 1);

            return cost;
        }

        public void HandleSpeedUpPressed()
        {
            // Affordability is checked in gems against the current prorated cost.
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(GetFertilizeCost(), Currency.CurrencyType.GEMS))
            {
                // Hands the upsell an action that navigates back to this producer's cell and
                // entity.
                GameActionGoToEntity<RawGoodsProducerEntityBehaviour> gameAction = new GameActionGoToEntity<RawGoodsProducerEntityBehaviour>(_entityBehaviour.CellId, _entityBehaviour.EntityId);
                AppUpsellManager.Instance.DisplayGemUpsell(GetFertilizeCost(), _entityBehaviour.Model.QueuedCraftId, gameAction.Execute); //This could also be any entity instead of trainstations
            }
            else
            {
                // Slot 0 is fertilized, and the sound and dismissal follow only when the manager
                // reports success.
                if (GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().FertilizeGlobalCraft(_entityBehaviour.CraftQueueId, 0))
                {
                    AudioController.Instance.PlaySFXForAction("craftBaseGoodCollect");
                    Dismiss();
                }
            }
        }
    }
}
