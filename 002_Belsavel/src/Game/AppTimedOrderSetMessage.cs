/*
 * Describes a set of timed orders together with its presentation strings, reward data and an
 * attached timer component. It holds a list of AppTimedOrderMessage entries, required ints for
 * upgrade level, schedule index and reward tier, several optional strings, and a list of loot icon
 * names. It also carries a reward component and an AppTimerComponentMessage. Reference members
 * other than the two lists start null, so readers must check them before use.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppTimedOrderSetMessage")]
    public partial class AppTimedOrderSetMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Starts as an empty list, so orders is non-null unless the setter assigns null; entries
      /// keep their wire order.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> _orders = new global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orders", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> orders
      {
        get { return _orders; }
        set { _orders = value; }
      }

      /// <summary>
      /// upgradeLevel, scheduleIndex and rewardTier are all required, so each is written even at 0.
      /// The class holds them as plain values and checks no range.
      /// </summary>
      private int _upgradeLevel = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"upgradeLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int upgradeLevel
      {
        get { return _upgradeLevel; }
        set { _upgradeLevel = value; }
      }

      private int _scheduleIndex = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"scheduleIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int scheduleIndex
      {
        get { return _scheduleIndex; }
        set { _scheduleIndex = value; }
      }

      /// <summary>
      /// The five strings at tags 4 to 8 are optional: a null string writes nothing, and an unset
      /// tag reads back as null rather than as an empty string.
      /// </summary>
      private string _lockedMessageHeader = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lockedMessageHeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string lockedMessageHeader
      {
        get { return _lockedMessageHeader; }
        set { _lockedMessageHeader = value; }
      }

      private string _lockedMessageDescription = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lockedMessageDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string lockedMessageDescription
      {
        get { return _lockedMessageDescription; }
        set { _lockedMessageDescription = value; }
      }

      private string _guideImageName = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guideImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string guideImageName
      {
        get { return _guideImageName; }
        set { _guideImageName = value; }
      }

      private string _guideName = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guideName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string guideName
      {
        get { return _guideName; }
        set { _guideName = value; }
      }

      private string _guideInfoDescription = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guideInfoDescription", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string guideInfoDescription
      {
        get { return _guideInfoDescription; }
        set { _guideInfoDescription = value; }
      }

      /// <summary>
      /// A non-null empty list by default; each string is written as a separate tag 9 entry, in
      /// list order.
      /// </summary>
      private global::System.Collections.Generic.List<string> _lootRewardIcons = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lootRewardIcons", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> lootRewardIcons
      {
        get { return _lootRewardIcons; }
        set { _lootRewardIcons = value; }
      }

      private int _rewardTier = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"rewardTier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardTier
      {
        get { return _rewardTier; }
        set { _rewardTier = value; }
      }

      /// <summary>
      /// Tags jump from 10 to 100 and 101 here. Only the numbers identify fields on the wire, so
      /// these two must keep 100 and 101, and new members must avoid reusing any tag already in
      /// use.
      /// </summary>
      private global::Belsavel.EntityComponentSystem.RewardComponentMessage _rewardComponentMessage = null;
      [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"rewardComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.EntityComponentSystem.RewardComponentMessage rewardComponentMessage
      {
        get { return _rewardComponentMessage; }
        set { _rewardComponentMessage = value; }
      }

      /// <summary>
      /// Null until assigned. The timer's own fields are all required, but that applies only once
      /// this nested message is present.
      /// </summary>
      private global::Belsavel.Game.AppTimerComponentMessage _AppTimerComponentMessage = null;
      [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"AppTimerComponentMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppTimerComponentMessage AppTimerComponentMessage
      {
        get { return _AppTimerComponentMessage; }
        set { _AppTimerComponentMessage = value; }
      }

    }

  }
}
