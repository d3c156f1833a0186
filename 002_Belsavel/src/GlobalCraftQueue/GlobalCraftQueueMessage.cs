/*
 * Definition of a global craft queue: its id, name, category pair, the crafts it can make, slot
 * limits and the cost to unlock a slot. CanQueueMakeCraft checks the crafts array, and
 * UnlockSlotFavorCost reads the unlock cost. Through IGlobalCraftQueueMessage, code can reach this
 * message via BaseGlobalCraftQueue and ask for the unlock cost.
 */
namespace Belsavel
{
  namespace GlobalCraftQueue
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GlobalCraftQueueMessage")]
    public partial class GlobalCraftQueueMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.GlobalCraftQueue.IGlobalCraftQueueMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private int _category = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int category
      {
        get { return _category; }
        set { _category = value; }
      }

      private int _subcategory = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"subcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subcategory
      {
        get { return _subcategory; }
        set { _subcategory = value; }
      }

      /// <summary>
      /// Null by default rather than empty; CanQueueMakeCraft treats null as a queue that makes no
      /// crafts.
      /// </summary>
      private int[] _crafts = null;
      [global::ProtoBuf.ProtoMember(5, Name=@"crafts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] crafts
      {
        get { return _crafts; }
        set { _crafts = value; }
      }

      /// <summary>
      /// Holds the slot cap, paired with initialQueueSlots below; both are required and written
      /// even when they are 0.
      /// </summary>
      private int _maxQueueSlots = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxQueueSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxQueueSlots
      {
        get { return _maxQueueSlots; }
        set { _maxQueueSlots = value; }
      }

      private int _initialQueueSlots = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"initialQueueSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int initialQueueSlots
      {
        get { return _initialQueueSlots; }
        set { _initialQueueSlots = value; }
      }

      /// <summary>
      /// Optional and null by default; UnlockSlotFavorCost returns 0 while it is null.
      /// </summary>
      private global::Belsavel.Currency.CostMessage _queueSlotUnlockCost = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"queueSlotUnlockCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.CostMessage queueSlotUnlockCost
      {
        get { return _queueSlotUnlockCost; }
        set { _queueSlotUnlockCost = value; }
      }

      /// <summary>
      /// Returns this same instance, so IGlobalCraftQueueMessage callers get this object, and
      /// changes made through it affect this message.
      /// </summary>
      public global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage BaseGlobalCraftQueue
      {
        get { return this; }
      }

      public bool CanQueueMakeCraft(int craftId)
      {
        // A linear search with Array.IndexOf that returns false when crafts is null. Example: with
        // crafts {4, 7}, craftId 7 gives index 1, so the result is true; craftId 5 gives -1, so it
        // is false. Duplicates in crafts do not change the result.
        return crafts != null && global::System.Array.IndexOf(crafts, craftId) >= 0;
      }

      public int UnlockSlotFavorCost(int currentNumSlots)
      {
        // Returns the favorCost of queueSlotUnlockCost, or 0 when no cost is set.
        return queueSlotUnlockCost == null ? 0 : queueSlotUnlockCost.favorCost;
      }

    }

  }
}
