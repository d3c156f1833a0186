using System;
using ProtoBuf;

namespace Belsavel.Game
{
    partial class UserResponseTextLastSeen : ProtobufDictionary<System.Int32, System.Int64>
    {
    }
}
