/*
 * Carries only the optional shared header and names a controller in Belsavel.Game rather than
 * Belsavel.DisplayNotice. The name is a property without ProtoMember, so only the header travels
 * on the wire.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FBLoginNoticeMessage")]
    public partial class FBLoginNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.Game.FBLoginViewController"; }
      }

    }

  }
}
