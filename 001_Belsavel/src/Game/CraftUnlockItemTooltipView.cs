/*
 * Holds a craft's display name and flavor text, and copies them into two font labels when a
 * tooltip view is configured.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// This is plain data that the tooltip controller builds each time it shows the tooltip. No
    /// field is validated here.
    /// </summary>
    public class CraftUnlockItemTooltipViewConfig
    {
        public string craftName;
        public string craftFlavorText;
    }

    public class CraftUnlockItemTooltipView : MonoBehaviour, IConfigurable<CraftUnlockItemTooltipViewConfig>
    {
        [SerializeField]
        FontController _nameLabel = null;

        [SerializeField]
        FontController _flavorLabel = null;

        public void Configure(CraftUnlockItemTooltipViewConfig config)
        {
            _nameLabel.text = config.craftName;
            _flavorLabel.text = config.craftFlavorText;
        }
    }
}
