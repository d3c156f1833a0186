/*
 * Collects a player's puzzle-side state: level progress, the hint setting, an int-to-int
 * inventory, several int timestamps and counters, completed tutorial ids and replay event
 * bookkeeping. The three dictionary members start null and stay null when absent, while
 * tutorialsCompleted starts as an empty list. PuzzleUserInfo returns the instance itself, so
 * callers working through the interface this class implements read and write the same fields that
 * get serialized.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PuzzleUserInfoMessage")]
    public partial class PuzzleUserInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Puzzle.IPuzzleUserInfoMessage
    {
      /// <summary>
      /// Null unless it is set or read from the wire, so check it before reading progress entries.
      /// </summary>
      private global::Belsavel.Levels.LevelProgressDictionaryMessage _levelProgress = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"levelProgress", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Levels.LevelProgressDictionaryMessage levelProgress
      {
        get { return _levelProgress; }
        set { _levelProgress = value; }
      }

      /// <summary>
      /// Required bool, written as 0 or 1 even when false.
      /// </summary>
      private bool _isHintsEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isHintsEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isHintsEnabled
      {
        get { return _isHintsEnabled; }
        set { _isHintsEnabled = value; }
      }

      /// <summary>
      /// Null when absent, not empty, so lookups need a null check first.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _inventory = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inventory", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage inventory
      {
        get { return _inventory; }
        set { _inventory = value; }
      }

      /// <summary>
      /// timeForInfiniteEnergy, infiniteEnergyLastCheckPoint and lastPurchaseTime are required
      /// ints, so 0 is written explicitly and read back as 0, never as missing.
      /// </summary>
      private int _timeForInfiniteEnergy = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"timeForInfiniteEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timeForInfiniteEnergy
      {
        get { return _timeForInfiniteEnergy; }
        set { _timeForInfiniteEnergy = value; }
      }

      private int _infiniteEnergyLastCheckPoint = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"infiniteEnergyLastCheckPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int infiniteEnergyLastCheckPoint
      {
        get { return _infiniteEnergyLastCheckPoint; }
        set { _infiniteEnergyLastCheckPoint = value; }
      }

      private int _lastPurchaseTime = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"lastPurchaseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastPurchaseTime
      {
        get { return _lastPurchaseTime; }
        set { _lastPurchaseTime = value; }
      }

      /// <summary>
      /// Stored as a signed 32-bit varint, so counts up to 127 take one byte after the tag.
      /// </summary>
      private int _numberOfTimesChangedName = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"numberOfTimesChangedName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfTimesChangedName
      {
        get { return _numberOfTimesChangedName; }
        set { _numberOfTimesChangedName = value; }
      }

      /// <summary>
      /// Not packed, so each id carries its own one-byte tag: three ids below 128 take six bytes,
      /// two per id. Ids read from the wire are appended to this list.
      /// </summary>
      private global::System.Collections.Generic.List<int> _tutorialsCompleted = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tutorialsCompleted", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> tutorialsCompleted
      {
        get { return _tutorialsCompleted; }
        set { _tutorialsCompleted = value; }
      }

      private bool _receivedReplayEventInitialBonus = default(bool);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"receivedReplayEventInitialBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool receivedReplayEventInitialBonus
      {
        get { return _receivedReplayEventInitialBonus; }
        set { _receivedReplayEventInitialBonus = value; }
      }

      /// <summary>
      /// Null when absent, like inventory.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _replayEventIntroDialogSeenTimes = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"replayEventIntroDialogSeenTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage replayEventIntroDialogSeenTimes
      {
        get { return _replayEventIntroDialogSeenTimes; }
        set { _replayEventIntroDialogSeenTimes = value; }
      }

      /// <summary>
      /// Carries no ProtoMember, so it is not serialized; it returns this, never a copy.
      /// </summary>
      public PuzzleUserInfoMessage PuzzleUserInfo
      {
        get { return this; }
      }

    }

  }
}
