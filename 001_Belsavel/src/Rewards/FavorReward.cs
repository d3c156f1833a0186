/*
 * Favor reward handled like cash: Apply adds the amount to the legacy currency manager under the
 * favor currency type. Add sums two FavorRewards into a new instance and returns null for any
 * other type. Display uses the favor quest and interactive icons and a localized name that is
 * singular or plural by amount.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

namespace Belsavel.Rewards
{
    public class FavorReward : IReward
    {
        /// <summary>
        /// Stored as given; zero or negative values are not filtered here.
        /// </summary>
        private int _favor;

        public FavorReward(int favor)
        {
            this._favor = favor;
        }

        public void Apply()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();

            currencyManager.AddCurrency(_favor, CurrencyType.CurrencyTypeFavor);
        }

        public IReward Add(IReward otherReward)
        {
            FavorReward casted = otherReward as FavorReward;
            if (casted == null)
            {
                return null;
            }

            // For example 3 and 2 give a new FavorReward of 5.
            return new FavorReward(_favor + casted._favor);
        }

        public string DisplaySpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconFavor;
            return sharedPath;
        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.InteractiveRewardIconFavor;
            return sharedPath;
        }
        
        public string DisplayText()
        {
            // Only amounts above 1 use the plural key; 1, 0 and negatives use the singular key.
            if (_favor > 1)
            {
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REWARDS:FAVOR_REWARD_NAME_PLURAL",_favor);
            }
            else
            {
                return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REWARDS:FAVOR_REWARD_NAME", _favor);
            }
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			// Fixed favor key, so this reward maps to the favor display value.
			return DisplayValueManager.kFavorKey;
		}

        public int Count()
        {
            return _favor;
        }

        public string InteractiveSoundName { get; set; }
    }
}
