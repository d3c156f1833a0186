using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UserStat;
using Belsavel.Game.Items;
using Belsavel.UI;

namespace Belsavel.Game
{
  public class AppIndustryUnlockManager : MonoBehaviour
  {
    //industry themed item unlock popups; item must have required star count and be unlocked by a later rise in mastery stars
    //used by this class to help track unlocked industries
    private int? _masteryStarsAtLastThresholdsCheck;

    void Awake()
    {
      AppUserStats.OnMasteryStarHistoricalTotalChanged += HandleOnHistoricalMasteryStarChanged;
      GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
    }

    void OnDestroy()
    {
      AppUserStats.OnMasteryStarHistoricalTotalChanged -= HandleOnHistoricalMasteryStarChanged;
      GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
    }
    
    private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
      // The first context update, or any update carrying "Items", resets the baseline to the
      // highest star requirement among currently unlocked category-5 items, so items unlocked by a
      // refresh are not announced later.
      if (_masteryStarsAtLastThresholdsCheck == null || updatedKeys.ContainsKey("Items"))
      {
        //reset when we refresh the game, items may unlock
        _masteryStarsAtLastThresholdsCheck = GetHighestMasteryStarItemUnlock(5, 0);
      }
    }
    
    private void HandleOnHistoricalMasteryStarChanged()
    {
      // Before any baseline exists there is nothing to compare against, so the first star change
      // only sets the baseline and announces nothing.
      if (_masteryStarsAtLastThresholdsCheck == null)
      {
        //initialize
        _masteryStarsAtLastThresholdsCheck = GetHighestMasteryStarItemUnlock(5, 0);
        return;
      }

      int masteryStarHistoricalTotal = AppUserStats.Instance.MasteryStarHistoricalTotal;
      // Only a rise past the baseline announces anything; an equal or lower total leaves the
      // baseline unchanged.
      if ( masteryStarHistoricalTotal > _masteryStarsAtLastThresholdsCheck.Value)
      {
        NotifyUnlockedIndustriesForMasteryStars(masteryStarHistoricalTotal);
      }
    }

    private void NotifyUnlockedIndustriesForMasteryStars(int masteryStars)
    {
      // The range starts one above the baseline, so an item whose requirement equals the baseline
      // is never announced twice. Example: baseline 10 and a new total of 14 covers requirements
      // 11 to 14.
      HashSet<IAppItem> unlockedItems = GetItemsUnlockedForMasteryStarsInRange(_masteryStarsAtLastThresholdsCheck.Value + 1, masteryStars, 5, 0);
      foreach(var item in unlockedItems)
      {
        //do not present the starting industry as the unlocked industry
        if ( item.RequiredMasteryStars == 0) continue;

        IndustryUnlockedViewController.Present(new IndustryUnlockedViewController(item.Item.ItemId), ViewPresentation.Background);
      }
      
      // Advancing the baseline to the current total means the next rise only covers the new stars.
      _masteryStarsAtLastThresholdsCheck = masteryStars;
    }

    /// <summary>
    /// returns a hashset of IAppItems for the given starting and ending range of mastery stars within the specified catagory and subcatagory
    /// </summary>
    private HashSet<IAppItem> GetItemsUnlockedForMasteryStarsInRange(int startingMasteryStars, int endingMasteryStars, int category = 0, int subCategory = 0)
    {
      List<IAppItem> unlockedItems = ItemFactory.GetItems<IAppItem>();
      var items = new HashSet<IAppItem>();
      foreach (var item in unlockedItems)
      {
        // A category or subcategory of 0 means any value matches.
        if ( category != 0 && item.Category != category) continue;
        if ( subCategory != 0 && item.SubCategory != subCategory) continue;
        
        // Both ends of the range are inclusive.
        if ( item.RequiredMasteryStars <= endingMasteryStars && item.RequiredMasteryStars >= startingMasteryStars )
        {
          items.Add(item);
        }
      }
      return items;
    }

    /// <summary>
    /// returns the max mastery star requirement of any currently unlocked item in the given category and subcategory
    /// </summary>
    private int GetHighestMasteryStarItemUnlock(int category = 0, int subCategory = 0)
    {
      int highestStarReq = 0;
      List<IAppItem> unlockedItems = ItemFactory.GetItems<IAppItem>();
      foreach (var item in unlockedItems)
      {
        if ( category != 0 && item.Category != category) continue;
        if ( subCategory != 0 && item.SubCategory != subCategory) continue;
        // Items locked only by a limit still count as reached, so their star requirement can raise
        // the baseline.
        if (item.IsUnlocked || item.ItemLockedReason == ItemLockedReason.LockByLimit)
        {
          if (item.RequiredMasteryStars > highestStarReq) highestStarReq = item.RequiredMasteryStars;
        }
      }
      return highestStarReq;
    }
  }
}
