/*
 * Holds the rewards attached to an order entity and grants them: a board expansion, a group of
 * currency amounts and a list of board items. Each kind has a Can check and a Reward method. The
 * Reward method runs the check first and returns false without granting anything if it fails.
 */
using System;
using System.Collections.Generic;
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.EntityComponentSystem;
using IUserCurrency = Belsavel.Currency.ICurrencyAmount;

namespace Belsavel.OrderEntityComponentSystem
{

    public class RewardComponent : S8Component< RewardComponentMessage >
    {
        #region Properties 

        /// <summary>
        /// Each property reads straight from the data message, so values follow whatever message is
        /// currently set.
        /// </summary>
        public String LootEntryKey
        {
            get { return DataSource.lootEntryKey; }
        }

        public int ExpansionId
        {
            get { return DataSource.expansionId; }
        }

        public GameCurrencyAmountGroupMessage GameCurrencyAmountGroupMessage
        {
            get { return DataSource.gameCurrencyAmountGroupMessage; }
        }

        public List< ItemQuantityMessage > ItemQuantities
        {
            get { return DataSource.itemQuantities; }
        }
    
        #endregion 

        #region Public Functions 

        public bool CanRewardExpansion()
        {
            // An id of zero or below means the reward carries no expansion.
            if ( ExpansionId <= 0 )
            {
                return false;
            }

            if ( !BoardExpansionFeature.CanGrantExpansion( ExpansionId ) )
            {
                return false;
            }

            return true;
        }

        public bool RewardExpansion()
        {
            if( !CanRewardExpansion() )
            {
                return false;
            }

            // Returns the feature's own result, so a grant that fails after passing the check
            // still reports false.
            return BoardExpansionFeature.GrantExpansion( ExpansionId );
        }

        #region Currency 

        /// <summary>
        /// Every currency id must resolve to a user currency before any is granted; a null user
        /// currency for any id fails the whole check, and an empty amounts array passes.
        /// </summary>
        public bool CanRewardCurrency()
        {
            // Do we have our Currency sources 
            if( GameCurrencyAmountGroupMessage == null )
            {
                return false;
            }

            // Do we have all our Currency Sources.
            for( int i = 0; i < GameCurrencyAmountGroupMessage.currencyAmounts.Length; i++ )
            {
                GameCurrencyAmountMessage currencyAmount = GameCurrencyAmountGroupMessage.currencyAmounts[i];

                IUserCurrency userCurrency = CurrencyManagerFactory.GetCurrencyManager().GetUserCurrency( currencyAmount.currencyId );

                if( userCurrency == null )
                {
                    return false;
                }    
            }

            return true;
        }

        public bool RewardCurrency()
        {
            // can we grant the currency sources.
            if( !CanRewardCurrency() )
            {
                return false;
            }

            // Grants come from the reward built out of the group message, not from the raw amounts
            // checked above.
            ICurrencyReward gameCurrencyReward = GameCurrencyReward.CreateGameCurrencyReward( GameCurrencyAmountGroupMessage );

            // Grant all CurrencyAmounts for this reward.
            for( int i = 0; i < gameCurrencyReward.CurrencyAmounts.Length; i++ )
            {
                // Each amount is added separately through the currency manager, one call per
                // amount in the reward.
                CurrencyManagerFactory.GetCurrencyManager().GainCurrency( gameCurrencyReward.CurrencyAmounts[i] );
            }

            return true;
        }

        #endregion Currency

        #region Board Items

        /// <summary>
        /// Every item must fit in board storage before any is stored, so a reward that does not fit
        /// stores nothing; an empty list passes.
        /// </summary>
        public bool CanRewardItems()
        {
            // Do we have our item quantities 
            if( ItemQuantities == null )
            {
                return false;
            }

            // Do we have all our our items.
            for( int i = 0; i < ItemQuantities.Count; i++ )
            {
                ItemQuantityMessage itemQuantity = ItemQuantities[i];
                if( !BoardStorageManager.Instance.CanStoreBoardItem( itemQuantity ) )
                {
                    return false;
                }    
            }

            return true;
        }

        public bool RewardItems()
        {
            // can we grant the item quantities.
            if( !CanRewardItems() )
            {
                return false;
            }

            // Grant all item quantites the reward.
            for( int i = 0; i < ItemQuantities.Count; i++ )
            {
                ItemQuantityMessage itemQuantity = ItemQuantities[i];
                BoardStorageManager.Instance.StoreBoardItem( itemQuantity.itemId, itemQuantity.quantity, false, true );
            }

            return true;
        }

        #endregion Board Items

        #endregion 
    }
}
