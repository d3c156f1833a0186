/*
 * Energy reward applied through the EnergyManager instance held in the game context. It merges
 * with other energy rewards by summing their amounts and shows the amount as a bare number. It
 * uses the quest energy icon for both the normal and the interactive sprite.
 */
using Belsavel.Core;
using Belsavel.Energy;

namespace Belsavel.Rewards
{
    public class EnergyReward : IReward
    {
        private int _energy;

        public EnergyReward(int energy)
        {
            this._energy = energy;
        }

        public void Apply()
        {
            // The energy manager is read from the game context on every Apply rather than cached.
            var energyManager = GameContextModel<Core.GameContext.IUserInfoMessage, EnergyManager>.Instance;
            energyManager.AddToEnergy(_energy, true);
        }

        public IReward Add(IReward otherReward)
        {
            EnergyReward casted = otherReward as EnergyReward;
            if (casted == null)
            {
                return null;
            }

           // Only EnergyRewards merge, for example 5 and 10 become a new EnergyReward of 15.
           return new EnergyReward(_energy + casted._energy);
        }

        public string DisplaySpriteName()
        {
            string sharedPath = GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconEnergy;
            return sharedPath;

        }

        public string DisplaySpriteNameLarge { get; set; }

        public string DisplayInteractiveSpriteName()
        {
            // No separate interactive icon; this delegates to DisplaySpriteName.
            return DisplaySpriteName();
        }
        
        public string DisplayText()
        {
            return string.Format("{0}", _energy);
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
            return _energy;
        }

        public string InteractiveSoundName { get; set; }
    }
}
