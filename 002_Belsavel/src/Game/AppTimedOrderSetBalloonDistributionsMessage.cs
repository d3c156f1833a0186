/*
 * Holds a list of float-list messages, giving a two-level structure such as [[1.0, 2.0], [3.0]],
 * in which each inner list can have its own length.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTimedOrderSetBalloonDistributionsMessage")]
    public partial class AppTimedOrderSetBalloonDistributionsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Empty and non-null after construction; each nested distribution message is read into it in
      /// wire order.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> _distributions = new global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"distributions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> distributions
      {
        get { return _distributions; }
        set { _distributions = value; }
      }

    }

  }
}
