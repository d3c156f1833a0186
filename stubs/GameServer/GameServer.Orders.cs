// The server stand-in's answers to the orders part's requests. The orders the real server picks are its own to
// compute; here they are plain stored data, models of the content: a refill or reset of the order buffer is answered
// with the content's refill ("UserRefillBufferedOrders"), a timed order set asked for with the content's timed order
// set ("TimedOrderList").
using System;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Game.TimedOrderset;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        partial void AnswerOrders(IAPIRequest request, ResponseMessage response)
        {
            if (request is OrderManagerRefillBufferedOrdersMessage || request is OrderManagerResetBufferedOrdersMessage)
            {
                AnswerContentModel(response, "UserRefillBufferedOrders");
            }
            else if (request is TimedOrderRequestOrderMessage)
            {
                AnswerContentModel(response, "TimedOrderList");
            }
        }

        /// <summary>
        /// Adds the content's model of that key, where it holds one, to the response's models.
        /// </summary>
        void AnswerContentModel(ResponseMessage response, string key)
        {
            int i = Array.IndexOf(_content.modelKeys, key);
            if (i < 0)
            {
                return;
            }
            response.modelKeys = new[] { key };
            response.modelValues = new[] { _content.modelValues[i] };
        }
    }
}
