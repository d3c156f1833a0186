/*
 * Experience reward that adds its amount straight to the Experience property of the user info in
 * the game context. Rewards of this type merge by summing, the display text is a localized string
 * with the amount, and the icons come from shared constants.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Rewards
{
    public class ExperienceReward : IReward
    {
        private int _exp;

        public ExperienceReward(int exp)
        {
            this._exp = exp;
        }

        public void Apply()
        {
            // A read followed by a write of the property, so any logic in the Experience setter
            // runs once with the increased total.
            GameContextModel<Core.GameContext.IUserInfoMessage, Core.UserInfo>.Instance.Experience += _exp;
        }

        public IReward Add(IReward otherReward)
        {
            ExperienceReward casted = otherReward as ExperienceReward;
            if (casted == null)
            {
                return null;
            }

           // For example 100 and 40 give a new ExperienceReward of 140; any other type gives null.
           return new ExperienceReward(_exp + casted._exp);
        }

        public string DisplaySpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconExp;
            return sharedPath;
        }

        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.InteractiveRewardIconExp;
            return sharedPath;
        }

        public string DisplayText()
        {
            // A single localization key is used for every amount; there is no plural variant as in
            // the cash and favor rewards.
            return GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("REWARDS:EXPERIENCE_REWARD_NAME",_exp);
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			// Fixed experience key for the display value lookup.
			return DisplayValueManager.kExpKey;
		}

        public int Count()
        {
            return _exp;
        }

        public string InteractiveSoundName { get; set; }
    }
}
