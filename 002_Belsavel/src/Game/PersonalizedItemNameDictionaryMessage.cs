using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class PersonalizedItemNameDictionaryMessage : ProtobufDictionary<System.String, StringArrayMessage>
    {
    }
}
