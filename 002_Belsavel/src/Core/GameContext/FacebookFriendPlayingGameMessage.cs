/*
 * Describes one friend entry with an id, a display name, a profile id, a level and two blocking
 * flags, and FacebookFriendPlayingGameDictionaryMessage maps string keys to these entries. The
 * strings are optional and stay null when missing, while level and both flags are required
 * members.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookFriendPlayingGameMessage")]
    public partial class FacebookFriendPlayingGameMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _fbuid = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbuid
      {
        get { return _fbuid; }
        set { _fbuid = value; }
      }

      private string _fbName = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fbName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbName
      {
        get { return _fbName; }
        set { _fbName = value; }
      }

      /// <summary>
      /// Level is a signed varint: values 0 to 127 fit in one byte after the tag, and 128 to 16383
      /// take two.
      /// </summary>
      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      private string _profileId = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"profileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string profileId
      {
        get { return _profileId; }
        set { _profileId = value; }
      }

      /// <summary>
      /// Required bools are always written as a varint 0 or 1, so false costs two bytes rather than
      /// none, and a reader gets false both when false was sent and when the sender never set it.
      /// </summary>
      private bool _cantSendRequest = default(bool);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cantSendRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool cantSendRequest
      {
        get { return _cantSendRequest; }
        set { _cantSendRequest = value; }
      }

      private bool _cantSendGift = default(bool);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"cantSendGift", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool cantSendGift
      {
        get { return _cantSendGift; }
        set { _cantSendGift = value; }
      }

    }

  }
}
