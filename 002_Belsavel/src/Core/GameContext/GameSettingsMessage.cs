/*
 * Holds one required flag, isHintsEnabled, at field 1; because it is required, false is still sent
 * as two bytes (tag 0x08, then value 0).
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameSettingsMessage")]
    public partial class GameSettingsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private bool _isHintsEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isHintsEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isHintsEnabled
      {
        get { return _isHintsEnabled; }
        set { _isHintsEnabled = value; }
      }

    }

  }
}
