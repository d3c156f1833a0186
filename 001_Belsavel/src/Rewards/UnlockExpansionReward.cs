/*
 * Reward that unlocks a map expansion by id. Apply looks the expansion up in the shared expansion
 * list and unlocks its key for the user; an unknown id does nothing. It never merges and always
 * counts as 1. The display text is the raw id, and the sprite is the shared expansion icon.
 */
using Belsavel.Core;
using Belsavel.CellBoard;

namespace Belsavel.Rewards
{
    public class UnlockExpansionReward : IReward
    {
        private int _expansionId;

        public UnlockExpansionReward(int expansionId)
        {
            this._expansionId = expansionId;
        }

        public void Apply()
        {
            IExpansionMessage expansion = GameContextModel<Belsavel.CellBoard.ExpansionDictionaryMessage, Belsavel.CellBoard.SharedExpansionList>.Instance.GetExpansionById(_expansionId);
            // A missing expansion leaves the user's unlocks unchanged.
            if (expansion != null)
            {
                GameContextModel<Core.GameContext.IUserInfoMessage, Core.UserInfo>.Instance.UnlockItem(expansion.BaseExpansion.GetExpansionKey());
            }
        }

        public IReward Add(IReward otherReward)
        {
            // Always null, so expansion unlocks stay separate.
            return null;
        }

        public string DisplaySpriteName()
        {
            return GameContextModel<Core.AppConstants.ISharedConstants, Core.AppConstants.SharedConstants>.Instance.QuestRewardIconExpansion;
        }

        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
		{
			return DisplaySpriteName();
		}

        
        public string DisplayText()
        {
            // Shows the numeric id, for example 12 becomes "12", not an expansion name.
            return string.Format("{0}", _expansionId);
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
            // Always 1, because one expansion is unlocked.
            return 1;
        }

        public string InteractiveSoundName { get; set; }
    }
}
