/*
 * Describes a loot entry tied to an item: two item ids, a change event name, a time window, a
 * level range, optional arrays of quest ids and loot entry keys, and an active world event id. The
 * fields are numbered 1 to 11 in declaration order. The two arrays start null and are not marked
 * required, while every other field is required and always written. ItemLootDictionaryMessage
 * holds these entries by int key.
 */
namespace Belsavel
{
  namespace Loot
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemLootMessage")]
    public partial class ItemLootMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// secondaryItemId is required, so it is written even when it is 0. Nothing here gives 0 any
      /// special meaning.
      /// </summary>
      private int _secondaryItemId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"secondaryItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int secondaryItemId
      {
        get { return _secondaryItemId; }
        set { _secondaryItemId = value; }
      }

      private string _changeEvent = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"changeEvent", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string changeEvent
      {
        get { return _changeEvent; }
        set { _changeEvent = value; }
      }

      /// <summary>
      /// The array starts null, and protobuf-net creates it only when field 5 appears, so an entry
      /// with no quest ids reads back as null rather than an empty array. IsPacked is not set, so
      /// each id is written as its own plain varint.
      /// </summary>
      private int[] _activeQuestIds = null;
      [global::ProtoBuf.ProtoMember(5, Name=@"activeQuestIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] activeQuestIds
      {
        get { return _activeQuestIds; }
        set { _activeQuestIds = value; }
      }

      /// <summary>
      /// startTime and endTime are 32-bit ints, and nothing here checks that start comes before
      /// end.
      /// </summary>
      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private int _maxLevel = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }

      /// <summary>
      /// Follows the same null-by-default rule as activeQuestIds: if no keys appear on the wire,
      /// the array stays null.
      /// </summary>
      private string[] _lootEntryKeys = null;
      [global::ProtoBuf.ProtoMember(10, Name=@"lootEntryKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] lootEntryKeys
      {
        get { return _lootEntryKeys; }
        set { _lootEntryKeys = value; }
      }

      private int _activeWorldEventId = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"activeWorldEventId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int activeWorldEventId
      {
        get { return _activeWorldEventId; }
        set { _activeWorldEventId = value; }
      }

    }

  }
}
