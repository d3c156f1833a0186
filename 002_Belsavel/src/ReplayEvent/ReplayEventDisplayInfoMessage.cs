/*
 * Groups the presentation data for a replay event: three string-to-string dictionaries for icon
 * names, display strings and images, and two lists of such dictionaries for token and leaderboard
 * help entries. All five are optional nested messages that start as null.
 */
namespace Belsavel
{
  namespace ReplayEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReplayEventDisplayInfoMessage")]
    public partial class ReplayEventDisplayInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set and omitted while null, so code reading it must check for null before
      /// looking up a key.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _iconNames = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"iconNames", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage iconNames
      {
        get { return _iconNames; }
        set { _iconNames = value; }
      }

      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _displayStrings = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"displayStrings", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage displayStrings
      {
        get { return _displayStrings; }
        set { _displayStrings = value; }
      }

      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _images = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"images", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage images
      {
        get { return _images; }
        set { _images = value; }
      }

      /// <summary>
      /// A list of dictionaries rather than one dictionary, so it can carry several separate
      /// entries, each its own set of key-value pairs.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage _tokenInfo = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tokenInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage tokenInfo
      {
        get { return _tokenInfo; }
        set { _tokenInfo = value; }
      }

      /// <summary>
      /// Same type as tokenInfo, at tag 5; the two lists are independent and may differ in length.
      /// </summary>
      private global::Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage _leaderboardInfo = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leaderboardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage leaderboardInfo
      {
        get { return _leaderboardInfo; }
        set { _leaderboardInfo = value; }
      }

    }

  }
}
