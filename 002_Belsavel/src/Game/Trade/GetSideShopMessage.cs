/*
 * Request sent to fetch one player's side shop. It carries a shared request header, the shop
 * digest and a profile id, and protobuf-net writes each member under the tag number on its
 * attribute.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetSideShopMessage")]
    public partial class GetSideShopMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Starts as a fresh header, so both constructors leave field 1 set, and it is written unless
      /// someone assigns null.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// Null by default, and a null string is left out of the encoded output entirely.
      /// </summary>
      private string _sideShopDigest = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sideShopDigest", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sideShopDigest
      {
        get { return _sideShopDigest; }
        set { _sideShopDigest = value; }
      }

      private string _profileId = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"profileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string profileId
      {
        get { return _profileId; }
        set { _profileId = value; }
      }

      public GetSideShopMessage() {}

      /// <summary>
      /// Fills only the digest and the profile id; the request header keeps its default new
      /// instance.
      /// </summary>
      public GetSideShopMessage(string sideShopDigest, string profileId)
      {
        _sideShopDigest = sideShopDigest;
        _profileId = profileId;
      }

    }

  }
}
