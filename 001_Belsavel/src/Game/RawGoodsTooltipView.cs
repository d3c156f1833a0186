/*
 * Tooltip component for a raw good, showing its name and the city hall level that unlocks it.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsTooltipViewConfig
    {
        public string   itemName;

        public int      lockedCityHallLevel;
    }

    public class RawGoodsTooltipView : MonoBehaviour, IConfigurable<RawGoodsTooltipViewConfig>
    {
        [SerializeField]
        FontController  _itemName;

        [SerializeField]
        FontController _lockedText;

        /// <summary>
        /// The controller uses this as the tooltip offset only when no direction is given.
        /// </summary>
        public Vector2 Offset = new Vector2(-20f, 20f);

        public void Configure(RawGoodsTooltipViewConfig config)
        {
            _itemName.text = config.itemName;
            _lockedText.text = config.lockedCityHallLevel.ToString();
        }
    }
}
