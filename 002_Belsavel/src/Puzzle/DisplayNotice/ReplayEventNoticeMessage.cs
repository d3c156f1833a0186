/*
 * Notice payload for a replay event: an optional DisplayNoticeMessage, the rank and league as
 * required ints, and an optional reward list.
 */
namespace Belsavel
{
  namespace Puzzle.DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventNoticeMessage")]
    public partial class ReplayEventNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Optional and null by default, so a notice without display data serializes only the
      /// remaining fields.
      /// </summary>
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      /// <summary>
      /// Required ints are always written, so a rank of 0 is sent explicitly rather than omitted.
      /// </summary>
      private int _rank = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }

      private int _league = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int league
      {
        get { return _league; }
        set { _league = value; }
      }

      /// <summary>
      /// Null means no rewards field on the wire, whereas an empty PuzzleItemRewardListMessage is a
      /// distinct non-null value.
      /// </summary>
      private global::Belsavel.Puzzle.PuzzleItemRewardListMessage _rewards = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Puzzle.PuzzleItemRewardListMessage rewards
      {
        get { return _rewards; }
        set { _rewards = value; }
      }

    }

  }
}
