/*
 * An API request carrying the shared RequestMessage plus five optional strings for this login.
 * Each string starts null, and protobuf-net omits null members, so only the fields a caller sets
 * reach the wire; a reader sees null for any field that was not sent.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FacebookLoginMessage")]
    public partial class FacebookLoginMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Built eagerly, so field 1 is always written even though it is marked not required.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private string _fbuid = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fbuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbuid
      {
        get { return _fbuid; }
        set { _fbuid = value; }
      }

      private string _fbProfile = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fbProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbProfile
      {
        get { return _fbProfile; }
        set { _fbProfile = value; }
      }

      /// <summary>
      /// Carried as a single string rather than a list, so any structure inside it is up to the
      /// code that fills and reads it.
      /// </summary>
      private string _appRequests = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"appRequests", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string appRequests
      {
        get { return _appRequests; }
        set { _appRequests = value; }
      }

      private string _accessToken = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"accessToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string accessToken
      {
        get { return _accessToken; }
        set { _accessToken = value; }
      }

      /// <summary>
      /// Sits beside fbProfile as its own field 6. The two are independent on the wire, and nothing
      /// in this class keeps them consistent.
      /// </summary>
      private string _encryptedFbProfile = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"encryptedFbProfile", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string encryptedFbProfile
      {
        get { return _encryptedFbProfile; }
        set { _encryptedFbProfile = value; }
      }

    }

  }
}
