/*
 * Describes a weighted loot drop: an id, a string dropKey, a level range, a roll cap and a weight,
 * followed by the reward. The reward sits in one of three optional nested messages at fields 100,
 * 101 and 102. Each is null by default and written only when set, and nothing here enforces that
 * exactly one is filled, so a reader should check all three. Field 7 is an untyped object named
 * rewardDeprecated.
 */
namespace Belsavel
{
  namespace Loot
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseLootDropMessage")]
    public partial class BaseLootDropMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private string _dropKey = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dropKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string dropKey
      {
        get { return _dropKey; }
        set { _dropKey = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// minLevel and maxLevel are separate required ints, and nothing here checks that min does
      /// not exceed max. Both are written even when they are 0.
      /// </summary>
      private int _maxLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }

      private int _maxRolls = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"maxRolls", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxRolls
      {
        get { return _maxRolls; }
        set { _maxRolls = value; }
      }

      /// <summary>
      /// weight is a raw int. This class does not normalise it against other drops or reject zero
      /// or negative values.
      /// </summary>
      private int _weight = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int weight
      {
        get { return _weight; }
        set { _weight = value; }
      }

      /// <summary>
      /// Typed as object, so this class fixes no type for its contents. It starts null and is not
      /// written while null.
      /// </summary>
      private object _rewardDeprecated = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rewardDeprecated", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public object rewardDeprecated
      {
        get { return _rewardDeprecated; }
        set { _rewardDeprecated = value; }
      }

      /// <summary>
      /// Field numbers jump from 7 to 100, leaving 8 to 99 free. New scalar fields can take numbers
      /// in that range without colliding with the reward slots.
      /// </summary>
      private global::Belsavel.Loot.LootDropItemRewardMessage _itemRewardMessage = null;
      [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"itemRewardMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Loot.LootDropItemRewardMessage itemRewardMessage
      {
        get { return _itemRewardMessage; }
        set { _itemRewardMessage = value; }
      }

      private global::Belsavel.Loot.LootDropKeyRewardMessage _keyRewardMessage = null;
      [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"keyRewardMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Loot.LootDropKeyRewardMessage keyRewardMessage
      {
        get { return _keyRewardMessage; }
        set { _keyRewardMessage = value; }
      }

      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _currencyGroupRewardMessage = null;
      [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"currencyGroupRewardMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupRewardMessage
      {
        get { return _currencyGroupRewardMessage; }
        set { _currencyGroupRewardMessage = value; }
      }

    }

  }
}
