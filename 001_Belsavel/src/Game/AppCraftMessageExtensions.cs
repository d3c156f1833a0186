/*
 * Extension methods that answer questions about an AppCraftMessage by reading its BaseCraft,
 * loading its product item through ItemFactory and checking the player's state in UserInfo,
 * AppUserInfo and the mastery-star summary. GetIncome builds on GetProductItem, and CanCraft
 * builds on IsUnlocked.
 */
using UnityEngine;
using Belsavel.Crafting;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    public static class AppCraftMessageExtensions {
        public static string GetName(this AppCraftMessage message) {
            return message.BaseCraft.name;    
        }
        public static int GetMaturity(this AppCraftMessage message) {
            return CraftMessageExtensions.GetMaturity(message.BaseCraft);
        }
        public static IAppItem GetProductItem(this AppCraftMessage message) {
            if (message.HasProduct()) {
                // Only reached when HasProduct is true, so ProductItemId is looked up only for
                // crafts that have a product.
                return ItemFactory.LoadById<IAppItem>(message.ProductItemId);    
            }
            
            // Returns the null-object item instead of null, so callers such as GetIncome can read
            // CellBoardItem without a null check.
            return NullAppItem.Instance;
        }
        public static int GetIncome(this AppCraftMessage message) {
            IAppItem item = message.GetProductItem();
            return item.CellBoardItem.Income;
        }
        public static int GetSubcategory(this AppCraftMessage message) {
            // Loads by ProductItemId directly, without the HasProduct check that GetProductItem
            // makes.
            IAppItem item = ItemFactory.LoadById<IAppItem>(message.ProductItemId);
            return item.SubCategory;
            
        }
        
        public static IReward GetProductReward(this AppCraftMessage message) {
            RewardDescriptor descriptor = new RewardDescriptor()
            {
                ItemId = message.ProductItemId,
                ItemQuantity = message.ProductItemQuantity,
            };
            var rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(descriptor);
            
            // Only the first reward the factory builds is returned; an empty result gives null.
            return rewards.IsEmpty() ? null: rewards[0];
        }
        
        public static bool IsUnlocked(this AppCraftMessage message) {

            // An explicit unlock of this craft's key passes at once and skips the thresholds
            // below.
            if (UserInfo.Instance.HasUnlockedItem(message.BaseCraft.GetCraftKey())) {
                return true;
            }

            // All three thresholds must be met, e.g. level 10 against minLevel 8 passes, but City
            // Hall level 3 against a required 4 makes the whole result false.
            return ((UserInfo.Instance.Level >= message.BaseCraft.minLevel)
                    && (AppUserInfo.Instance.CityHallLevel >= message.requiredCityHallLevel)
                    && (GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteryStars.TotalValue >= message.requiredMasteryStars));
        }
        
        public static bool HasIngredients(this AppCraftMessage message) {
            // Fails on the first part whose stored count is below its quantity; a craft with no
            // parts returns true.
            foreach(CraftPartMessage craftPart in message.BaseCraft.parts) {
                int spaceInStorage = BoardStorageManager.Instance.GetCurrentSpaceUsedByItem(craftPart.itemId);
                int craftQuantity = craftPart.quantity;

                if (spaceInStorage < craftQuantity) {
                    return false;
                }
            }
            
            return true;
        }
        
        public static bool CanCraft(this AppCraftMessage message) {
            // Gives the same result as IsUnlocked.
            return IsUnlocked(message);
        }
    }

}
