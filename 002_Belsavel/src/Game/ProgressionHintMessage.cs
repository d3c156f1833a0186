/*
 * Describes one progression hint as a protobuf-net contract: an id and string key, gating values
 * such as a minimum seen interval, a city hall level span, an item id, a list of quest ids and a
 * float difference, plus a priority, an action string and a readiness flag. All scalars are
 * required and so always written, while the two strings and the quest id array are optional and
 * dropped while null.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ProgressionHintMessage")]
    public partial class ProgressionHintMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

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

      /// <summary>
      /// Nothing ties minCityHallLevel to maxCityHallLevel here; the reader of the pair decides
      /// whether the bounds are inclusive and what an inverted span means.
      /// </summary>
      private int _minCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minCityHallLevel
      {
        get { return _minCityHallLevel; }
        set { _minCityHallLevel = value; }
      }

      private int _maxCityHallLevel = default(int);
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
      /// Not packed, so each id is written as its own tagged varint; an empty array writes nothing,
      /// so after deserialization this may be null rather than empty.
      /// </summary>
      private int[] _activeQuestIds = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"activeQuestIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] activeQuestIds
      {
        get { return _activeQuestIds; }
        set { _activeQuestIds = value; }
      }

      /// <summary>
      /// FixedSize makes the float take exactly four bytes on the wire whatever its value, unlike
      /// the varint ints around it.
      /// </summary>
      private float _populationMasteryStarDifference = default(float);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"populationMasteryStarDifference", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float populationMasteryStarDifference
      {
        get { return _populationMasteryStarDifference; }
        set { _populationMasteryStarDifference = value; }
      }

      /// <summary>
      /// Only stored here; this class applies no ordering among hints.
      /// </summary>
      private int _priority = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priority
      {
        get { return _priority; }
        set { _priority = value; }
      }

      private string _action = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string action
      {
        get { return _action; }
        set { _action = value; }
      }

      /// <summary>
      /// Required, so false is written explicitly instead of being omitted as a default.
      /// </summary>
      private bool _readyToUpgradeCityHall = default(bool);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"readyToUpgradeCityHall", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool readyToUpgradeCityHall
      {
        get { return _readyToUpgradeCityHall; }
        set { _readyToUpgradeCityHall = value; }
      }

    }

  }
}
