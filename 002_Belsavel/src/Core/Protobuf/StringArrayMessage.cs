/*
 * Wraps a string array as a protobuf message so it can be a value type, as in the
 * int-to-string-array dictionary.
 */
namespace Belsavel
{
  namespace Core.Protobuf
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StringArrayMessage")]
    public partial class StringArrayMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until set, and a null array writes nothing for field 1.
      /// </summary>
      private string[] _data = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] data
      {
        get { return _data; }
        set { _data = value; }
      }

    }

  }
}
