/*
 * Shows a locked raw-goods queue's name and the city hall level needed to unlock it, both taken
 * straight from the config.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class RawGoodsLockedSliderView : MonoBehaviour, IConfigurable<RawGoodsLockedSliderViewConfig>
    {
        [SerializeField]
        private FontController   _nameText;
        [SerializeField]
        private FontController   _levelText;

        public void Configure(RawGoodsLockedSliderViewConfig config)
        {
            _nameText.text = config.Name;
            _levelText.text = config.LevelNeeded.ToString();
        }
    }
}
