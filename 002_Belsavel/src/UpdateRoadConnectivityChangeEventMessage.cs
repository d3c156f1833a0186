/*
 * Defines a protobuf-net contract whose only member is an optional nested change event, field 1.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UpdateRoadConnectivityChangeEventMessage")]
    public partial class UpdateRoadConnectivityChangeEventMessage
    {
      /// <summary>
      /// Starts null, and a null value encodes as an empty message.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

    }

  }
}
