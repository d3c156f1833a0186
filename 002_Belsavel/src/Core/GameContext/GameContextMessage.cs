namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GameContextMessage")]
    public partial class GameContextMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _SystemDataVersion = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"SystemDataVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string SystemDataVersion
      {
        get { return _SystemDataVersion; }
        set { _SystemDataVersion = value; }
      }

      private string _contentCdnVersion = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"contentCdnVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string contentCdnVersion
      {
        get { return _contentCdnVersion; }
        set { _contentCdnVersion = value; }
      }

      private string _cdnVersion = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cdnVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string cdnVersion
      {
        get { return _cdnVersion; }
        set { _cdnVersion = value; }
      }

      private uint _ChangeEventVersion = default(uint);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"ChangeEventVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint ChangeEventVersion
      {
        get { return _ChangeEventVersion; }
        set { _ChangeEventVersion = value; }
      }

      private string _SystemDataPatchId = null;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"SystemDataPatchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string SystemDataPatchId
      {
        get { return _SystemDataPatchId; }
        set { _SystemDataPatchId = value; }
      }

      /// <summary>
      /// The models of the context by property name, as the controller decoded or loaded them. Not
      /// sent.
      /// </summary>
      [global::ProtoBuf.ProtoIgnore]
      public global::System.Collections.Generic.Dictionary<string, object> DeserializedProperties = new global::System.Collections.Generic.Dictionary<string, object>();

      public void ClearDeserializedProperties()
      {
        DeserializedProperties.Clear();
      }

      /// <summary>
      /// Called by the model before it reads fields into this message. The properties decoded so
      /// far stay: the controller clears them itself before a new context arrives.
      /// </summary>
      public void BeforeDeserialization()
      {
      }

      /// <summary>
      /// Called by the model once the fields are read: the context's own fields that hold a value
      /// are announced to the observers by name, beside the models the controller decodes.
      /// </summary>
      public void AfterDeserialization()
      {
        if (_SystemDataVersion != null) DeserializedProperties["SystemDataVersion"] = _SystemDataVersion;
        if (_contentCdnVersion != null) DeserializedProperties["contentCdnVersion"] = _contentCdnVersion;
        if (_cdnVersion != null) DeserializedProperties["cdnVersion"] = _cdnVersion;
        if (_ChangeEventVersion != 0) DeserializedProperties["ChangeEventVersion"] = _ChangeEventVersion;
        if (_SystemDataPatchId != null) DeserializedProperties["SystemDataPatchId"] = _SystemDataPatchId;
      }

    }

  }
}
