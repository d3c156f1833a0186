/*
 * Carries a world event notice with the same four fields and tags as the basic dynamic notice
 * (display notice, version string, required end time, prefab name); it differs only in the
 * controller class name it reports. Null reference fields are left out when serialized, while
 * endTime is always written, even as zero.
 */
namespace Belsavel
{
  namespace Game.DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppDynamicWorldEventNoticeMessage")]
    public partial class AppDynamicWorldEventNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      private string _displayNoticeVersion = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"displayNoticeVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string displayNoticeVersion
      {
        get { return _displayNoticeVersion; }
        set { _displayNoticeVersion = value; }
      }

      /// <summary>
      /// A plain int on the wire, encoded as a varint; this class fixes no time unit or epoch for
      /// it.
      /// </summary>
      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      private string _prefabName = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// Constant and unserialized; it is the only thing that tells this type apart from the basic
      /// notice at run time.
      /// </summary>
      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeViewController"; }
      }

    }

  }
}
