/*
 * Defines a protobuf-net contract for one stage of an order set: two int ids, a repeated list of
 * orders, and a completion flag, as fields 1 to 4.
 */
using System;
using System.Collections.Generic;

namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserRepairOrderSetStageMessage")]
    public partial class UserRepairOrderSetStageMessage
    {
      private int _orderSetId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"orderSetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderSetId
      {
        get { return _orderSetId; }
        set { _orderSetId = value; }
      }

      private int _stageId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"stageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int stageId
      {
        get { return _stageId; }
        set { _stageId = value; }
      }

      /// <summary>
      /// Initialized to an empty list, but the setter accepts null; on read a list is then created
      /// on demand, and on write no entries are emitted.
      /// </summary>
      private List<UserRepairOrderSetOrderMessage> _orderMessages = new List<UserRepairOrderSetOrderMessage>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"orderMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public List<UserRepairOrderSetOrderMessage> orderMessages
      {
        get { return _orderMessages; }
        set { _orderMessages = value; }
      }

      /// <summary>
      /// Defaults to false and is written as a one-byte varint.
      /// </summary>
      private bool _isComplete = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isComplete", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isComplete
      {
        get { return _isComplete; }
        set { _isComplete = value; }
      }

    }

  }
}
