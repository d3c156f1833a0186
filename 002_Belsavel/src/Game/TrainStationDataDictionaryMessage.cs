using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class TrainStationDataDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.TrainStationDataMessage>
    {
    }
}
