/*
 * Carries app configuration as a protobuf message: a required build environment enum and two
 * optional strings that override the device identifier and the connect URL. Field numbers jump
 * from 1 to 6, so numbers 2 to 5 are not mapped to any property of this type.
 */
namespace Belsavel
{
  namespace Core.Initialization
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppConfigFieldsMessage")]
    public partial class AppConfigFieldsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// The enum travels as a plain varint of its numeric value, so renumbering BuildEnvironment
      /// members changes what stored data means.
      /// </summary>
      private global::Belsavel.Core.Initialization.BuildEnvironment _environment = default(global::Belsavel.Core.Initialization.BuildEnvironment);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"environment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Core.Initialization.BuildEnvironment environment
      {
        get { return _environment; }
        set { _environment = value; }
      }

      private string _customDeviceIdentifier = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"customDeviceIdentifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string customDeviceIdentifier
      {
        get { return _customDeviceIdentifier; }
        set { _customDeviceIdentifier = value; }
      }

      private string _customConnectUrl = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"customConnectUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string customConnectUrl
      {
        get { return _customConnectUrl; }
        set { _customConnectUrl = value; }
      }

    }

  }
}
