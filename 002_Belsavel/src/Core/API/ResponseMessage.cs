/*
 * Reply envelope decoded from the server. It holds a call result, whole or patch game-context
 * bytes, and model payloads split into key arrays and value arrays, each with a full set and a
 * patched set. Three public fields are flags set on the client and never serialized. ErrorMessage
 * and IsMaintenanceError read through the call result, so callers can test for failure without
 * null checks of their own.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseMessage")]
    public partial class ResponseMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null when the reply omitted field 1, and both derived properties below then report no
      /// error.
      /// </summary>
      private global::Belsavel.Core.API.CallResultMessage _callResult = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"callResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.CallResultMessage callResult
      {
        get { return _callResult; }
        set { _callResult = value; }
      }

      /// <summary>
      /// Kept as raw bytes, and decoding them is left to whoever reads this message. The value
      /// stays null when field 2 was not sent.
      /// </summary>
      private byte[] _gameContext = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameContext", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] gameContext
      {
        get { return _gameContext; }
        set { _gameContext = value; }
      }

      /// <summary>
      /// A separate field from gameContext (3 versus 2). This class never merges the two, so a
      /// reader must check which one is set.
      /// </summary>
      private byte[] _patchGameContext = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"patchGameContext", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] patchGameContext
      {
        get { return _patchGameContext; }
        set { _patchGameContext = value; }
      }

      private string[] _modelKeys = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"modelKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] modelKeys
      {
        get { return _modelKeys; }
        set { _modelKeys = value; }
      }

      /// <summary>
      /// Keys and values sit in separate arrays. Nothing in this class checks that modelKeys and
      /// modelValues have the same length, so any pairing by index depends on what the sender
      /// wrote.
      /// </summary>
      private byte[][] _modelValues = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"modelValues", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[][] modelValues
      {
        get { return _modelValues; }
        set { _modelValues = value; }
      }

      /// <summary>
      /// The patched set uses the same split as modelKeys and modelValues, under fields 6 and 7,
      /// with the same lack of any length check.
      /// </summary>
      private string[] _patchedModelKeys = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"patchedModelKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] patchedModelKeys
      {
        get { return _patchedModelKeys; }
        set { _patchedModelKeys = value; }
      }

      private byte[][] _patchedModelValues = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"patchedModelValues", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[][] patchedModelValues
      {
        get { return _patchedModelValues; }
        set { _patchedModelValues = value; }
      }

      /// <summary>
      /// The models already decoded, for a response that was not read from the wire (the bootstrap);
      /// null otherwise.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public global::System.Collections.Generic.Dictionary<string, global::Belsavel.Core.Protobuf.ProtobufMessage> deserializedModelMessages;

      /// <summary>
      /// Set when the request never got a reply from the server.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public bool IsConnectionError;

      /// <summary>
      /// Set when the error must be shown on the connection error screen whatever it is.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public bool ForceConnectionErrorDialog;

      /// <summary>
      /// Has no protobuf attribute, so it is never serialized. It returns null both when there is
      /// no call result and when the call result holds no error message.
      /// </summary>
      public global::Belsavel.Core.API.ErrorMessage ErrorMessage
      {
        get { return _callResult == null ? null : _callResult.errorMessage; }
      }

      /// <summary>
      /// Returns false on a null ErrorMessage before reading its flag, so a reply with no call
      /// result or no error reads as not a maintenance error instead of throwing.
      /// </summary>
      public bool IsMaintenanceError
      {
        get { return ErrorMessage != null && ErrorMessage.IsMaintenanceError; }
      }

    }

  }
}
