// The server stand-in's answers to the currency part's requests. A store purchase (GooglePlayTransaction) is
// answered as processed: its order id, and the product id the purchase's own data (the store's JSON) names. The
// balances and items a purchase grants are the real server's to compute and are not sent back here. The social news
// (GetNews) are the content's stored "News" model, where it holds one.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Shop;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        const string kNewsKey = "News";

        partial void AnswerCurrency(IAPIRequest request, ResponseMessage response)
        {
            var transaction = request as GooglePlayTransactionMessage;
            if (transaction != null)
            {
                var processed = new StoreTransactionResponseMessage();
                processed.processedIds = new List<string> { transaction.id };
                processed.processedProductIds = new List<string> { PurchasedProductId(transaction.data) };
                response.callResult.returnMessage = new SelfDescribingProtobufMessage(processed);
            }
            int news = Array.IndexOf(_content.modelKeys, kNewsKey);
            if (request is GetNewsMessage && news >= 0)
            {
                response.modelKeys = new[] { kNewsKey };
                response.modelValues = new[] { _content.modelValues[news] };
            }
        }

        static string PurchasedProductId(string data)
        {
            try
            {
                using (JsonDocument purchase = JsonDocument.Parse(data ?? string.Empty))
                {
                    JsonElement productId;
                    return purchase.RootElement.TryGetProperty("productId", out productId) ? productId.GetString() : string.Empty;
                }
            }
            catch (JsonException)
            {
                return string.Empty;
            }
        }
    }
}
