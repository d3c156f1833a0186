/*
 * Starts the global tutorials in response to game events. HUD loading plays the FTUE tutorial and
 * the permit-earned dialog plays the permit tutorial. Gaining the permit trigger item queues the
 * expansion tutorial, and city hall level-ups play the spend-permit or social-trading tutorial.
 * Gaining the timed-order item plays the timed-order tutorial, and a started repair order set
 * queues the bridge expansion tutorial. Some of these play directly through TutorialManager;
 * others are pushed onto ViewPresentationManager as background actions that remove themselves when
 * done. When a tutorial completes, the event listener that triggered it is detached.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Events;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Game.PositionFinders;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.Tutorials;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    // Global Tutorial Triggers
    public class TutorialInitiator: MonoBehaviour, IEventListener<UpdateHaveItemEvent>, IEventListener<CityHallLevelUpEvent>, IEventListener<GainItemEvent>
    {
        /// <summary>
        /// Created once in Awake and reused by CanStartSpendPermitTutorial to search for a
        /// placement point.
        /// </summary>
        private BoardPositionFinderRoadConnection _roadConnectionPositionFinder;

        private void Awake ()
        {
            ApplicationController.HUDFinishedLoading += HandleHUDFinishedLoading;
            PermitTutorialTrigger.PermitEarnedDialogShown += HandlePermitEarnedDialogShown;

            AttachToEvents();

            _roadConnectionPositionFinder = new BoardPositionFinderRoadConnection();
        }

        private void OnDestroy ()
        {
            ApplicationController.HUDFinishedLoading -= HandleHUDFinishedLoading;
            PermitTutorialTrigger.PermitEarnedDialogShown -= HandlePermitEarnedDialogShown;

            DetachFromEvents();
        }

        // Attaches/Detaches

        public void AttachToEvents ()
        {
            TutorialManager.TutorialComplete += OnTutorialComplete;
            EventManager.AttachListener<GainItemEvent>(this);
            EventManager.AttachListener<UpdateHaveItemEvent>(this);
            EventManager.AttachListener<CityHallLevelUpEvent>(this);

            AppRepairOrderSetManager.Instance.OnOrderSetStarted += OnOrderSetStarted;
        }

        private void OnTutorialPresentComplete (IPresentationAction tutorialAction)
        {
            // Removes the same action that AddTutorialToViewPresentation pushed.
            ViewPresentationManager.Instance.Remove(tutorialAction);
        }

        public void OnEventReceived (GainItemEvent gainItemEvent)
        {
            var item = ItemFactory.LoadById<IItem>(gainItemEvent.ItemId);

            // Only the permit trigger item counts, and only while CanStartExpansionTutorial finds
            // no user expansion for the trigger id.
            if (item.ItemId == AppConstants.Instance.PermitTutorialTriggerItemId && CanStartExpansionTutorial())
            {
                SelectionManager.Instance.Deselect();
                AddTutorialToViewPresentation(AppConstants.Instance.ExpansionTutorialId);
            }
        }

        public void OnEventReceived (CityHallLevelUpEvent eventReceived)
        {
            // Level checks use exact equality, so a level-up that skips past a trigger level plays
            // neither tutorial. If the spend-permit level matches but its placement check fails,
            // the social-trading branch is still tested against its own level.
            if (AppUserInfo.Instance.CityHallLevel == AppConstants.Instance.SpendPermitTutorialTriggerCityHallLevel
                && CanStartSpendPermitTutorial())
            {
                TutorialManager.Instance.PlayTutorial(AppConstants.Instance.SpendPermitTutorialId);
            }
            else if (AppUserInfo.Instance.CityHallLevel == AppConstants.Instance.SocialTradingTutorialTriggerCityHallLevel)
            {
                TutorialManager.Instance.PlayTutorial(AppConstants.Instance.SocialTradingTutorialId);
            }
        }

        public void OnEventReceived (UpdateHaveItemEvent haveItemEvent)
        {
            // Fires on every update for the timed-order item until that tutorial completes and
            // this listener is detached.
            if (haveItemEvent.ItemId == AppConstants.Instance.TimedOrderSetItemId)
            {
                TutorialManager.Instance.PlayTutorial(AppConstants.Instance.TimedOrderTutorialId);
            }
        }

        private void OnOrderSetStarted ()
        {
            // Queued each time an order set starts, because OnTutorialComplete leaves this
            // subscription in place.
            AddTutorialToViewPresentation(AppConstants.Instance.BridgeExpansionTutorialId);
        }

        public void DetachFromEvents ()
        {
            TutorialManager.TutorialComplete -= OnTutorialComplete;
            EventManager.DetachListener<GainItemEvent>(this);
            EventManager.DetachListener<UpdateHaveItemEvent>(this);
            EventManager.DetachListener<CityHallLevelUpEvent>(this);

            AppRepairOrderSetManager.Instance.OnOrderSetStarted -= OnOrderSetStarted;
        }

        // End Attaches/Detaches

        private void OnTutorialComplete (int tutorialId)
        {
            if (tutorialId == AppConstants.Instance.SpendPermitTutorialId)
            {
                // The city hall level-up listener is shared with the social-trading trigger, so it
                // is kept until that trigger level has been reached.
                if (AppUserInfo.Instance.CityHallLevel >= AppConstants.Instance.SocialTradingTutorialTriggerCityHallLevel)
                {
                    EventManager.DetachListener<CityHallLevelUpEvent>(this);
                }
            }
            else if (tutorialId == AppConstants.Instance.ExpansionTutorialId)
            {
                // The expansion and timed-order listeners each serve a single tutorial, so they
                // are dropped as soon as it completes.
                EventManager.DetachListener<GainItemEvent>(this);
            }
            else if (tutorialId == AppConstants.Instance.TimedOrderTutorialId)
            {
                EventManager.DetachListener<UpdateHaveItemEvent>(this);
            }
        }

        private void AddTutorialToViewPresentation (int tutorialId)
        {
            var tutorialAction = new TutorialViewAction(tutorialId, OnTutorialPresentComplete);
            // Pushed as a background presentation and removed again by OnTutorialPresentComplete.
            ViewPresentationManager.Instance.Push(tutorialAction, ViewPresentation.Background);
        }

        private bool CanStartExpansionTutorial ()
        {
            var expansion = Belsavel.Core.GameContextModel<Belsavel.CellBoard.BoardMessage, AppBoard>.Instance.UserExpansion(AppConstants.Instance.ExpansionTutorialTriggerExpansionId);
            // A null result for the trigger expansion id is the only case in which the expansion
            // tutorial may start.
            return expansion == null;
        }

        private bool CanStartSpendPermitTutorial ()
        {
            // Both conditions must hold: the item is unlocked, and the road-connection finder
            // returns a point for the item's cell board size at identity rotation.
            var spendPermitTutorialItem = ItemFactory.LoadById<IAppItem>(AppConstants.Instance.SpendPermitTutorialItemId);

            if (!spendPermitTutorialItem.IsUnlocked)
            {
                return false;
            }

            TransformData? recommendedPoint = new TransformData?();
            //Find a position for the item
            recommendedPoint = _roadConnectionPositionFinder.GetRecommendedPointForNewItem(spendPermitTutorialItem.CellBoardItem.Size,
                                                                                           Quaternion.identity,
                                                                                           BoardManager.Instance,
                                                                                           true);
            if (!recommendedPoint.HasValue)
            {
                return false; //Only start this if we have a valid target
            }

            return true;
        }

        private void HandleHUDFinishedLoading ()
        {
            // Runs on every HUDFinishedLoading raise and passes the FTUE id to TutorialManager
            // each time.
            TutorialManager.Instance.PlayTutorial(AppConstants.Instance.FTUETutorialId);
        }

        private void HandlePermitEarnedDialogShown ()
        {
            TutorialManager.Instance.PlayTutorial (AppConstants.Instance.PermitTutorialId);
        }
    }
}
