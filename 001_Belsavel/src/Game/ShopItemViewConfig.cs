/*
 * A plain set of flags, plus the owning controller, that configures a shop item cell view. It has
 * no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.UI;
using Belsavel.Game.WorldEvent;

using AppStrings = Belsavel.Core.AppStrings;

namespace Belsavel.Game
{
    /// <summary>
    /// Each bool is independent, so several can be true at once. How they combine is left to the
    /// view that reads them.
    /// </summary>
    public class ShopItemViewConfig {
        public ShopItemViewController   controller;
        public bool                     isNew;
        public bool                     isFeatured;
        public bool                     isAnimated;
        public bool                     isOnSale;
        public bool                     isInStorage;
        public bool                     isLocked;
        public bool                     isBusiness;
        public bool                     isIndustry;
        public bool                     isHouse;
        public bool                     isInWorldEvent;
        public bool                     isCivicBuilding;
        public bool                     isLandmark;
        public bool                     isHouseContainer;
        public bool                     isBusinessContainer;
    }
}
