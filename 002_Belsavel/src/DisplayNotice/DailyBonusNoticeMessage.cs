/*
 * Defines the daily bonus notice: an optional shared header, a count and an amount that are always
 * written even when zero, and an optional array of integers. Its controller name points into
 * Belsavel.DailyBonus rather than Belsavel.DisplayNotice like most notices here.
 */
namespace Belsavel
{
  namespace DisplayNotice
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyBonusNoticeMessage")]
    public partial class DailyBonusNoticeMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.DisplayNotice.INoticeMessage
    {
      private global::Belsavel.DisplayNotice.DisplayNoticeMessage _displayNotice = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"displayNotice", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice
      {
        get { return _displayNotice; }
        set { _displayNotice = value; }
      }

      /// <summary>
      /// Plain varint encoding, so a negative count would take ten bytes on the wire.
      /// </summary>
      private int _dailyBonusCount = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dailyBonusCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int dailyBonusCount
      {
        get { return _dailyBonusCount; }
        set { _dailyBonusCount = value; }
      }

      private int _bonusAmount = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"bonusAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bonusAmount
      {
        get { return _bonusAmount; }
        set { _bonusAmount = value; }
      }

      /// <summary>
      /// Null until set, and a repeated field with no elements writes nothing, so after a round
      /// trip an empty array and null cannot be told apart; guard for null before indexing.
      /// </summary>
      private int[] _dailyBonusArray = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"dailyBonusArray", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] dailyBonusArray
      {
        get { return _dailyBonusArray; }
        set { _dailyBonusArray = value; }
      }

      public string ControllerNamespaceAndClassName
      {
        get { return "Belsavel.DailyBonus.DailyBonusNoticeViewController"; }
      }

    }

  }
}
