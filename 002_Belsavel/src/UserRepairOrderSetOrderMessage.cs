/*
 * Defines a protobuf-net contract for one order with four required ints: order id, required item
 * id, required count and fulfilled count. All four start at 0 and are always written.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserRepairOrderSetOrderMessage")]
    public partial class UserRepairOrderSetOrderMessage
    {
      private int _orderId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderId
      {
        get { return _orderId; }
        set { _orderId = value; }
      }

      private int _requiredItemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requiredItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredItemId
      {
        get { return _requiredItemId; }
        set { _requiredItemId = value; }
      }

      private int _requiredCount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCount
      {
        get { return _requiredCount; }
        set { _requiredCount = value; }
      }

      /// <summary>
      /// Nothing here ties this value to requiredCount; any int, whether above requiredCount or
      /// negative, is stored and written as is.
      /// </summary>
      private int _fulfilledCount = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fulfilledCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fulfilledCount
      {
        get { return _fulfilledCount; }
        set { _fulfilledCount = value; }
      }

    }

  }
}
