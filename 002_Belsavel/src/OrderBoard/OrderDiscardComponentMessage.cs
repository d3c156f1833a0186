/*
 * A component holding one required flag recording whether the previous order was discarded.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderDiscardComponentMessage")]
    public partial class OrderDiscardComponentMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts false and, being required, is written even when false.
      /// </summary>
      private bool _previousOrderWasDiscarded = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"previousOrderWasDiscarded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool previousOrderWasDiscarded
      {
        get { return _previousOrderWasDiscarded; }
        set { _previousOrderWasDiscarded = value; }
      }

    }

  }
}
