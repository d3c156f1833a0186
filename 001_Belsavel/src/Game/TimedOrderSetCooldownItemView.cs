using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// One of the prizes the next timed order set may give, shown while the board cools down.
    /// </summary>
    public class TimedOrderSetCooldownItemView : MonoBehaviour, IConfigurable<TimedOrderSetCooldownItemViewConfig>, ICollectionViewElement
    {
        [SerializeField] private Image _image;

        public int Index { get; set; }

        public void Configure(TimedOrderSetCooldownItemViewConfig config)
        {
            _image.AsyncLoadSprite(config.ImageName);
        }
    }
}
