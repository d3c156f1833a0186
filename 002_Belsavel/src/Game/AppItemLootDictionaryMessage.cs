using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class AppItemLootDictionaryMessage : ProtobufDictionary<System.Int32, Belsavel.Game.AppItemLootMessage>
    {
    }
}
