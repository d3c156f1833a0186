/*
 * Carries two on/off sound preferences as a protobuf-net message; both are required, so each is
 * written even when false.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SoundSettingsMessage")]
    public partial class SoundSettingsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Both flags default to false, so a newly built instance has music and effects off until
      /// they are assigned.
      /// </summary>
      private bool _isMusicSoundEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isMusicSoundEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isMusicSoundEnabled
      {
        get { return _isMusicSoundEnabled; }
        set { _isMusicSoundEnabled = value; }
      }

      private bool _isEffectsSoundEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isEffectsSoundEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isEffectsSoundEnabled
      {
        get { return _isEffectsSoundEnabled; }
        set { _isEffectsSoundEnabled = value; }
      }

    }

  }
}
