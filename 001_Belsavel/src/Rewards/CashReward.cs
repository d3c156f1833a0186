/*
 * Two IReward implementations for amounts of the legacy currencies cash and cash2. Apply adds the
 * stored amount to the legacy currency manager under the matching CurrencyType. Add merges two
 * rewards of the same class into a new instance holding the summed amount, leaves both inputs
 * unchanged, and returns null for any other reward type. Icons come from the shared constants
 * model. CashReward picks a singular or plural localized string, while Cash2Reward shows only the
 * bare number.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Crafting;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Rewards
{
    public class CashReward : IReward
    {
        /// <summary>
        /// Amount is stored as given; zero or negative values are not rejected here and reach
        /// AddCurrency unchanged.
        /// </summary>
        private int _cash;

        public CashReward(int cash)
        {
            this._cash = cash;
        }

        public void Apply()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();

            currencyManager.AddCurrency(_cash, CurrencyType.CurrencyTypeCash);
        }

        public IReward Add(IReward otherReward)
        {
            // Merging works only between CashRewards; for example 50 and 25 produce a new
            // CashReward of 75, and a Cash2Reward gives null.
            CashReward casted = otherReward as CashReward;
            if (casted == null)
            {
                return null;
            }

            return new CashReward(_cash + casted._cash);
        }

        public string DisplaySpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconCash;
            return sharedPath;
        }

        /// <summary>
        /// Plain auto-property that nothing in this class sets, so it is null until a caller
        /// assigns it.
        /// </summary>
        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.InteractiveRewardIconCash;
            return sharedPath;
        }
        
        public string DisplayText()
        {
            // Amounts above 1 use the plural key; 1, 0 and negative amounts all use the singular
            // key. Both keys receive the amount as a format argument.
            if (_cash > 1)
            {
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REWARDS:CASH_REWARD_NAME_PLURAL",_cash);
            }
            else
            {
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REWARDS:CASH_REWARD_NAME", _cash);
            }

        }
   
        public string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			// Returns the cash key constant, so this reward can be matched to the cash display
			// value.
			return DisplayValueManager.kCashKey;
		}

        public int Count()
        {
            return _cash;
        }

        public string InteractiveSoundName { get; set; }
    }

    /// <summary>
    /// Same shape as CashReward but for the cash2 currency type; it has no localized text and its
    /// display value key is empty.
    /// </summary>
    public class Cash2Reward : IReward
    {
        private int _cash2;
        
        public Cash2Reward(int cash2)
        {
            this._cash2 = cash2;
        }

        public void Apply()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();

            currencyManager.AddCurrency(_cash2, CurrencyType.CurrencyTypeCash2);
        }

        public IReward Add(IReward otherReward)
        {
            // Only another Cash2Reward merges; a CashReward gives null even though both are
            // cash-like.
            Cash2Reward casted = otherReward as Cash2Reward;
            if (casted == null)
            {
                return null;
            }

           return new Cash2Reward(_cash2 + casted._cash2);
        }

        public string DisplaySpriteName()
        {
            var sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconCash2;
            return sharedPath;
           
        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
        {
            var sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.InteractiveRewardIconCash2;
            return sharedPath;
        }
        
        public string DisplayText()
        {
            // Bare number only, for example 40 becomes "40".
            return string.Format("{0}", _cash2);
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

        public string DisplayValueKey()
        {
            return string.Empty;
        }

        public int Count()
        {
            return _cash2;
        }

        public string InteractiveSoundName { get; set; }
    }
}
