using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class AppItemLootDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.AppItemLootMessage>
    {
    }
}
