using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Items
{

// Defines a NullCBData item. When the CBData look up returns a NullItem, normally it is assumed that
// the itemId does not exists, is misconfigured, or some other such error (e.g. yanked item after loading
// in the ID, kata kata kata). Normally we tend to throw errors aggressively, but this means that a
// client crash because of a a server data inconsistency. We would rather have the game continue as
// much as possible. This NullItem was developed to implement a blank item data, which would make the
// game keep working.
//
// The expected course of action is to show an empty slot to the user. No UI element should
// show or activate whatsoever.
public class NullCellBoardItem : ICellBoardItem
{
    private static NullCellBoardItem _instance = null;
    
    public static NullCellBoardItem Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new NullCellBoardItem();
            }
            return _instance;
        }
    }
    
    public int ItemId { get { return 0; } }
    /// <summary>
    /// MinLevel is int.MaxValue and MaxLevel is 0, so no level can satisfy min &lt;= level &lt;=
    /// max. The empty item never falls inside a level range.
    /// </summary>
    public int MinLevel { get { return int.MaxValue; } }
    public int MaxLevel { get { return 0; } }
    

    public string NamePlural { get { return string.Empty; } }

    public int Category { get { return 0; } }
    public int SubCategory { get { return 0; } }
    public int Width  { get { return 0; } }
    public int Height  { get { return 0; } }
    public IntVector2 Size { get { return IntVector2.Zero; } }
    public int TileCount { get { return 0; } }
    public string PrefabName { get { return string.Empty;  } }

    /// <summary>
    /// Returns a new empty array on each read, so loops over it just do nothing. Parts and Entities
    /// follow the same rule.
    /// </summary>
    public string[] Behaviours { get { return new string[] {}; } }


    public int Maturity { get { return 0; } }
    public int Income  { get { return 0; } }
    public string Thumbnail  { get { return string.Empty; } }
    public string InteractiveThumbnail { get { return string.Empty; } }

    public int SellingPrice { get { return 0; } }
  
    //Cost of the item. The acctual cost object depends on the cost currency
    public int Cost { get { return 0; } }

    //hard cost
    public int CashCost { get { return 0; } }

    public int FavorCost { get { return 0; } }
    public int PresaleCost { get { return 0; } }
    public int LegacyCurrencyCost { get { return 0; } }
    public CurrencyType LegacyCurrencyType { get { return 0; } }
    /// <summary>
    /// Returns the empty cost object instead of null, so cost display and checks can run unchanged.
    /// </summary>
    public Currency.ICurrencyCost CurrencyCost { get { return NullCurrencyCost.Instance; } }

    public int RequirementItemId { get { return 0; } }

    public int Group { get { return 0; } }
    public int Subgroup { get { return 0; } }

    public int BuildMaturity { get { return 0; } }
    public int BuildFertilizeCost { get { return 0; } }

    public int MaxAllowed { get { return 0; } }
    public int StorageType { get { return 0; } }
    public int StorageCapacity { get { return 0; } }

    public bool IsStorage { get { return false; } }
    public long LimitedEndTime { get { return 0; } }
    public bool IsLimitedTimeItem { get { return false; } }

    public bool IsUnlocked { get { return false; } }
    public bool NeedsEarlyUnlock { get { return false; } }

    public bool IsOnSale { get { return false; } }

    /// Is it a kind of On Board Items, such as animals or bot
    public bool IsOnBoardItem { get { return false; } }

    public bool IsLootCash { get { return false; } }
    public bool IsLootExp { get { return false; } }
    public bool IsLootFavor { get { return false; } }
    public bool IsCashItem { get { return false; } }
    public bool IsExpired { get { return false; } }
    public bool IsEarlyUnlocked { get { return false; } }
    public bool IsLoot { get { return false; } }
    public bool IsStorable { get { return false; } }

    /// <summary>
    /// Unlike the other flags these are true, so the empty item is reported as neither sellable nor
    /// movable.
    /// </summary>
    public bool IsNonSellable { get { return true; } }
    public bool IsNonMovable { get { return true; } }

    public ItemPartMessage[] Parts { get { return new ItemPartMessage[]{ }; } }

    public EntityMessage[] Entities { get { return new EntityMessage[]{ }; } }


    /// <summary>
    /// This is the only member that returns null; callers have to check it.
    /// </summary>
    public RewardItemMessage RewardItem { get { return null; } }

    public bool HasEntity(int entityId)
    {
        return false;
    }

    /// <summary>
    /// Purchasing is refused here, and Purchase below does nothing, so a purchase flow cannot act
    /// on the empty item.
    /// </summary>
    public bool CanPurchase()
    {
        return  false;
    }

    public void Purchase()
    {

    }


}



public class CellBoardItemList : GameContextModel<CellBoardItemListMessage>, IItemList<ICellBoardItem>
{
    public CellBoardItemList()
    {
    }

    public List<ICellBoardItem> Items { get; private set; }

    public ICellBoardItem LoadById(int itemId)
    {
        throw new System.NotImplementedException();
    }

    public bool IsValid(int itemId)
    {
        throw new System.NotImplementedException();
    }

    protected override void HandleDataUpdated(CellBoardItemListMessage data)
    {
    }
}

} // Belsavel.Items
