[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DetailsViewMessage")]
public partial class DetailsViewMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
  /// <summary>
  /// Unlike the required strings elsewhere, text starts null and is optional, so an unset value is
  /// not written and readers must allow null.
  /// </summary>
  private string _text = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string text
  {
    get { return _text; }
    set { _text = value; }
  }

  /// <summary>
  /// Same rule as text: optional, null by default.
  /// </summary>
  private string _image = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string image
  {
    get { return _image; }
    set { _image = value; }
  }

}
