/*
 * Builds and sends IAP tracking rows for the currency shop and the gem upsell. CreateTrack fills
 * the fields both share, including the item's id, product, price and currency when an item is
 * given. Each public method then adds its own fields and sends the row. If the logger returns no
 * track object, nothing is sent.
 */
using System.Collections.Generic;
using Belsavel.CurrencyShop;
using Belsavel.JalneLio;

namespace Belsavel.Game {
    /// <summary>
    /// Logs the steps of the two gem purchase funnels, the currency shop and the gem upsell, as
    /// IAP rows. The upsell's view detail and target item are set by whoever opens it.
    /// </summary>
    public static class IAPTrackUtils {
        /// <summary>
        /// Each of these is used as both the channel and the view name of the row.
        /// </summary>
        public const string kViewCurrencyShop = "CurrencyShop";
        public const string kViewGemUpsell = "NotEnoughGems";

        /// <summary>
        /// Static and kept between calls, so every upsell row that includes view detail carries
        /// whatever values were set last.
        /// </summary>
        public static string NotEnoughGemsViewDetail { get; set; }
        public static int TargetItemId { get; set; }

        public static void LogCurrencyShopIAP(string action, string status, bool isFunnelStart, List<string> packagesSurfaced, ICurrencyShopItem item) {
            JalneLioIAPTrackData track = CreateTrack(kViewCurrencyShop, action, status, isFunnelStart, packagesSurfaced, item);
            if (track == null) {
                return;
            }
            track.Send();
        }

        /// <summary>
        /// With includeViewDetail the row carries what the upsell was opened for.
        /// </summary>
        public static void LogGemUpsellIAP(string action, string status, bool isFunnelStart, List<string> packagesSurfaced, ICurrencyShopItem item, int gemsNeeded, string errorInfo, bool includeViewDetail) {
            JalneLioIAPTrackData track = CreateTrack(kViewGemUpsell, action, status, isFunnelStart, packagesSurfaced, item);
            if (track == null) {
                return;
            }
            // Overwrites the item price that CreateTrack set, so the row's cost is the number of
            // gems needed, not the price of the pack.
            track.CurrencyCost = gemsNeeded;
            track.ErrorInfo = errorInfo;
            if (includeViewDetail) {
                track.ViewDetail = NotEnoughGemsViewDetail;
                track.TargetItemId = TargetItemId;
            }
            track.Send();
        }

        private static JalneLioIAPTrackData CreateTrack(string viewName, string action, string status, bool isFunnelStart, List<string> packagesSurfaced, ICurrencyShopItem item) {
            JalneLioIAPTrackData track = S8Logger.Instance.GetTrackDataWithCategory<JalneLioIAPTrackData>(S8Logger.CAT_IAP);
            if (track == null) {
                return null;
            }
            track.Channel = viewName;
            track.ViewName = viewName;
            track.Action = action;
            track.Status = status;
            track.IsFunnelStart = isFunnelStart;
            track.PackagesSurfaced = packagesSurfaced;
            if (item != null) {
                track.ItemId = item.ItemId;
                track.PackageName = item.ProductId;
                track.CurrencyCost = item.Price;
                track.CurrencyType = item.PriceCurrencyName;
            }
            return track;
        }
    }
}
