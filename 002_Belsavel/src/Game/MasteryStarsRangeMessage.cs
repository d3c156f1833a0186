/*
 * Holds a pair of mastery star bounds, both required ints written even when zero. Read as named,
 * the range is half-open: a minimum of 3 and a maximum of 6 covers 3, 4 and 5; nothing here checks
 * that the minimum is below the maximum.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MasteryStarsRangeMessage")]
    public partial class MasteryStarsRangeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _masteryStarsMinInclusive = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"masteryStarsMinInclusive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int masteryStarsMinInclusive
      {
        get { return _masteryStarsMinInclusive; }
        set { _masteryStarsMinInclusive = value; }
      }

      private int _masteryStarsMaxExclusive = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"masteryStarsMaxExclusive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int masteryStarsMaxExclusive
      {
        get { return _masteryStarsMaxExclusive; }
        set { _masteryStarsMaxExclusive = value; }
      }

    }

  }
}
