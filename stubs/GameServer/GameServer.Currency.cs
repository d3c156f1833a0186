// The server stand-in's answers to the currency part's requests. A store purchase (GooglePlayTransaction) is
// answered as processed: its order id, and the product id the purchase's own data (the store's JSON) names. The
// balances and items a purchase grants are the real server's to compute and are not sent back here. The social news
// (GetNews) are the content's stored "News" model, where it holds one, less the requests and gifts the user's kept
// change events accepted (AcceptRequest) or collected (CollectAndResendGift).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Shop;
using Belsavel.Social.ChangeEvents;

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
                var newsMessage = StoredModel<NewsMessage>(kNewsKey);
                var handled = StoredChangeEvents().Select(held => held.GetContainedMessage()).ToList();
                var accepted = handled.OfType<AcceptRequestChangeEventMessage>().SelectMany(accept => accept.requestIds).ToList();
                var collected = handled.OfType<CollectAndResendGiftChangeEventMessage>().SelectMany(collect => collect.giftIds).ToList();
                newsMessage.receivedRequests.RemoveAll(received => accepted.Contains(received.requestId));
                newsMessage.receivedGifts.RemoveAll(gift => collected.Contains(gift.giftId));
                AddModel(response, kNewsKey, newsMessage);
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
