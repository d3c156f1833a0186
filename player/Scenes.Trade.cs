using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Game.WorldEvent;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// Trade and the world event: the side shop's animator states; the trading dialog with its sale slots and the
    /// trading post's offers, the picker of the goods to sell (its cells are the storage's), the tooltip a listing is
    /// withdrawn from, the locked side shop's dialog; the world event's HUD button, its dialog with a cell for each prize threshold, its info and reward dialogs (no art).
    /// </summary>
    public static partial class Scenes
    {
        // Loaded by this name by the side shop's cell behaviour.
        const string kTradingStateMachine = "TradingStateMachine";
        // Loaded by this name by the citizen manager; its bubble by the name the content gives the citizen's state.
        const string kRegularCitizenWrapper = "RegularCitizenWrapperPrefab";
        const string kCitizenCTAState = "RegularCitizenShowingCTA";
        const string kCitizenBubble = "CTARegularCitizen";
        // Loaded by this name by the transient citizens' factory (a loot drop's citizen); its bubble likewise.
        const string kTransientCitizenWrapper = "TransientCitizenWrapperPrefab";
        const string kTransientCitizenCTAState = "TransientCitizenShowingCTA";
        const string kTransientCitizenBubble = "CTATransientCitizen";

        static partial void RegisterTrade()
        {
            RegisterTradeViews();
            // The side shop's animator controller: locked below its city hall level, ready to collect while a listing
            // is sold, else idle; a tap opens the trading dialog (locked: the locked dialog).
            EngineResources.Register(kTradingStateMachine, () =>
            {
                var trading = new RuntimeAnimatorController();
                trading.AddParameter("Locked", AnimatorControllerParameterType.Bool);
                trading.AddParameter("ReadyToCollect", AnimatorControllerParameterType.Bool);
                trading.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<TradingIdleStateMachineBehaviour>());
                trading.AddPath("Base Layer.Locked", ScriptableObject.CreateInstance<TradingLockedStateMachineBehaviour>());
                trading.AddPath("Base Layer.ReadyToCollect", ScriptableObject.CreateInstance<TradingReadyToCollectStateMachineBehaviour>());
                trading.AddTransition("Base Layer.Idle", "Base Layer.Locked", "Locked");
                trading.AddTransition("Base Layer.Locked", "Base Layer.Idle", "Locked", 0f);
                trading.AddTransition("Base Layer.Idle", "Base Layer.ReadyToCollect", "ReadyToCollect");
                trading.AddTransition("Base Layer.ReadyToCollect", "Base Layer.Idle", "ReadyToCollect", 0f);
                return trading;
            });
        }

        static void RegisterTradeViews()
        {
            Prefab("TradingDialog", TradingDialog);
            Prefab("SellItemSelectionDialog", SellItemSelectionDialog);
            Prefab("TradingSaleItemTooltip", TradingSaleItemTooltip);
            Prefab("TradingLockedDialog", TradingLockedDialog);
            Prefab("EventHUDButton", EventHUDButton);
            Prefab("EventDialog", EventDialog);
            Prefab("EventInfoDialog", EventInfoDialog);
            Prefab("EventRewardDialog", EventRewardDialog);
            Prefab("SellProductCell", SellProductCell);
            Prefab("BuyProductCell", BuyProductCell);
            Prefab("EventProgressRewardCell", EventProgressRewardCell);
            // The bubbles citizens show, and what one says once its bubble is tapped; the citizens that walk the roads
            // and those a loot drop brings, which their manager's loader takes from its pool, else loads.
            Prefab(kCitizenBubble, () => Bubble(kCitizenBubble));
            Prefab(kTransientCitizenBubble, () => Bubble(kTransientCitizenBubble));
            Prefab("CitizenText", CitizenText);
            Prefab(kRegularCitizenWrapper, RegularCitizenWrapper);
            Prefab(kTransientCitizenWrapper, TransientCitizenWrapper);
        }

        static partial void AddTrade()
        {
            // The pool the citizens' loader keeps them in.
            new GameObject("NonDisablingObjectPool").AddComponent<NonDisablingObjectPool>();
        }

        /// <summary>
        /// A citizen (its art is loaded by the name the content gives): walking the roads, showing the bubble the
        /// content names for its state when the citizen manager asks, speaking once it is tapped. It wakes when the
        /// citizen manager lets it out.
        /// </summary>
        static GameObject RegularCitizenWrapper()
        {
            var wrapper = new GameObject(kRegularCitizenWrapper);
            wrapper.SetActive(false);
            wrapper.layer = LayerMask.NameToLayer("Traffic");
            wrapper.AddComponent<Animator>().runtimeAnimatorController = CitizenStateMachine(kCitizenCTAState);
            wrapper.AddComponent<CitizenMovementHandler>();
            wrapper.AddComponent<PathfindingAgent>();
            wrapper.AddComponent<RegularCitizenBehaviour>().scale = 1f;
            return wrapper;
        }

        /// <summary>
        /// A citizen a loot drop brings (its art is loaded by the name the content gives): standing by the cell that
        /// dropped the loot, showing its bubble until the content's time is up or it is tapped, then speaking and
        /// leaving. Its factory takes it from the pool as it is, so it is awake there.
        /// </summary>
        static GameObject TransientCitizenWrapper()
        {
            var wrapper = new GameObject(kTransientCitizenWrapper);
            wrapper.layer = LayerMask.NameToLayer("Traffic");
            wrapper.AddComponent<Animator>().runtimeAnimatorController = CitizenStateMachine(kTransientCitizenCTAState);
            wrapper.AddComponent<TransientCitizenMovementHandler>();
            wrapper.AddComponent<TransientCitizenBehaviour>().scale = 1f;
            return wrapper;
        }

        /// <summary>
        /// A citizen's animator controller: walking, showing the bubble of the state named, speaking, each while its
        /// flag is set.
        /// </summary>
        static RuntimeAnimatorController CitizenStateMachine(string ctaState)
        {
            var citizen = new RuntimeAnimatorController();
            var showingCTA = ScriptableObject.CreateInstance<CitizenShowingCTAStateMachineBehaviour>();
            SetField(showingCTA, "_ctaStateName", ctaState);
            var states = new[]
            {
                new { Name = "isWalking", Behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance<CitizenWalkingStateMachineBehaviour>() },
                new { Name = "isShowingCTA", Behaviour = (StateMachineBehaviour)showingCTA },
                new { Name = "isSpeaking", Behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance<CitizenSpeakingStateMachineBehaviour>() },
            };
            foreach (var state in states)
            {
                citizen.AddParameter(state.Name, AnimatorControllerParameterType.Bool);
                citizen.AddPath("Base Layer." + state.Name, state.Behaviour);
            }
            foreach (var from in states)
            {
                foreach (var to in states.Where(to => to != from))
                {
                    citizen.AddTransition("Base Layer." + from.Name, "Base Layer." + to.Name, to.Name);
                }
            }
            return citizen;
        }

        /// <summary>
        /// What a citizen says: its text following the citizen (no art); a tap on it ends the speech.
        /// </summary>
        static GameObject CitizenText()
        {
            SpeechBubbleView view = ViewRoot<SpeechBubbleView>("CitizenText", typeof(ReusableView), typeof(Button));
            SetAllChildFields(view);
            view.GetComponent<Button>().onClick.AddPersistentListener(view.OnTap);
            return view.gameObject;
        }

        /// <summary>
        /// The trading dialog: its tabs, the refresh of the trading post and the close button; the sale slots and
        /// the post's offers are collection views laid out on a grid.
        /// </summary>
        static GameObject TradingDialog()
        {
            TradingView view = ViewRoot<TradingView>("TradingDialog", typeof(Dialog));
            SetAllChildFields(view, "_sellCollectionView", "_buyCollectionView");
            SetField(view, "_sellCollectionView", TradeCollectionView<TradingSellCollectionView>(view, "_sellCollectionView"));
            SetField(view, "_buyCollectionView", TradeCollectionView<TradingBuyCollectionView>(view, "_buyCollectionView"));
            Button(view, "OnSellTabPressed", view.OnSellTabPressed);
            Button(view, "OnBuyTabPressed", view.OnBuyTabPressed);
            Button(view, "OnRefreshPressed", view.OnRefreshPressed);
            Button(view, "OnClosePressed", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// A sale slot: its containers for each mode and labels (no art); the cell is the button that acts on the
        /// slot.
        /// </summary>
        static GameObject SellProductCell()
        {
            TradingSellCellView cell = ViewRoot<TradingSellCellView>("SellProductCell");
            SetAllChildFields(cell);
            cell.gameObject.AddComponent<Button>().onClick.AddPersistentListener(cell.OnCellSelected);
            return cell.gameObject;
        }

        /// <summary>
        /// An offer of the trading post: its labels and badges (the world event badge's image in it, no art), the
        /// badges in their container, hidden until an offer on sale shows its item's; the cell is the button buying it.
        /// </summary>
        static GameObject BuyProductCell()
        {
            TradingBuyCellView cell = ViewRoot<TradingBuyCellView>("BuyProductCell", typeof(Button));
            SetAllChildFields(cell);
            Under(cell, "_worldEventBadge", "_worldEventBadgeImage");
            Under(cell, "_badgeContainer", "_orderBadge", "_timedOrderBadge", "_questBadge", "_worldEventBadge");
            cell.transform.Find("_badgeContainer").gameObject.SetActive(false);
            cell.GetComponent<Button>().onClick.AddPersistentListener(cell.OnCellSelected);
            return cell.gameObject;
        }

        /// <summary>
        /// The picker of the goods to sell: the goods in storage as a collection view, the price and quantity
        /// steppers, the advert toggles and the confirm button, all in the panel shown once goods are picked (the paid
        /// advert's price and timer in its container).
        /// </summary>
        static GameObject SellItemSelectionDialog()
        {
            TradingItemSelectionView view = ViewRoot<TradingItemSelectionView>("SellItemSelectionDialog", typeof(ReusableDialog));
            SetAllChildFields(view, "_collectionView", "_priceSelectionView");
            SetField(view, "_collectionView", TradeCollectionView<TradingItemSelectionCollectionView>(view, "_collectionView"));
            var price = new GameObject("_priceSelectionView", typeof(RectTransform)).AddComponent<TradingItemPriceSelectionView>();
            price.transform.SetParent(view.transform, false);
            SetField(view, "_priceSelectionView", price);
            SetAllChildFields(price);
            foreach (string stepper in new[] { "_priceStepper", "_quantityStepper" })
            {
                ValueStepper valueStepper = price.transform.Find(stepper).GetComponent<ValueStepper>();
                SetAllChildFields(valueStepper);
                valueStepper.OnValueChanged = new ValueStepper.OnValueChangedEvent();
                valueStepper.OnValueChanged.AddPersistentListener(price.OnStepperValueChanged);
            }
            price.transform.Find("_freePromotionToggle").GetComponent<Toggle>().onValueChanged.AddPersistentListener(price.OnPromotionToggleValueChanged);
            Button(price, "OnConfirmPressed", price.OnConfirmPressed);
            Under(price, "_paidPromotionContainer", "_promotionPriceLabel", "_promotionTimer");
            Under(price, "_selectedContainer", "_itemImage", "_itemName", "_priceLabel", "_priceStepper", "_quantityStepper",
                "_freePromotionToggle", "_paidPromotionToggle", "_freePromotionContainer", "_paidPromotionContainer",
                "_freePromotionButtonContainer", "_paidPromotionButtonContainer", "_promotionBadge", "OnConfirmPressed");
            Button(view, "OnClosePressed", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// The tooltip over a listing on sale, with its withdraw button.
        /// </summary>
        static GameObject TradingSaleItemTooltip()
        {
            TradingSaleItemTooltipView view = ViewRoot<TradingSaleItemTooltipView>("TradingSaleItemTooltip", typeof(Tooltip));
            Button(view, "OnWithdrawPressed", view.OnWithdrawPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The side shop while it is locked: the item's locked view (no art).
        /// </summary>
        static GameObject TradingLockedDialog()
        {
            return LockedItemView("TradingLockedDialog", typeof(ReusableDialog), typeof(ViewShowHideHelper)).gameObject;
        }

        /// <summary>
        /// An item's locked view in a dialog of the wrappers given: its name, lock reason and picture (no art).
        /// </summary>
        static ItemLockedView LockedItemView(string name, params Type[] wrappers)
        {
            ItemLockedView view = ViewRoot<ItemLockedView>(name, wrappers);
            SetAllChildFields(view);
            Picture(view.transform.Find("_lockedItemImage").GetComponent<UI3DImage>());
            return view;
        }

        /// <summary>
        /// The world event's HUD button: its progress toward the next threshold and that threshold's prize (no art);
        /// pressing it opens the event's dialog.
        /// </summary>
        static GameObject EventHUDButton()
        {
            WorldEventHUDView view = ViewRoot<WorldEventHUDView>("EventHUDButton");
            SetAllChildFields(view);
            Picture(view.transform.Find("_rewardImage").GetComponent<UI3DImage>());
            view.gameObject.AddComponent<Button>().onClick.AddPersistentListener(view.OnButtonPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The world event's dialog: its header, the progress slider, the prize thresholds' container, the extra
        /// event items and the grand prize with their buy buttons (no art); the extra items' texts and button, the
        /// grand prize's price and button and its quantity in the containers shown for them.
        /// </summary>
        static GameObject EventDialog()
        {
            WorldEventView view = ViewRoot<WorldEventView>("EventDialog", typeof(ReusableDialog));
            SetAllChildFields(view);
            Picture(view.transform.Find("_grandPrizeImage").GetComponent<UI3DImage>());
            Button(view, "OnClosePressed", view.OnClosePressed);
            Button(view, "OnBuyResourcePressed", view.OnBuyResourcePressed);
            Button(view, "OnBuyGrandPrizePressed", view.OnBuyGrandPrizePressed);
            Button(view, "OnInfoButtonPressed", view.OnInfoButtonPressed);
            Button(view, "OnGrandPrizeInfoPressed", view.OnGrandPrizeInfoPressed);
            Under(view, "_extraResourceBuyContainer", "_extraResourceImage", "_extraResourceCurrentLabel",
                "_extraResourceDescriptionLabel", "_extraResourceFavorCostLabel", "OnBuyResourcePressed");
            Under(view, "_grandPrizeBuyButtonContainer", "_grandPrizeBuyPriceLabel", "OnBuyGrandPrizePressed");
            Under(view, "_grandPrizeQuantityContainer", "_grandPrizeQuantityLabel");
            return view.gameObject;
        }

        /// <summary>
        /// A prize threshold of the world event's dialog: its prize, threshold and gem price (no art), the buy and
        /// info buttons; the quantity, the price and the buy button in the containers shown for them.
        /// </summary>
        static GameObject EventProgressRewardCell()
        {
            WorldEventItemView cell = ViewRoot<WorldEventItemView>("EventProgressRewardCell");
            SetAllChildFields(cell);
            Picture(cell.transform.Find("_rewardImage").GetComponent<UI3DImage>());
            Button(cell, "OnBuyButtonPressed", cell.OnBuyButtonPressed);
            Button(cell, "OnInfoButtonPressed", cell.OnInfoButtonPressed);
            Under(cell, "_rewardQuantityContainer", "_rewardQuantityLabel");
            Under(cell, "_notEarnedContainer", "_favorCostLabel");
            Under(cell, "_buyButtonContainer", "OnBuyButtonPressed");
            return cell.gameObject;
        }

        /// <summary>
        /// The world event's rules: header and body (no art), the close button.
        /// </summary>
        static GameObject EventInfoDialog()
        {
            WorldEventInfoView view = ViewRoot<WorldEventInfoView>("EventInfoDialog", typeof(Dialog));
            SetAllChildFields(view);
            Button(view, "OnClosePressed", view.OnClosePressed);
            return view.gameObject;
        }

        /// <summary>
        /// The prize of a threshold reached: the prize, the progress and the grand prize (no art, no progress
        /// nodes), the button that collects it.
        /// </summary>
        static GameObject EventRewardDialog()
        {
            WorldEventRewardView view = ViewRoot<WorldEventRewardView>("EventRewardDialog", typeof(Dialog));
            SetAllChildFields(view);
            Picture(view.transform.Find("_rewardImage").GetComponent<UI3DImage>());
            Picture(view.transform.Find("_grandPrizeImage").GetComponent<UI3DImage>());
            foreach (string nodes in new[] { "_nodeContainers", "_nodeFullContainers", "_nodeEmptyContainers" })
            {
                SetField(view, nodes, new GameObject[0]);
            }
            Button(view, "OnCollectPressed", view.OnCollectPressed);
            return view.gameObject;
        }

        /// <summary>
        /// A collection view of a view: the collection, its grid and the view that configures it on one child.
        /// </summary>
        static T TradeCollectionView<T>(Component view, string name) where T : Component
        {
            var child = new GameObject(name, typeof(RectTransform), typeof(GridLayoutGroup), typeof(CollectionView));
            child.transform.SetParent(view.transform, false);
            var collection = child.AddComponent<T>();
            SetField(collection, "_layout", child.GetComponent<GridLayoutGroup>());
            return collection;
        }
    }
}
