/*
 * Carries a notification-settings message as a change event, with the generic header in field 1
 * and the settings in field 2. The one-argument constructor stores the given settings, and the
 * parameterless one leaves them null.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationSettingsChangeEventMessage")]
    public partial class NotificationSettingsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Optional and null by default, so field 2 is omitted until settings are attached.
      /// </summary>
      private global::Belsavel.Core.GameContext.NotificationSettingsMessage _settingsMessage = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"settingsMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.NotificationSettingsMessage settingsMessage
      {
        get { return _settingsMessage; }
        set { _settingsMessage = value; }
      }

      public NotificationSettingsChangeEventMessage() {}

      public NotificationSettingsChangeEventMessage(global::Belsavel.Core.GameContext.NotificationSettingsMessage settingsMessage)
      {
        // Stores the given reference as it is; null is accepted and just leaves field 2 out. The
        // header keeps the fresh instance from its initializer.
        _settingsMessage = settingsMessage;
      }

    }

  }
}
