namespace Belsavel
{
  namespace Levels
  {
    /// <summary>
    /// The leaderboard of one level, keyed by level id: 1 scores, friend id to score.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelsLeaderboardLevelMessage")]
    public partial class LevelsLeaderboardLevelMessage : ILevelsLeaderboardLevelMessage
    {
      private global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage _scores = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scores", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage scores
      {
        get { return _scores; }
        set { _scores = value; }
      }

      public LevelsLeaderboardLevelMessage LevelMessage
      {
        get { return this; }
      }

    }

  }
}
