/*
 * Shows the result of a currency purchase: the item image and a localized amount line, choosing
 * the favor or the coin wording and sound. Configure also plays the matching purchase sound, so
 * each call plays it again.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Audio;
using Belsavel.Shop;

namespace Belsavel.Game
{
    public class CurrencyShopConfirmationViewConfig
    {
        public string itemImagePath;
        public int itemAmount;
        public bool isFavor;
    }
    
    public class CurrencyShopConfirmationView : MonoBehaviour, IConfigurable<CurrencyShopConfirmationViewConfig>
    {
        [SerializeField]
        Image _itemImage;

        [SerializeField]
        FontController _itemPurchased;

        const string kPurchaseCoinsAudioAction = "purchaseCoins";
        const string kPurchaseFavorAudioAction = "purchaseGems";

        public void Configure(CurrencyShopConfirmationViewConfig config)
        {
            _itemImage.AsyncLoadSprite(config.itemImagePath);

            // isFavor picks both the message format and the audio action. The amount uses n0, so
            // 2500 shows as 2,500 in an English culture.
            if (config.isFavor)
            {
                _itemPurchased.text = string.Format(AppSharedStrings.CurrencyPurchaseFavorAmountConfirmation, config.itemAmount.ToString("n0"));
                Singleton<AudioController>.Instance.PlaySFXForAction(kPurchaseFavorAudioAction);
            }
            else
            {
                _itemPurchased.text = string.Format(AppSharedStrings.CurrencyPurchaseCurrencyAmountConfirmation, config.itemAmount.ToString("n0"));
                Singleton<AudioController>.Instance.PlaySFXForAction(kPurchaseCoinsAudioAction);
            }
        }
    }
}
