/*
 * An API request that names one event by eventId and carries the shared RequestMessage envelope in
 * field 1. The envelope starts null and is written only once it is set. eventId is required and
 * written even when it is 0.
 */
namespace Belsavel
{
  namespace LimitedTimeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CollectEventCompletedRewardsMessage")]
    public partial class CollectEventCompletedRewardsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// This is field 2 because the envelope occupies field 1.
      /// </summary>
      private int _eventId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"eventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int eventId
      {
        get { return _eventId; }
        set { _eventId = value; }
      }

    }

  }
}
