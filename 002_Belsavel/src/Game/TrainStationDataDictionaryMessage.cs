using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class TrainStationDataDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.TrainStationDataMessage>
    {
    }
}
