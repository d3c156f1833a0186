/*
 * Holds the state of one global craft queue: its id, how many slots are unlocked, a start time and
 * the craft in each slot. UserGlobalCraftQueueDictionaryMessage keeps such messages under int
 * keys. The craft list is stored once under tag 3 and exposed twice, through _queueCrafts for the
 * serializer and through the untagged queueCrafts alias for callers, so both see the same List.
 */
namespace Belsavel
{
  namespace GlobalCraftQueue
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGlobalCraftQueueMessage")]
    public partial class UserGlobalCraftQueueMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _craftQueueId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"craftQueueId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftQueueId
      {
        get { return _craftQueueId; }
        set { _craftQueueId = value; }
      }

      private int _unlockedSlots = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"unlockedSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int unlockedSlots
      {
        get { return _unlockedSlots; }
        set { _unlockedSlots = value; }
      }

      /// <summary>
      /// Starts as an empty list, not null, so callers can add to a fresh message. Only the setters
      /// can make it null.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> __queueCrafts = new global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage>();
      [global::ProtoBuf.ProtoMember(3, Name=@"_queueCrafts", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> _queueCrafts
      {
        get { return __queueCrafts; }
        set { __queueCrafts = value; }
      }

      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      public global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> queueCrafts
      {
        get { return _queueCrafts; }
        set { _queueCrafts = value; }
      }

      /// <summary>
      /// Returns null rather than throwing when the list is null or the index is out of range. With
      /// three crafts, index 2 gives the last one, and 3 or -1 give null. It does not check the
      /// index against unlockedSlots.
      /// </summary>
      public global::Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage CraftStateAtIndex(int slotIndex)
      {
        if (_queueCrafts == null || slotIndex < 0 || slotIndex >= _queueCrafts.Count)
        {
          return null;
        }
        return _queueCrafts[slotIndex];
      }

    }

  }
}
