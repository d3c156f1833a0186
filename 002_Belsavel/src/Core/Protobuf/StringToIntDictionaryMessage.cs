namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StringToIntDictionaryMessage")]
    public partial class StringToIntDictionaryMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, int>
    {
      /// <summary>
      /// Sets the value of the key, adding the key if it is new.
      /// </summary>
      public void Update(string key, int value)
      {
        data[key] = value;
      }

    }

  }
}
