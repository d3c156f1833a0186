/*
 * Carries a repeated list of BoardItemSummariesMessage entries under field 1. The list starts
 * empty rather than null, so readers can iterate it without a null check unless a caller assigns
 * null through the setter. An empty list writes nothing to the wire.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemSummariesMessage")]
    public partial class ItemSummariesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummariesMessage> _boardSummaries = new global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummariesMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"boardSummaries", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummariesMessage> boardSummaries
      {
        get { return _boardSummaries; }
        set { _boardSummaries = value; }
      }

    }

  }
}
