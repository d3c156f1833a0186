using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    partial class PersonalizedItemNameDictionaryMessage : ProtobufDictionary<System.String, StringArrayMessage>
    {
    }
}
