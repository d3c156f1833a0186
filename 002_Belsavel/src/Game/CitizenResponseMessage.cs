/*
 * Describes one citizen response as a protobuf-net message of thirteen members. These are an id,
 * an optional string key, a minimum seen time interval, minimum and maximum city hall levels, an
 * unowned item id, optional active quest ids, a priority, a citizen type, an item id, a spawn item
 * category and subcategory, and a flag named readyToUpgradeCityHall. Every int and the bool is
 * required, so each is written even at its default, while the string and array are skipped when
 * null. Tag numbers 1 to 13 are what identify members on the wire.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CitizenResponseMessage")]
    public partial class CitizenResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required like the other int members, so an id of 0 is still encoded.
      /// </summary>
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Stays null unless set. A null key is omitted, so a reader of such a message gets null back
      /// rather than an empty string.
      /// </summary>
      private string _stringKey = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stringKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string stringKey
      {
        get { return _stringKey; }
        set { _stringKey = value; }
      }

      private int _minSeenTimeInterval = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minSeenTimeInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minSeenTimeInterval
      {
        get { return _minSeenTimeInterval; }
        set { _minSeenTimeInterval = value; }
      }

      private int _minCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minCityHallLevel
      {
        get { return _minCityHallLevel; }
        set { _minCityHallLevel = value; }
      }

      private int _maxCityHallLevel = default(int);
      /// <summary>
      /// Nothing here compares maxCityHallLevel with minCityHallLevel; both are stored and sent
      /// exactly as assigned.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"maxCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxCityHallLevel
      {
        get { return _maxCityHallLevel; }
        set { _maxCityHallLevel = value; }
      }

      private int _unownedItemId = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"unownedItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int unownedItemId
      {
        get { return _unownedItemId; }
        set { _unownedItemId = value; }
      }

      /// <summary>
      /// Without IsPacked, protobuf-net writes each element as its own tag-7 varint, and a null
      /// array writes nothing.
      /// </summary>
      private int[] _activeQuestIds = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"activeQuestIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] activeQuestIds
      {
        get { return _activeQuestIds; }
        set { _activeQuestIds = value; }
      }

      private int _priority = default(int);
      /// <summary>
      /// TwosComplement sends a plain varint, so a negative value here, as in the other int
      /// members, takes ten bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priority
      {
        get { return _priority; }
        set { _priority = value; }
      }

      private int _citizenType = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"citizenType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int citizenType
      {
        get { return _citizenType; }
        set { _citizenType = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _spawnItemCategory = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"spawnItemCategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spawnItemCategory
      {
        get { return _spawnItemCategory; }
        set { _spawnItemCategory = value; }
      }

      private int _spawnItemSubcategory = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"spawnItemSubcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spawnItemSubcategory
      {
        get { return _spawnItemSubcategory; }
        set { _spawnItemSubcategory = value; }
      }

      private bool _readyToUpgradeCityHall = default(bool);
      /// <summary>
      /// DataFormat.Default encodes a bool as a one-byte varint, 0 or 1, and it is written even
      /// when false because it is required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"readyToUpgradeCityHall", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool readyToUpgradeCityHall
      {
        get { return _readyToUpgradeCityHall; }
        set { _readyToUpgradeCityHall = value; }
      }

    }

  }
}
