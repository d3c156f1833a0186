namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ErrorMessage")]
    public partial class ErrorMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _message = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string message
      {
        get { return _message; }
        set { _message = value; }
      }

      private int _code = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int code
      {
        get { return _code; }
        set { _code = value; }
      }

      private global::Belsavel.Core.API.ErrorMessage.ErrorType _errorType = default(global::Belsavel.Core.API.ErrorMessage.ErrorType);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"errorType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Core.API.ErrorMessage.ErrorType errorType
      {
        get { return _errorType; }
        set { _errorType = value; }
      }

      /// <summary>
      /// Numbered as errorType goes on the wire; GENERAL, AUTH and DATA are the names of the same
      /// values when the enum is written on its own.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"ErrorType")]
      public enum ErrorType
      {
        UNIDENTIFIED = 0,
        IGNORED = 1,
        LOGOUT = 2,

        GENERAL = UNIDENTIFIED,
        AUTH = IGNORED,
        DATA = LOGOUT
      }

      /// <summary>
      /// The code the server answers with while it is down for maintenance (HTTP's Service
      /// Unavailable).
      /// </summary>
      public const int kMaintenanceErrorCode = 503;

      public ErrorMessage() {}

      public ErrorMessage(string message, int code)
      {
        _message = message;
        _code = code;
      }

      public bool IsMaintenanceError
      {
        get { return _code == kMaintenanceErrorCode; }
      }

    }

  }
}
