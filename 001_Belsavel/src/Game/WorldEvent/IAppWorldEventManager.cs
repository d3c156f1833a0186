/*
 * Declares the contract between a world-event manager and the screens that show it.
 * IAppWorldEventManager extends IWorldEventManager with two payload-free events, state flags,
 * display strings, progress counts, threshold data, a reward array, and query and purchase
 * methods. Each screen (HUD, info, item, reward and main view) has a data-source interface that
 * the view reads from. It also has a delegate interface that the view calls when the user acts.
 * Each config struct packs one delegate with its data source. None of these types carry behaviour,
 * so the implementers alone decide how values are computed and when the events fire.
 */
using System;
using Belsavel.WorldEvent;

namespace Belsavel.Game.WorldEvent
{
    public interface IAppWorldEventManager : IWorldEventManager
    {
        /// <summary>
        /// Both events are plain Action with no arguments. A subscriber learns only that something
        /// changed and must re-read the properties below to see the new values.
        /// </summary>
        event Action OnRewardReceived;
        event Action OnUserCountChanged;

        bool IsActive { get; }
        bool IsVisible { get; }
        bool CanCollectDoobers { get; }
        /// <summary>
        /// Nullable, so callers must handle the case where there is no current threshold rather
        /// than reading a sentinel number.
        /// </summary>
        int? CurrentThreshold { get; }

        // Remaining time in seconds, if event is active.
        long TimeRemaining { get; }

        #region Event Data

        // Basic Event Values
        int EventItemId { get; }
        string EventName { get; }
        string BackgroundImageName { get; }
        string HeaderImageName { get; }
        string InfoText { get; }
        string HUDBackgroundImageName { get; }

        // Current status within this event
        int CurrentProgress { get; }
        int TotalNeeded { get; }

        // Info re: purchase of additional resources
        int ExtraResourceQuantity { get; }
        int ExtraResourceFavorCost { get; }

        // Include this to add additional thresholds
        int FavorCostToBuyNextThreshold { get; }
        /// <summary>
        /// Nullable like CurrentThreshold; check HasValue before using it.
        /// </summary>
        int? CurrentThresholdIndex { get; }
        int[] Thresholds { get; }

        // The main view contains a set of per-threshold rewards and potentially a final grand prize
        WorldEventItemReward[] Rewards { get; }

        string BadgeImageName { get; }

        /// <summary>
        /// onlyNestedCrafts is optional and defaults to false. C# compiles the default into each
        /// caller, so two-argument calls always pass false.
        /// </summary>
        bool IsRequiredForWorldEventLoot(string featureKey, int itemId, bool onlyNestedCrafts = false);
        bool IsReward(int itemId, bool isUnlock);
        /// <summary>
        /// Returns int? so that an item with no associated threshold can be reported as null.
        /// </summary>
        int? GetThresholdForRewardItemId(int itemId);
        /// <summary>
        /// Both purchase methods return a bool that callers can check before updating the view.
        /// </summary>
        bool BuyNextThreshold();
        bool BuyResources();

        #endregion
    }

    public interface IWorldEventHUDViewDataSource
    {
        string ItemImageName { get; }
        string RewardPrefab { get; }
        string RewardImageName { get; }
        string BackgroundImageName { get; }

        int CurrentValue { get; }
        int ThresholdValue { get; }
        long TimeRemaining { get; }

        bool RewardIsGrandPrize { get; }
    }

    public interface IWorldEventHUDViewDelegate
    {
        void HandleButtonPressed();
        void Dismiss();
    }

    public interface IWorldEventInfoViewDelegate
    {
        void HandleClosePressed();
    }

    public interface IWorldEventItemViewControllerDelegate
    {
        // parentView - View that controller should attach the tooltip to, should show up at outermost z-order
        // sourceButton - The transform of the sourceButton that opened the toolTip and should be used as the tooltip's source.
        // index - The index of the toolTip's content to be displayed.
        void ToggleTooltip(UnityEngine.RectTransform parentView, UnityEngine.RectTransform sourceButton, int index);

        void HandleBuyThresholdPressed();
    }

    public interface IWorldEventItemViewDataSource
    {
        string RewardPrefabName { get; }
        string RewardImageName { get; }
        int RewardQuantity { get; }

        string ResourceImageName { get; }
        string RewardName { get; }
        int FavorCost { get; }
        int Threshold { get; }
        bool ConditionsMet { get; }
        bool Purchasable { get; }
    }

    public interface IWorldEventItemViewDelegate
    {
        void OnInfoButtonPressed();
        void OnBuyButtonPressed();
    }

    public interface IWorldEventRewardViewDataSource
    {
        string RewardName { get; }
        string RewardPrefabName { get; }
        string RewardImageName { get; }
        int RewardQuantity { get; }

        bool IsRewardGrandPrize { get; }
        bool IsUnlockReward { get; }

        string EventItemImageName { get; }
        int CurrentProgress { get; }

        string GrandPrizePrefabName { get; }
        string GrandPrizeImageName { get; }
        int GrandPrizeThreshold { get; }

        float ProgressSliderValue { get; }
        int NumberOfThresholds { get; }
        int NumberOfCompletedThresholds { get; }
    }

    public interface IWorldEventRewardViewDelegate
    {
        void HandleCollectPressed();
    }

    public interface IWorldEventViewDataSource
    {
        string BackgroundImageName { get; }
        string HeaderImageName { get; }
        string HeaderText { get; }
        long TimeRemaining { get; }

        string ResourceImageName { get; }
        int ExtraResourceQuantity { get; }
        int ExtraResourceFavorCost { get; }
        int CurrentProgress { get; }
        int TotalNeeded { get; }
        float ProgressPercentage { get; }
        bool IsGrandPrizePurchasable { get; }
        int GrandPrizeFavorCost { get; }

        string GrandPrizePrefabName { get; }
        string GrandPrizeSpriteName { get; }
        string GrandPrizeItemName { get; }
        int GrandPrizeQuantity { get; }
        bool IsGrandPrizeEarned { get; }
    }

    public interface IWorldEventViewDelegate
    {
        void HandleClosePressed();
        void HandleCountdownComplete();
        void HandleBuyResourcePressed();
        void HandleInfoButtonPressed();
        void HandleBuyGrandPrizePressed();
        void HandleGrandPrizeInfoButtonPressed();
    }

    /// <summary>
    /// The config structs are value types. Copying one copies the interface references it holds,
    /// not the objects behind them.
    /// </summary>
    public struct WorldEventHUDViewConfig
    {
        public IWorldEventHUDViewDelegate Delegate;
        public IWorldEventHUDViewDataSource DataSource;
    }

    /// <summary>
    /// Unlike the other configs, this one carries fixed header and body strings in place of a data
    /// source.
    /// </summary>
    public struct WorldEventInfoViewConfig
    {
        public string HeaderText;
        public string BodyText;
        public IWorldEventInfoViewDelegate Delegate;
    }

    public struct WorldEventItemViewConfig
    {
        public IWorldEventItemViewDelegate Delegate;
        public IWorldEventItemViewDataSource DataSource;
    }

    public struct WorldEventRewardViewConfig
    {
        public IWorldEventRewardViewDelegate Delegate;
        public IWorldEventRewardViewDataSource DataSource;
    }

    public struct WorldEventViewConfig
    {
        public IWorldEventViewDelegate Delegate;
        public IWorldEventViewDataSource DataSource;
    }
}
