/*
 * Binds one shop element view to the item at its index. ReloadData fetches the item from the
 * collection controller, turns its properties into a config of flags and hands that config to the
 * view, whose display steps then call back into this class's getters. ShowView, reached through
 * Present, subscribes to board cell add and remove events and to currency changes, and each of
 * these reloads the element. Cleanup must be called to drop those subscriptions and to let the
 * view release its image. Selections and tooltip requests go back to the collection controller
 * with this controller's Index.
 */
using System;

using UnityEngine;

using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;

namespace Belsavel.Game
{
public class ShopItemViewController
{
    private IAppItem      _appItem;
    private ShopItemView  _itemView;

    /// <summary>
    /// Changing Index has no effect until the next ReloadData, which reads the item at this
    /// position.
    /// </summary>
    public int            Index { get; set; }

    private ShopItemCollectionViewController _collectionViewController;

    public ShopItemViewController(ShopItemView itemView, ShopItemCollectionViewController collectionViewController, int index)
    {
        _itemView = itemView;
        _collectionViewController = collectionViewController;

        Index = index;
    }

    #region Loading Data
    
    public static void Present(ShopItemViewController controller)
    {
        controller.ShowView();
    }

    /// <summary>
    /// Listeners are added before the first load, so any board or currency change after this call
    /// refreshes the view.
    /// </summary>
    public void ShowView()
    {
        AddListeners();
        ReloadData();
    }

    public void ReloadData()
    {
        // Must be assigned before the config is built, because the storage and world event flags,
        // and every getter the view calls during Configure, read _appItem.
        _appItem = _collectionViewController.GetElementData(Index);

        // Featured requires the item to be unlocked, so the featured and locked panels never show
        // together. isAnimated is always false here, so the animated badge stays hidden.
        var config = new ShopItemViewConfig
        {
            controller = this,
            isNew = _appItem.IsNewInStore,
            isFeatured = _appItem.IsFeatured && _appItem.IsUnlocked,
            isAnimated = false,
            isInWorldEvent = IsInWorldEvent,
            isOnSale = _appItem.CellBoardItem.IsOnSale,
            isInStorage = GetItemStorageCount() > 0,
            isLocked = !_appItem.IsUnlocked,
            isBusiness = _appItem.IsBusiness,
            isIndustry = _appItem.IsIndustry,
            isHouse = _appItem.IsHouse,
            isCivicBuilding = _appItem.IsCivicBuilding,
            isLandmark = _appItem.IsLandmark,
            isHouseContainer = _appItem.IsHouseContainer,
            isBusinessContainer = _appItem.IsBusinessContainer,
        };

        _itemView.Configure(config);
    }

    /// <summary>
    /// Cleans up the view's image first and then unsubscribes; without RemoveListeners, the static
    /// events would keep calling ReloadData on this controller.
    /// </summary>
    public void Cleanup()
    {
        _itemView.CleanUp();

        RemoveListeners();
    }

    #endregion

    #region Helper Functions

    private void AddListeners()
    {
        BoardManager.OnCellAddedToBoard += HandleCellBoardUpdated;
        BoardManager.OnCellRemovedFromBoard += HandleCellBoardUpdated;
        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
    }

