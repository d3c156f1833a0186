/*
 * Carries back an event id as its only field, which is required. Here eventId is field 1, whereas
 * in the request the envelope holds field 1 and eventId is field 2.
 */
namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectEventCompletedRewardsResponseMessage")]
    public partial class CollectEventCompletedRewardsResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

    }

  }
}
