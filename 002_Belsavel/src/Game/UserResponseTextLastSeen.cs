/*
 * Maps int keys to long values through its base type, constructed either empty or from a
 * Dictionary<int, long>.
 */
using System;
using ProtoBuf;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game
{
    public partial class UserResponseTextLastSeen : ProtobufDictionary<System.Int32, System.Int64>
    {
        public UserResponseTextLastSeen() {}

        public UserResponseTextLastSeen(System.Collections.Generic.Dictionary<int, long> data) : base(data) {}
    }
}
