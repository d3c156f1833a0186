namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookFriendPlayingGameDictionaryMessage")]
    public partial class FacebookFriendPlayingGameDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage>
    {
    }

  }
}
