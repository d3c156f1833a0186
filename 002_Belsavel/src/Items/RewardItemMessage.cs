/*
 * Describes a reward as a kind and an int amount: rewardType picks a member of ItemRewardType and
 * rewardValue holds the number that goes with it. Both are required fields, so a NONE reward with
 * value 0 is still written out in full.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RewardItemMessage")]
    public partial class RewardItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Items.RewardItemMessage.ItemRewardType _rewardType = default(global::Belsavel.Items.RewardItemMessage.ItemRewardType);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Items.RewardItemMessage.ItemRewardType rewardType
      {
        get { return _rewardType; }
        set { _rewardType = value; }
      }

      private int _rewardValue = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"rewardValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardValue
      {
        get { return _rewardValue; }
        set { _rewardValue = value; }
      }

      /// <summary>
      /// NONE to RESET_SICK_AILMENT are the values the wire carries; the others are the names the
      /// game's files use and are never serialized, but for LOOT_CASH: the coins' loot item is carried as CASH.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"ItemRewardType")]
      public enum ItemRewardType
      {
        NONE = 0,
        CHIP = 1,
        COINS = 2,
        CASH = 3,
        PROMOGIFT = 4,
        LEVEL = 5,
        ITEM = 6,
        SICK_TARGET = 7,
        WORK = 8,
        FAMILY_MEMBER = 9,
        PARTIAL_INCOME = 12,
        RESIDENCE_TIER = 13,
        RENAME_FAMILY = 14,
        APPLY_FLASH_SALE = 15,
        OPEN_STORE = 16,
        STICKER = 17,
        SKIP_PUZZLE = 18,
        RESET_PUZZLE_TIMER = 19,
        REWARD_SCREEN = 20,
        HAPPINESS = 21,
        RESET_LUCK_REEL = 22,
        OPEN_CHEST = 23,
        OPEN_REWARD_WHEEL = 24,
        RESET_SICK_AILMENT = 25,

        /// <summary>
        /// Coin is an alias of COINS, so both hold 2 and serialize the same way. Enum.ToString on 2
        /// may return either name, so code should compare values, not names.
        /// </summary>
        Coin = COINS,
        /// <summary>
        /// Numbering resumes at 26 after RESET_SICK_AILMENT, and 10, 11 and 30 are left unnamed. A
        /// new member must avoid every value already listed, including 2 and 3, which the aliases
        /// reuse.
        /// </summary>
        XP = 26,
        Gem = 27,
        MasteryXP = 28,
        Population = 29,
        LOOT_CASH = CASH,
        LOOT_EXP = 31,
        LOOT_FAVOR = 32,
        ITEM_REWARD_TYPE_CASH = 33,
        ITEM_REWARD_TYPE_FAVOR = 34,
        ITEM_REWARD_TYPE_ENERGY = 35,
        ITEM_REWARD_TYPE_FOOD = 36,
        ITEM_REWARD_TYPE_EXPERIENCE = 37
      }

    }

  }
}
