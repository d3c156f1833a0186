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

      [global::ProtoBuf.ProtoContract(Name=@"ItemRewardType")]
      public enum ItemRewardType
      {
        [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
        NONE = 0,

        [global::ProtoBuf.ProtoEnum(Name=@"CHIP", Value=1)]
        CHIP = 1,

        [global::ProtoBuf.ProtoEnum(Name=@"COINS", Value=2)]
        COINS = 2,

        [global::ProtoBuf.ProtoEnum(Name=@"CASH", Value=3)]
        CASH = 3,

        [global::ProtoBuf.ProtoEnum(Name=@"PROMOGIFT", Value=4)]
        PROMOGIFT = 4,

        [global::ProtoBuf.ProtoEnum(Name=@"LEVEL", Value=5)]
        LEVEL = 5,

        [global::ProtoBuf.ProtoEnum(Name=@"ITEM", Value=6)]
        ITEM = 6,

        [global::ProtoBuf.ProtoEnum(Name=@"SICK_TARGET", Value=7)]
        SICK_TARGET = 7,

        [global::ProtoBuf.ProtoEnum(Name=@"WORK", Value=8)]
        WORK = 8,

        [global::ProtoBuf.ProtoEnum(Name=@"FAMILY_MEMBER", Value=9)]
        FAMILY_MEMBER = 9,

        [global::ProtoBuf.ProtoEnum(Name=@"PARTIAL_INCOME", Value=12)]
        PARTIAL_INCOME = 12,

        [global::ProtoBuf.ProtoEnum(Name=@"RESIDENCE_TIER", Value=13)]
        RESIDENCE_TIER = 13,

        [global::ProtoBuf.ProtoEnum(Name=@"RENAME_FAMILY", Value=14)]
        RENAME_FAMILY = 14,

        [global::ProtoBuf.ProtoEnum(Name=@"APPLY_FLASH_SALE", Value=15)]
        APPLY_FLASH_SALE = 15,

        [global::ProtoBuf.ProtoEnum(Name=@"OPEN_STORE", Value=16)]
        OPEN_STORE = 16,

        [global::ProtoBuf.ProtoEnum(Name=@"STICKER", Value=17)]
        STICKER = 17,

        [global::ProtoBuf.ProtoEnum(Name=@"SKIP_PUZZLE", Value=18)]
        SKIP_PUZZLE = 18,

        [global::ProtoBuf.ProtoEnum(Name=@"RESET_PUZZLE_TIMER", Value=19)]
        RESET_PUZZLE_TIMER = 19,

        [global::ProtoBuf.ProtoEnum(Name=@"REWARD_SCREEN", Value=20)]
        REWARD_SCREEN = 20,

        [global::ProtoBuf.ProtoEnum(Name=@"HAPPINESS", Value=21)]
        HAPPINESS = 21,

        [global::ProtoBuf.ProtoEnum(Name=@"RESET_LUCK_REEL", Value=22)]
        RESET_LUCK_REEL = 22,

        [global::ProtoBuf.ProtoEnum(Name=@"OPEN_CHEST", Value=23)]
        OPEN_CHEST = 23,

        [global::ProtoBuf.ProtoEnum(Name=@"OPEN_REWARD_WHEEL", Value=24)]
        OPEN_REWARD_WHEEL = 24,

        [global::ProtoBuf.ProtoEnum(Name=@"RESET_SICK_AILMENT", Value=25)]
        RESET_SICK_AILMENT = 25
      }

    }

  }
}
