/*
 * Shows a bundle pack entry in the currency shop from a config filled in by its controller: title,
 * countdown, optional image and optional discount badge. Pressing the entry calls the controller
 * stored during Configure.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Audio;
using Belsavel.BundlePacks;

namespace Belsavel.Game
{
    public class CurrencyShopBundleConfig
    {
        public long TimeLeft;
        public string Title;
        public string ImagePath;
        public CurrencyShopBundlePackViewController controller;
        public int DisplayedDiscount;
    }

    public class CurrencyShopBundlePackView : MonoBehaviour, IConfigurable<CurrencyShopBundleConfig>
    {
        [SerializeField]
        FontController _bundlePackTitle;

        [SerializeField]
        CountdownLabel _bundlePackTimer;

        [SerializeField]
        Image _bundlePackImage;

        [SerializeField]
        FontController _discountLabel;

        CurrencyShopBundlePackViewController _controller;

        public void Configure(CurrencyShopBundleConfig data)
        {
            _controller = data.controller;

            _bundlePackTitle.text = data.Title;
            _bundlePackTimer.SetupCountdown(data.TimeLeft);

            // An empty path leaves whatever sprite the image already has.
            if (!string.IsNullOrEmpty(data.ImagePath))
            {
                _bundlePackImage.AsyncLoadSprite(data.ImagePath);
            }

            // The discount label is optional on the prefab. When it is assigned, it is shown only
            // for a discount above 0, with the value formatted into the localized percent-off
            // string; for example, 20 fills the string's first placeholder with 20.
            if (_discountLabel != null)
            {
                if (data.DisplayedDiscount > 0)
                {
                    _discountLabel.gameObject.SetActive(true);
                    var text = string.Format(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("BUNDLEPACKS:PERCENT_OFF"), data.DisplayedDiscount);
                    _discountLabel.text = text;
                }
                else
                {
                    _discountLabel.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Requires Configure to have run first, since it forwards to the stored controller.
        /// </summary>
        public void OnBundlePackButtonPressed()
        {
            _controller.OnBundlePackButtonPressed();
        }
    }
}
