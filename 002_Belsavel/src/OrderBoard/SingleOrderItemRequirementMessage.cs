/*
 * One item requirement of an order: an item id, a fulfilled count and a required count, all
 * required varints.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SingleOrderItemRequirementMessage")]
    public partial class SingleOrderItemRequirementMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// This class does not keep fulfilledCount within requiredCount; for example 3 fulfilled of 5
      /// required leaves 2 outstanding, but 6 of 5 is stored just the same.
      /// </summary>
      private int _fulfilledCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fulfilledCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fulfilledCount
      {
        get { return _fulfilledCount; }
        set { _fulfilledCount = value; }
      }

      private int _requiredCount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCount
      {
        get { return _requiredCount; }
        set { _requiredCount = value; }
      }

    }

  }
}
