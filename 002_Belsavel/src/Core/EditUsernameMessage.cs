/*
 * Holds a request with a new username and a favorCost value behind the common RequestMessage of
 * the API layer, serialized with protobuf-net.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EditUsernameMessage")]
    public partial class EditUsernameMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Pre-created so the request header exists before any caller fills it.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// Null means absent: a null username is not written, and a message read without field 2
      /// leaves it null.
      /// </summary>
      private string _username = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"username", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string username
      {
        get { return _username; }
        set { _username = value; }
      }

      private int _favorCost = default(int);
      /// <summary>
      /// Required, so a cost of 0 is still sent explicitly rather than omitted.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

    }

  }
}
