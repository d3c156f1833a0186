namespace Belsavel
{
  namespace Core.API
  {
    /// <summary>
    /// The result of an API call, carried as field 1 of every ResponseMessage. Field numbers: 1
    /// returnMessage, 2 clearLocalData, 3 errorMessage, the order in which the response handlers
    /// read them; errorMessage stays null on success.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CallResultMessage")]
    public partial class CallResultMessage
    {
      private global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage _returnMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"returnMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.SelfDescribingProtobufMessage returnMessage
      {
        get { return _returnMessage; }
        set { _returnMessage = value; }
      }

      private bool _clearLocalData = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"clearLocalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool clearLocalData
      {
        get { return _clearLocalData; }
        set { _clearLocalData = value; }
      }

      private global::Belsavel.Core.API.ErrorMessage _errorMessage = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"errorMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.ErrorMessage errorMessage
      {
        get { return _errorMessage; }
        set { _errorMessage = value; }
      }

    }

  }
}
