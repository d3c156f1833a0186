using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class CityHallLevelDictionaryMessage : ProtobufDictionary<System.Int32, System.Object>
    {
    }
}
