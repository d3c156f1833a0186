namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SelfDescribingProtobufMessage")]
    public partial class SelfDescribingProtobufMessage : ProtobufMessage
    {
      public SelfDescribingProtobufMessage() {}

      /// <summary>
      /// Carries the message's bytes under its serialization key, the full name of its type.
      /// </summary>
      public SelfDescribingProtobufMessage(ISerializableByteArray message)
      {
        _messageType = message.GetSerializationKey();
        _messageData = message.Serialize();
      }

      private string _messageType = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"messageType", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string messageType
      {
        get { return _messageType; }
        set { _messageType = value; }
      }

      private byte[] _messageData = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"messageData", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] messageData
      {
        get { return _messageData; }
        set { _messageData = value; }
      }

      /// <summary>
      /// The message read back as the type its key names; null when no such type exists or the
      /// bytes don't decode.
      /// </summary>
      public ISerializableByteArray GetContainedMessage()
      {
        global::System.Type type = _messageType == null ? null : typeof(SelfDescribingProtobufMessage).Assembly.GetType(_messageType);
        if (type == null)
        {
          return null;
        }
        ProtobufMessage message = Deserialize(_messageData ?? new byte[0], type);
        if (message == null && typeof(ProtobufMessage).IsAssignableFrom(type) && !type.IsAbstract)
        {
          // The model reads some messages (the requests) only into one it is given.
          message = (ProtobufMessage)global::System.Activator.CreateInstance(type);
          try { message.Deserialize(_messageData ?? new byte[0]); }
          catch (global::ProtoBuf.ProtoException) { return null; }
        }
        return message;
      }

    }

  }
}
