/*
 * Keeps a lookup of every ingredient item by ItemId. It is rebuilt from ItemFactory each time
 * ItemFactory reports that its item list changed, with the subscription held between Awake and
 * OnDestroy.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Items
{
//Note, unlik eother classes, this is not a gameContextData
//This is a derived class.
public class IngredientList:Singleton<IngredientList>
{

    public Dictionary<int,ICellBoardItem> ingredients = new Dictionary<int, ICellBoardItem>();
    
    void Awake()
    {
        ItemFactory.ItemListUpdated += HandleItemListUpdated;
    }
    
    protected override void OnDestroy()
    {
        ItemFactory.ItemListUpdated -= HandleItemListUpdated;
        base.OnDestroy();
    }
    
    void HandleItemListUpdated()
    {
        // Clearing first drops ingredients that are missing from the new list; if two items share
        // an ItemId, the last one seen wins.
        ingredients.Clear();
        
        List<ICellBoardItem> items = ItemFactory.GetItems<ICellBoardItem>();
        
        for (int i=0; i<items.Count; ++i)
        {
            ICellBoardItem item = items[i];
            if (item.Category == (int)ItemCategory.Ingredient)
            {
                ingredients[item.ItemId] = item;
            }
        }
    }

}

}
