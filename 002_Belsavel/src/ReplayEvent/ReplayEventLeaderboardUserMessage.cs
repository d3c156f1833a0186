/*
 * One row of a replay-event leaderboard: the user's id, progress, name, league, fbuid, level and
 * lifetime progress as required fields, plus an optional lifetimeLeague map. Every scalar is
 * always written, so a fresh row serializes zeros and empty strings.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventLeaderboardUserMessage")]
    public partial class ReplayEventLeaderboardUserMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Held as an int and sent as a varint; ids above 268,435,455 take five bytes.
      /// </summary>
      private int _userId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int userId
      {
        get { return _userId; }
        set { _userId = value; }
      }

      /// <summary>
      /// progress and lifetimeProgress are separate ints, and nothing here keeps lifetimeProgress
      /// at or above progress.
      /// </summary>
      private int _progress = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int progress
      {
        get { return _progress; }
        set { _progress = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private int _league = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"league", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int league
      {
        get { return _league; }
        set { _league = value; }
      }

      /// <summary>
      /// Stored as given; an empty string is the default and is still written.
      /// </summary>
      private string _fbuid = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"fbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbuid
      {
        get { return _fbuid; }
        set { _fbuid = value; }
      }

      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      private int _lifetimeProgress = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"lifetimeProgress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lifetimeProgress
      {
        get { return _lifetimeProgress; }
        set { _lifetimeProgress = value; }
      }

      /// <summary>
      /// A ProtobufDictionary&lt;int, int&gt; that is null by default and omitted from the output,
      /// so a reader that receives no map keeps null rather than an empty dictionary.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage _lifetimeLeague = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lifetimeLeague", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage lifetimeLeague
      {
        get { return _lifetimeLeague; }
        set { _lifetimeLeague = value; }
      }

    }

  }
}
