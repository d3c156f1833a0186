/*
 * A plain holder passing a tooltip controller plus category and lock flags; with no constructor,
 * the flags start false and the controller null.
 */
using UnityEngine;
using Belsavel.UI;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Game {
    public class ItemInfoTooltipViewConfig {
        public ItemInfoTooltipViewController controller;
        public bool isBusiness;
        public bool isIndustry;
        public bool isHouse;
        public bool isCivicBuilding;
        public bool isLandmark;
        public bool isHouseContainer;
        public bool isBusinessContainer;
        public bool isLocked;
    }
}
