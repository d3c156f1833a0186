/*
 * Reward that unlocks a craft recipe by id. Apply looks up the craft in the craft list and unlocks
 * its craft key for the user when found. It then calls the static UnlockCraftRewardHook, even when
 * the lookup failed. The sprite is the thumbnail of the craft's product item, passed through
 * displaySpriteNameHook, whose result is what callers receive.
 */
using System;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Crafting;



namespace Belsavel.Rewards
{
    public class UnlockCraftReward : IReward
    {
        /// <summary>
        /// Static and shared by all instances; it defaults to an empty lambda, so Apply can call it
        /// without a null check.
        /// </summary>
        public static Action<UnlockCraftReward> UnlockCraftRewardHook = a => {};
        /// <summary>
        /// Static hook that receives this reward and the computed thumbnail; DisplaySpriteName
        /// returns whatever this hook returns.
        /// </summary>
        public static IHook<UnlockCraftReward, string> displaySpriteNameHook = new NullHook<UnlockCraftReward, string>();

        private int _craftId;

        public UnlockCraftReward(int craftId)
        {
            this._craftId = craftId;
        }

        public int CraftId
        {
            get { return _craftId; }
        }

        public void Apply()
        {
            ICraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance.LoadById(_craftId);
            
            if (craftMessage != null)
            {
                GameContextModel<Core.GameContext.IUserInfoMessage, Core.UserInfo>.Instance.UnlockItem(craftMessage.BaseCraft.GetCraftKey());
            }
            // Runs after the unlock attempt, whether or not the craft was found.
            UnlockCraftRewardHook(this);
        }

        public IReward Add(IReward otherReward)
        {
            // Always null, so craft unlocks never merge.
            return null;
        }

        public string DisplaySpriteName()
        {
            // Stays empty when the craft or its product is missing, and that empty value is still
            // passed to the hook.
            string thumbail = string.Empty;
            var craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance.LoadById(_craftId);
            if (craftMessage != null)
            {
                var productMessage = craftMessage.BaseCraft.product;
                if (productMessage != null)
                {
                    int productId = productMessage.itemId;
                    var item = ItemFactory.LoadById<ICellBoardItem>(productId);
                    thumbail = item.Thumbnail;
                }

            }
            return displaySpriteNameHook.GetValue(this, thumbail);
        }

        public string DisplaySpriteNameLarge { get; set;}

        public string DisplayInteractiveSpriteName()
		{
			return DisplaySpriteName();
		}

        
        public string DisplayText()
        {
            // The base craft's name when the craft exists, otherwise an empty string.
            ICraftMessage craftMessage = GameContextModel<CraftDictionaryMessage, CraftList>.Instance.LoadById(_craftId);
            if (craftMessage != null)
            {
                return string.Format("{0}", craftMessage.BaseCraft.name);
            }

            return string.Empty;
        }

        public virtual string DisplayPrefabName()
        {
            return string.Empty;
        }

		public string DisplayValueKey()
		{
			return string.Empty;
		}

        public int Count()
        {
            // Always 1, because one recipe is unlocked.
            return 1;
        }

        public string InteractiveSoundName { get; set; }
    }
}
