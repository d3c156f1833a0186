/*
 * Collects notices in one list typed as object, so readers must test each entry for a concrete
 * message type or for INoticeMessage before use; the list starts empty, not null, unless
 * reassigned.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DisplayNoticesMessage")]
    public partial class DisplayNoticesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<object> _displayNotices = new global::System.Collections.Generic.List<object>();
      [global::ProtoBuf.ProtoMember(1, Name=@"displayNotices", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<object> displayNotices
      {
        get { return _displayNotices; }
        set { _displayNotices = value; }
      }

    }

  }
}
