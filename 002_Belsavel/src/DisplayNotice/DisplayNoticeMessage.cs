/*
 * Holds the header fields shared by every notice type, each of which embeds it as its optional
 * tag-1 displayNotice member. All four fields are required, so a default instance still writes
 * three empty strings and a zero.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DisplayNoticeMessage")]
    public partial class DisplayNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _requiredVC = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"requiredVC", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string requiredVC
      {
        get { return _requiredVC; }
        set { _requiredVC = value; }
      }

      private string _action = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string action
      {
        get { return _action; }
        set { _action = value; }
      }

      private string _icon = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string icon
      {
        get { return _icon; }
        set { _icon = value; }
      }

      /// <summary>
      /// Held as a plain int and never decoded in this class; a negative value encodes as a
      /// ten-byte varint under TwosComplement.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

    }

  }
}
