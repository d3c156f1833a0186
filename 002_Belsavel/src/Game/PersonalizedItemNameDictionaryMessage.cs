using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class PersonalizedItemNameDictionaryMessage : ProtobufDictionary<System.String, StringArrayMessage>
    {
    }
}
