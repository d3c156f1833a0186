/*
 * Pairs an elapsed value with a message key for one scheduled reminder notification. The key is
 * optional and null by default, while reminderElapsed is required and always written, even at 0.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppReminderNotificationScheduleMessage")]
    public partial class AppReminderNotificationScheduleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Stored as a plain int; nothing in this class fixes its unit or range.
      /// </summary>
      private int _reminderElapsed = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"reminderElapsed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int reminderElapsed
      {
        get { return _reminderElapsed; }
        set { _reminderElapsed = value; }
      }

      private string _notificationMessageKey = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notificationMessageKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string notificationMessageKey
      {
        get { return _notificationMessageKey; }
        set { _notificationMessageKey = value; }
      }

    }

  }
}
