using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class AppTimedOrderSetBalloonDistributionsDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage>
    {
    }
}
