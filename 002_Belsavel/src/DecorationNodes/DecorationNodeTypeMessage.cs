/*
 * Groups weighted node entries under one decoration node type; DecorationNodeTypeListMessage maps
 * string keys to instances of this message.
 */
namespace Belsavel
{
  namespace DecorationNodes
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DecorationNodeTypeMessage")]
    public partial class DecorationNodeTypeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty list, so callers can iterate or add without a null check. The backing
      /// field has two underscores and the property one; the wire name follows the property.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> __decorationNodeTypeEntries = new global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"_decorationNodeTypeEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> _decorationNodeTypeEntries
      {
        get { return __decorationNodeTypeEntries; }
        set { __decorationNodeTypeEntries = value; }
      }

    }

  }
}
