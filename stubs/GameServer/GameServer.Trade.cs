// The server stand-in's answers to the trade part's requests, from the content's stored data, with no game rules: the
// trading post asked for is the content's (its offers are the real server's to choose), made at the time it is asked
// for; a side shop asked for is the content's side shop, but none while the digest the client names is that shop's:
// the client holds the shop sent at login, with what the user's change events did to it since.
using System;
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Game.Trade;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        partial void AnswerTrade(IAPIRequest request, ResponseMessage response)
        {
            if (request is GetTradingPostMessage)
            {
                var tradingPost = StoredModel<TradingPostMessage>("TradingPost");
                tradingPost.creationTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                AddModel(response, "TradingPost", tradingPost);
            }
            else if (request is GetSideShopMessage)
            {
                var sideShop = StoredModel<SideShopMessage>("UserSideShop");
                if (((GetSideShopMessage)request).sideShopDigest != sideShop.digest)
                {
                    AddModel(response, "UserSideShop", sideShop);
                }
            }
        }

        T StoredModel<T>(string key) where T : ProtobufMessage
        {
            byte[] stored = _content.modelValues[Array.IndexOf(_content.modelKeys, key)];
            return (T)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(stored).GetContainedMessage();
        }

        static void AddModel(ResponseMessage response, string key, ProtobufMessage model)
        {
            response.modelKeys = (response.modelKeys ?? new string[0]).Concat(new[] { key }).ToArray();
            response.modelValues = (response.modelValues ?? new byte[0][]).Concat(new[] { new SelfDescribingProtobufMessage(model).Serialize() }).ToArray();
        }
    }
}
