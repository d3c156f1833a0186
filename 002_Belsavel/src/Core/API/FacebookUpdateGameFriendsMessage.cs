/*
 * An API request that sends a single facebookGameFriends string alongside the shared
 * RequestMessage. The parameterless constructor serves protobuf-net and leaves the string null;
 * the one-argument constructor fills it for sending.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookUpdateGameFriendsMessage")]
    public partial class FacebookUpdateGameFriendsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _facebookGameFriends = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facebookGameFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string facebookGameFriends
      {
        get { return _facebookGameFriends; }
        set { _facebookGameFriends = value; }
      }

      public FacebookUpdateGameFriendsMessage() {}

      /// <summary>
      /// Passing null here gives the same result as the parameterless constructor: field 2 is left
      /// out of the output.
      /// </summary>
      public FacebookUpdateGameFriendsMessage(string facebookGameFriends)
      {
        _facebookGameFriends = facebookGameFriends;
      }

    }

  }
}
