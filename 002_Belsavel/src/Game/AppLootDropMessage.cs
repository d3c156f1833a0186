/*
 * Wraps a shared BaseLootDropMessage with app-level conditions: a city hall level range, a list of
 * quest ids, and a start and end time, all as protobuf-net members. The base drop is a plain
 * settable property, and AppLootDropListMessage collects instances of this class as its elements.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppLootDropMessage")]
    public partial class AppLootDropMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Loot.BaseLootDropMessage _baseLootDrop = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseLootDrop", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Loot.BaseLootDropMessage baseLootDrop
      {
        get { return _baseLootDrop; }
        set { _baseLootDrop = value; }
      }

      /// <summary>
      /// minCityHallLevel and maxCityHallLevel are separate required ints; nothing here checks that
      /// min is not above max, or applies the range.
      /// </summary>
      private int _minCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minCityHallLevel
      {
        get { return _minCityHallLevel; }
        set { _minCityHallLevel = value; }
      }

      private int _maxCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxCityHallLevel
      {
        get { return _maxCityHallLevel; }
        set { _maxCityHallLevel = value; }
      }

      /// <summary>
      /// Written as unpacked repeated ints on tag 4; the array starts out null.
      /// </summary>
      private int[] _activeQuestIds = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activeQuestIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] activeQuestIds
      {
        get { return _activeQuestIds; }
        set { _activeQuestIds = value; }
      }

      /// <summary>
      /// startTime and endTime are 32-bit ints with no unit stated in this class, and nothing here
      /// makes sure the start comes before the end.
      /// </summary>
      private int _startTime = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private int _endTime = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"endTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int endTime
      {
        get { return _endTime; }
        set { _endTime = value; }
      }

    }

  }
}
