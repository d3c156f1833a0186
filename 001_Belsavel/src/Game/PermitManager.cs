/*
 * Tracks business permits, which are stored items found by category. Awake maps each permit
 * subcategory to its item id. GetAllPermits builds Permit objects from that map, sorted by display
 * order, with quantities read from BoardStorageManager, and the other queries read counts from
 * storage the same way. CanBuyItem decides whether a purchase is allowed.
 * SpendPermitsToPurchaseItem removes one permit from storage, taking the business's own
 * subcategory before all-purpose permits.
 */
using System;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Game;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
public class Permit : IComparable<Permit>
{
    public IAppItem appItem;
    public int quantity;

    public Permit(int itemId, int quantity)
    {
        // The item is loaded from ItemFactory at construction, and the quantity comes from the
        // caller.
        this.appItem = ItemFactory.LoadById<IAppItem>(itemId);
        this.quantity = quantity;
    }

    public int CompareTo(Permit other)
    {
        // Compares by the item's DisplayOrder, so List.Sort puts lower display orders first.
        return this.appItem.DisplayOrder.CompareTo(other.appItem.DisplayOrder);
    }

    public int SubCategory
    {
        get { return appItem.CellBoardItem.SubCategory; }
    }

    public bool IsUniversal()
    {
        // A permit is universal when its subcategory equals SUBCATEGORY_FOR_ALL_PURPOSE_PERMITS.
        return SubCategory == PermitManager.SUBCATEGORY_FOR_ALL_PURPOSE_PERMITS;
    }
}

public class PermitManager : Singleton<PermitManager>
{
    public const int STORAGE_TYPE_FOR_PERMITS = 0;
    public const int SUBCATEGORY_FOR_ALL_PURPOSE_PERMITS = 1;
    public const int BUSINESS_PURCHASE_COST = 1;

    // maps each permit sub category to the item id of its permit.
    Dictionary<int, int> _permitItemIdsBySubCategory = new Dictionary<int, int>();

    private void Awake()
    {
        List<IAppItem> permitItems = ItemFactory.GetItems<IAppItem>().GetItemsForCategoryId(new AppCategoryId(23, 0));
        for (int i = 0; i < permitItems.Count; i++)
        {
            IAppItem item = permitItems[i];
            // If two permit items share a subcategory, the later one overwrites the earlier, so
            // each subcategory maps to a single item id.
            _permitItemIdsBySubCategory[item.SubCategory] = item.ItemId;
        }
    }

    public List<Permit> GetAllPermits()
    {
        List<Permit> result = new List<Permit>();

        var enumerator = _permitItemIdsBySubCategory.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<int, int> kvp = enumerator.Current;
            int itemId = kvp.Value;
            // Permits absent from storage stay in the result with quantity 0, so the list has one
            // entry per mapped subcategory.
            Permit permit = new Permit(itemId, 0); 
            if(BoardStorageManager.Instance.HasItem(itemId))
            {
                UserItemMessage userItem = BoardStorageManager.Instance.UserItems[itemId];
                permit.quantity = userItem.count;
            }

            result.Add(permit);
        }
        result.Sort();
        return result;
    }

    public Permit GetLastOwnedPermit()
    {
        List<Permit> permits = Singleton<PermitManager>.Instance.GetAllPermits();
        // Walks from the end of the display-ordered list. It returns the owned non-universal
        // permit with the highest display order, or null if none is owned.
        for(int i=permits.Count-1; i>=0; i--)
        {
            Permit permit = permits[i];
            if(!permit.IsUniversal())
            {
                if(permit.quantity > 0)
                {
                    return permit;
                }
            }
        }

        return null;
    }

    public int GetTotalPermitCount()
    {
        List<Permit> permits = this.GetAllPermits();
        int total = 0;
        for (int i = 0; i < permits.Count; i++)
        {
            // The total includes universal permits.
            total += permits[i].quantity;
        }

        return total;
    }

    public int GetPermitOwnedCountForSubCategory(int subCategory)
    {
        int itemId;
        // Returns 0 when the subcategory has no permit item or that item is not in storage.
        if (_permitItemIdsBySubCategory.TryGetValue(subCategory, out itemId))
        {
            UserItemMessage userItemMessage = null;
            if (BoardStorageManager.Instance.UserItems.TryGetValue(itemId, out userItemMessage))
            {
                return userItemMessage.count;
            }
        }
        return 0;
    }

    public IAppItem GetPermitItemForSubCategory(int subCategory)
    {
        int itemId;
        if (_permitItemIdsBySubCategory.TryGetValue(subCategory, out itemId))
        {
            return ItemFactory.LoadById<IAppItem>(itemId);
        }
        // Unknown subcategories yield NullAppItem.Instance instead of null.
        return NullAppItem.Instance; 
    }

    public bool CanBuyItem(int itemId, bool useAllPurposePermits)
    {
        // When all-purpose permits are allowed, holding BUSINESS_PURCHASE_COST of them is enough
        // for any item. For example, 1 all-purpose permit and 0 of the business's own still
        // returns true.
        if(useAllPurposePermits && GetPermitOwnedCountForSubCategory(SUBCATEGORY_FOR_ALL_PURPOSE_PERMITS) >= PermitManager.BUSINESS_PURCHASE_COST)
        {
            return true;
        }

        IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
        // Items that are not businesses need no permit.
        if(!item.IsBusiness)
        {
            return true;
        }

        int subCategory = item.SubCategory;

        if(GetPermitOwnedCountForSubCategory(subCategory) >= PermitManager.BUSINESS_PURCHASE_COST)
        {
            return true;
        }

        return false;
    }
    
    public void SpendPermitsToPurchaseItem(int itemId)
    {
        IAppItem businessItem = ItemFactory.LoadById<IAppItem>(itemId);
        if (businessItem.IsBusiness)
        {
            // With false, CanBuyItem checks only this business's own subcategory. When that count
            // is below the cost, the all-purpose branch runs without checking the all-purpose
            // count here.
            if(CanBuyItem(itemId, false))
            {
                SpendPermitsFromSubcategory(businessItem.SubCategory);
            }
            else
            {
                SpendPermitsFromSubcategory(SUBCATEGORY_FOR_ALL_PURPOSE_PERMITS);
            }
        }
    }

    private void SpendPermitsFromSubcategory(int subcategory, int count = 1)
    {
        int itemId = 0;
        if (_permitItemIdsBySubCategory.TryGetValue(subcategory, out itemId))
        {
            // Removes count permits from storage. The default of 1 equals BUSINESS_PURCHASE_COST,
            // and an unmapped subcategory removes nothing.
            BoardStorageManager.Instance.UnstoreItem(itemId, count);
        }
    }
}
}
