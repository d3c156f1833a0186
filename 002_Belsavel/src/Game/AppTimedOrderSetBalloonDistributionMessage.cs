/*
 * Wraps one list of floats as its own message, because protobuf cannot repeat a repeated field
 * directly. AppTimedOrderSetBalloonDistributionsMessage keeps a list of these to form a list of
 * lists.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTimedOrderSetBalloonDistributionMessage")]
    public partial class AppTimedOrderSetBalloonDistributionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::System.Collections.Generic.List<float> _distribution = new global::System.Collections.Generic.List<float>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"distribution", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public global::System.Collections.Generic.List<float> distribution
      {
        get { return _distribution; }
        set { _distribution = value; }
      }

    }

  }
}
