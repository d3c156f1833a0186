/*
 * Extends a shared GlobalCraftQueueMessage with a city hall level requirement and an optional
 * per-slot favor cost table, both as protobuf-net members. UnlockSlotFavorCost checks the app
 * table first and falls back to the base message, so an entry here replaces the base price for
 * that slot count.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppGlobalCraftQueueMessage")]
    public partial class AppGlobalCraftQueueMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.GlobalCraftQueue.IGlobalCraftQueueMessage
    {
      private global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage __baseMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage _baseMessage
      {
        get { return __baseMessage; }
        set { __baseMessage = value; }
      }

      private int _requiredCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requiredCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCityHallLevel
      {
        get { return _requiredCityHallLevel; }
        set { _requiredCityHallLevel = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _unlockSlotFavorSchedule = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unlockSlotFavorSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage unlockSlotFavorSchedule
      {
        get { return _unlockSlotFavorSchedule; }
        set { _unlockSlotFavorSchedule = value; }
      }

      public global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage BaseGlobalCraftQueue
      {
        get { return __baseMessage; }
      }

      /// <summary>
      /// Looks up currentNumSlots in the app schedule first. With a schedule of {3: 50}, a call
      /// with 3 returns 50, a call with 4 goes to the base message, and with no base message the
      /// result is 0.
      /// </summary>
      public int UnlockSlotFavorCost(int currentNumSlots)
      {
        int favorCost;
        if (_unlockSlotFavorSchedule != null && _unlockSlotFavorSchedule.data.TryGetValue(currentNumSlots, out favorCost))
        {
          return favorCost;
        }
        // A missing base message yields 0 rather than throwing.
        return __baseMessage == null ? 0 : __baseMessage.UnlockSlotFavorCost(currentNumSlots);
      }

    }

  }
}
