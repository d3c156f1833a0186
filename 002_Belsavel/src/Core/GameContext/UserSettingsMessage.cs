/*
 * Groups a user's settings into one protobuf message: optional nested sound and notification
 * settings, plus a required multi-device flag. Both nested members start null, so callers must
 * check them before use, and the flag starts false.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserSettingsMessage")]
    public partial class UserSettingsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// No default object is created, so when field 1 is absent the property keeps whatever it
      /// held, which is null on a new instance.
      /// </summary>
      private global::Belsavel.Core.GameContext.SoundSettingsMessage _soundSettings = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"soundSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.SoundSettingsMessage soundSettings
      {
        get { return _soundSettings; }
        set { _soundSettings = value; }
      }

      /// <summary>
      /// Because the field is required, it is written even when false.
      /// </summary>
      private bool _isMultiDeviceEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isMultiDeviceEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isMultiDeviceEnabled
      {
        get { return _isMultiDeviceEnabled; }
        set { _isMultiDeviceEnabled = value; }
      }

      private global::Belsavel.Core.GameContext.NotificationSettingsMessage _notificationSettings = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"notificationSettings", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.NotificationSettingsMessage notificationSettings
      {
        get { return _notificationSettings; }
        set { _notificationSettings = value; }
      }

    }

  }
}
