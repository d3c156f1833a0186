using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class UserResponseTextLastSeen : ProtobufDictionary<System.Int32, System.Int64>
    {
    }
}
