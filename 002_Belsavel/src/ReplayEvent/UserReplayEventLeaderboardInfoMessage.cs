/*
 * Holds a player's leaderboard league as a single required int under tag 1.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel
{
  namespace ReplayEvent
  {
    /// <summary>
    /// The player's standing in replay event leaderboards: 1 league.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserReplayEventLeaderboardInfoMessage")]
    public partial class UserReplayEventLeaderboardInfoMessage : ProtobufMessage
    {
      private int _league = default(int);
      /// <summary>
      /// Being required, league 0 is still written, so a reader always finds the field. A negative
      /// league would cost ten bytes as a TwosComplement varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int league
      {
        get { return _league; }
        set { _league = value; }
      }

    }

  }
}
