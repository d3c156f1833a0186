/*
 * Defines a protobuf-net contract with four required scalars: two ints for a level id and an
 * upgrade status, and two longs for times. All four start at zero and are written even when zero.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserGlobalCityHallInfoMessage")]
    public partial class UserGlobalCityHallInfoMessage
    {
      private int _cityHallLevelId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cityHallLevelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cityHallLevelId
      {
        get { return _cityHallLevelId; }
        set { _cityHallLevelId = value; }
      }

      /// <summary>
      /// An arbitrary int; nothing here limits its range.
      /// </summary>
      private int _upgradeStatus = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"upgradeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int upgradeStatus
      {
        get { return _upgradeStatus; }
        set { _upgradeStatus = value; }
      }

      /// <summary>
      /// A 64-bit field written and read with the Int64 calls; the code shown fixes no unit for it.
      /// </summary>
      private long _upgradeStartTime = default(long);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"upgradeStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long upgradeStartTime
      {
        get { return _upgradeStartTime; }
        set { _upgradeStartTime = value; }
      }

      private long _lastRevenueCollectionTime = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"lastRevenueCollectionTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long lastRevenueCollectionTime
      {
        get { return _lastRevenueCollectionTime; }
        set { _lastRevenueCollectionTime = value; }
      }

    }

  }
}
