/*
 * Food reward applied by adding its amount to the legacy currency manager under the food currency
 * type. Two FoodRewards merge into a new one with the summed amount. Display is a bare number with
 * the food quest icon, which is also used as the interactive icon.
 */
using Belsavel.Core;
using Belsavel.Currency;

namespace Belsavel.Rewards
{
    public class FoodReward : IReward
    {
        private int _food;

        public FoodReward(int food)
        {
            this._food = food;
        }

        public void Apply()
        {
            var currencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();

            currencyManager.AddCurrency(_food, CurrencyType.CurrencyTypeFood);
        }

        public IReward Add(IReward otherReward)
        {
            FoodReward casted = otherReward as FoodReward;
            if (casted == null)
            {
                return null;
            }

           // For example 20 and 30 give a new FoodReward of 50; any other type gives null.
           return new FoodReward(_food + casted._food);
        }

        public string DisplaySpriteName()
        {
            var sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconFood;
            return sharedPath;
            
        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
		{
			// Delegates to the quest icon because there is no separate interactive food icon.
			return DisplaySpriteName();
		}
        
        public string DisplayText()
        {
            return string.Format("{0}", _food);
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			// Empty key, so food has no display value entry.
			return string.Empty;
		}

        public int Count()
        {
            return _food;
        }

        public string InteractiveSoundName { get; set; }
    }
}
