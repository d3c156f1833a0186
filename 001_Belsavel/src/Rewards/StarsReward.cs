/*
 * Reward for a number of stars. Two StarsRewards merge by summing their amounts, and any other
 * type gives null. Display uses the stars quest icon for both sprites and shows the bare number.
 */
using System;
using Belsavel.Core;

namespace Belsavel.Rewards
{
    public class StarsReward : IReward
    {
        /// <summary>
        /// Protected, together with the virtual DisplayText and DisplayValueKey, so subclasses can
        /// read the amount and change how it is shown.
        /// </summary>
        protected int _stars;

        public StarsReward(int stars)
        {
            this._stars = stars;
        }

        public void Apply()
        {
            throw new NotImplementedException("StarsReward#Apply is not implemented");
        }

        public IReward Add(IReward otherReward)
        {
            StarsReward casted = otherReward as StarsReward;
            if (casted == null)
            {
                return null;
            }

           // For example 2 and 1 give a new StarsReward of 3.
           return new StarsReward(_stars + casted._stars);
        }

        public string DisplaySpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconStars;
            return sharedPath;

        }

        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
        {
            return DisplaySpriteName();
        }
        
        public virtual string DisplayText()
        {
            // Bare number, for example 3 becomes "3".
            return string.Format("{0}", _stars);
        }

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

		public virtual string DisplayValueKey()
		{
			return string.Empty;
		}

        public int Count()
        {
            return _stars;
        }

        public string InteractiveSoundName { get; set; }
    }
}
