using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class CityHallLevelDictionaryMessage : ProtobufDictionary<System.Int32, System.Object>
    {
    }
}