    private void RemoveListeners()
    {
        BoardManager.OnCellAddedToBoard -= HandleCellBoardUpdated;
        BoardManager.OnCellRemovedFromBoard -= HandleCellBoardUpdated;
        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Reloads for every added or removed cell, without checking which item the cell holds.
    /// </summary>
    private void HandleCellBoardUpdated(Cell cell)
    {
        ReloadData();
    }

    /// <summary>
    /// Only cash and favor changes trigger a reload; other currency types are ignored.
    /// </summary>
    private void HandleOnUserCurrencyChanged(CurrencyType currencyType)
    {
        if (currencyType == CurrencyType.Cash || currencyType == CurrencyType.Favor)
        {
            ReloadData();
        }
    }

    public void OnItemSelected()
    {
        _collectionViewController.OnItemSelected(Index);
    }

    public void ToggleTooltip(RectTransform view, RectTransform sourceButton, int index)
    {
        _collectionViewController.ToggleTooltip(view, sourceButton, index);
    }
    #endregion

    #region Item Data Retrieval

    public string GetItemName()
    {
        return _appItem.Item.Name;
    }

    public string GetItemPrefabName()
    {
        return _appItem.UIImagePrefabName;
    }

    public string GetItemImageUrl()
    {
        return _appItem.CellBoardItem.Thumbnail;
    }

    /// <summary>
    /// Returns null, so DisplayBaseViews skips the special background load.
    /// </summary>
    public string GetSpecialBackgroundImageUrl()
    { 
        return null;
    }

    public string GetSpecialSelectedBackgroundImageUrl()
    {
        return null;
    }

    /// <summary>
    /// Business items report 1. For other items a valid currency cost wins, cast to int from its
    /// single amount, and the legacy cost is the fallback.
    /// </summary>
    public int GetItemPrice()
    {
        if (_appItem.IsBusiness)
        {
            return 1;
        }

        var currencyCost = _appItem.CellBoardItem.CurrencyCost;
        if (currencyCost.IsValid())
        {
            return (int)currencyCost.GetSingularCurrencyAmount().Amount;
        }

        return _appItem.CellBoardItem.LegacyCurrencyCost;
    }

    /// <summary>
    /// Follows the same precedence as GetItemPrice: businesses use the permit thumbnail for their
    /// subcategory, then comes the currency cost's thumbnail, then the shared favor or cash icon
    /// for legacy costs, and any other legacy currency gets an empty string.
    /// </summary>
    public string GetItemPriceImageUrl()
    {
        if (_appItem.IsBusiness)
        {
            var permit = PermitManager.Instance.GetPermitItemForSubCategory(_appItem.SubCategory);
            return permit.CellBoardItem.Thumbnail;
        }

        var currencyCost = _appItem.CellBoardItem.CurrencyCost;
        if (currencyCost.IsValid())
        {
            return currencyCost.GetSingularCurrencyAmount().GetCurrencyThumbnail();
        }

        if (_appItem.CellBoardItem.LegacyCurrencyType == CurrencyType.Favor)
        {
            return GameContextModel<ISharedConstants, SharedConstants>.Instance.InteractiveRewardIconFavor;
        }
        else if (_appItem.CellBoardItem.LegacyCurrencyType == CurrencyType.Cash)
        {
            return GameContextModel<ISharedConstants, SharedConstants>.Instance.InteractiveRewardIconCash;
        }

        return String.Empty;
    }

    public int GetItemPresalePrice()
    {
        return _appItem.CellBoardItem.PresaleCost;
    }

    public int GetItemSalePercentOff()
    {
        return 0;
    }

    public string GetItemLockedText()
    {
        return _appItem.ItemLockedShortText;
    }

    public string GetItemLockedImageUrl()
    {
        return _appItem.ItemLockedImagePath;
    }

    public int GetItemStorageCount()
    {
        return BoardStorageManager.Instance.GetNumberInStorage(_appItem.ItemId);
    }

    public int GetItemOwnedCount()
    {
        return SharedBoard.Instance.GetCellsWithBaseItemId(_appItem.ItemId).Length;
    }

    /// <summary>
    /// The limit for this item is looked up at the user's current city hall level.
    /// </summary>
    public int GetItemMaxCount()
    {
        var cityHall = AppUserInfo.Instance.CityHallLevel;
        return _appItem.LimitForLevel(cityHall);
    }

    public int GetItemPopulationCount()
    {
        return _appItem.Population;
    }

    public int GetBusinessMasteryStarsCount()
    {
        // Sum of the schedule's maximum mastery stars and this item's bonus stars.
        return MasteryStarUtils.GetMaxMasteryStarsFromMasteryStarsSchedule() + _appItem.BonusMasteryStars;
    }

    public int GetItemCapacity()
    {
        return _appItem.TotalContainerSlots;
    }

    public int GetAdditionalRevenueAmount()
    {
        return _appItem.ContainerRevenueAmount;
    }

    /// <summary>
    /// Businesses are checked with the permit manager; every other item asks its board item.
    /// </summary>
    public bool CanPurchaseItem()
    {
        if (_appItem.IsBusiness)
        {
            return PermitManager.Instance.CanBuyItem(_appItem.ItemId, false);
        }

        return _appItem.CellBoardItem.CanPurchase();
    }

    // Mystery Crate helpers
    public int MysteryCrateCount
    {
        get
        {
            return MysteryCrateHelper.NumMysteryCratesById(_appItem.ItemId);
        }
    }

    /// <summary>
    /// Asks the world event manager whether the item is required for loot under the shop feature
    /// key.
    /// </summary>
    private bool IsInWorldEvent
    {
        get
        {
            return AppWorldEventManagerFactory.GetAppWorldEventManager().IsRequiredForWorldEventLoot(AppConstants.Instance.ShopFeatureKey, _appItem.ItemId, false);
        }
    }

    public string WorldEventBadgeImageName
    {
        get
        {
            return AppWorldEventManagerFactory.GetAppWorldEventManager().BadgeImageName;
        }
    }

    #endregion
}
}
