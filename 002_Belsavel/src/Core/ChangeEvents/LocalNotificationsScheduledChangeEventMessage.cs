/*
 * Reports scheduled local notifications with the same layout as the canceled event: the generic
 * header in field 1 and an optional string-to-int dictionary in field 2, attached through its
 * setter.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LocalNotificationsScheduledChangeEventMessage")]
    public partial class LocalNotificationsScheduledChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh header, so ChangeEventMessage is non-null on a new instance.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      /// <summary>
      /// Null by default and optional, so field 2 is omitted until a dictionary is assigned; an
      /// empty dictionary object is still written, unlike null.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage _notifications = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"notifications", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage notifications
      {
        get { return _notifications; }
        set { _notifications = value; }
      }

    }

  }
}
