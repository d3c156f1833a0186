/*
 * Groups the summaries for one board, identified by boardId in tag 1, with each
 * BoardItemSummaryMessage entry carried in the repeated tag 2.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BoardItemSummariesMessage")]
    public partial class BoardItemSummariesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _boardId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"boardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int boardId
      {
        get { return _boardId; }
        set { _boardId = value; }
      }

      /// <summary>
      /// Starts empty, not null. An empty list writes nothing under tag 2, and reading such a
      /// message leaves this fresh list empty.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> _summaries = new global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>();
      [global::ProtoBuf.ProtoMember(2, Name=@"summaries", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> summaries
      {
        get { return _summaries; }
        set { _summaries = value; }
      }

    }

  }
}
