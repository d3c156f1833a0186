/*
 * Describes one order inside a repair-order-set stage: an order id, an item id, a fixed count, a
 * variable count range given by a minimum and maximum, and a float inventory multiplier. All six
 * fields are required, so each is written even at its default of 0 or 0.0.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppRepairOrderSetOrderEntityMessage")]
    public partial class AppRepairOrderSetOrderEntityMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _orderId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderId
      {
        get { return _orderId; }
        set { _orderId = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _fixedCount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"fixedCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fixedCount
      {
        get { return _fixedCount; }
        set { _fixedCount = value; }
      }

      /// <summary>
      /// variableMinCount and variableMaxCount are stored as separate fields; nothing here compares
      /// them or combines them with fixedCount.
      /// </summary>
      private int _variableMinCount = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"variableMinCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int variableMinCount
      {
        get { return _variableMinCount; }
        set { _variableMinCount = value; }
      }

      private int _variableMaxCount = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"variableMaxCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int variableMaxCount
      {
        get { return _variableMaxCount; }
        set { _variableMaxCount = value; }
      }

      /// <summary>
      /// FixedSize writes the float as four raw bytes, so a value such as 1.5 costs the same as 0.
      /// Unlike the int fields, it is never encoded as a varint.
      /// </summary>
      private float _variableInventoryMultiplier = default(float);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"variableInventoryMultiplier", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float variableInventoryMultiplier
      {
        get { return _variableInventoryMultiplier; }
        set { _variableInventoryMultiplier = value; }
      }

    }

  }
}
