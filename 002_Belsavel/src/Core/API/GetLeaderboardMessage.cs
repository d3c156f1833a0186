/*
 * An API request that pairs the shared RequestMessage with an optional facebookAccessToken in
 * field 2. It has the same layout as GetGroupDataMessage, but adds a constructor that sets the
 * token.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetLeaderboardMessage")]
    public partial class GetLeaderboardMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _facebookAccessToken = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"facebookAccessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string facebookAccessToken
      {
        get { return _facebookAccessToken; }
        set { _facebookAccessToken = value; }
      }

      /// <summary>
      /// Needed because protobuf-net builds instances through it when reading. Declaring the other
      /// constructor removes the implicit one, so it has to be written out.
      /// </summary>
      public GetLeaderboardMessage() {}

      public GetLeaderboardMessage(string facebookAccessToken)
      {
        _facebookAccessToken = facebookAccessToken;
      }

    }

  }
}
