using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class AppTimedOrderSetBalloonDistributionsDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage>
    {
    }
}
