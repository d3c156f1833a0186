/*
 * Holds the data for the currency-needed dialog and applies it to that dialog's labels and images.
 * The controller fills a CurrencyNeededViewConfig, and Configure copies it onto the serialized
 * fields and keeps the controller. The action button then forwards back to that controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class CurrencyNeededViewConfig 
    {
        public CurrencyNeededViewController controller;

        public string headerText;
        public string bodyText;
        public long amount;
        public string actionText;
        public string currencyImagePath;
        public string itemPreviewImagePath;
    }

    public class CurrencyNeededView : MonoBehaviour, IConfigurable<CurrencyNeededViewConfig>
    {
        [SerializeField]
        FontController _headerLabel;

        [SerializeField]
        FontController _bodyLabel;

        [SerializeField]
        FontController _amountLabel;

        [SerializeField]
        FontController _actionLabel;

        [SerializeField]
        Image _currencyImage;

        [SerializeField]
        UI3DImage _itemPreviewImage;

        CurrencyNeededViewController _controller;

        public void Configure(CurrencyNeededViewConfig config)
        {
            _controller = config.controller;

            _headerLabel.text = config.headerText;
            _bodyLabel.text = config.bodyText;
            // n0 formats with group separators and no decimals, so 12345 shows as 12,345 in an
            // English culture.
            _amountLabel.text = config.amount.ToString("n0");
            _actionLabel.text = config.actionText;

            _currencyImage.AsyncLoadSprite(config.currencyImagePath);

            // With no preview path the preview object is hidden; otherwise it is shown and set up
            // with that path.
            if (string.IsNullOrEmpty(config.itemPreviewImagePath))
            {
                _itemPreviewImage.gameObject.SetActive(false);
            }
            else
            {
                _itemPreviewImage.gameObject.SetActive(true);
                _itemPreviewImage.Setup(config.itemPreviewImagePath);
            }
        }

        /// <summary>
        /// Needs Configure to have run first, since it calls the stored controller.
        /// </summary>
        public void OnGoToCurrenySourcePressed()
        {
            _controller.GoToCurrencySource();
        }
    }
}
