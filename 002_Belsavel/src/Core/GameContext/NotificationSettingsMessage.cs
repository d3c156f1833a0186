/*
 * Wraps the single required flag isAllLocalNotificationEnabled at field 1; as a required member,
 * false is written rather than skipped, which takes two bytes.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotificationSettingsMessage")]
    public partial class NotificationSettingsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private bool _isAllLocalNotificationEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"isAllLocalNotificationEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isAllLocalNotificationEnabled
      {
        get { return _isAllLocalNotificationEnabled; }
        set { _isAllLocalNotificationEnabled = value; }
      }

    }

  }
}
