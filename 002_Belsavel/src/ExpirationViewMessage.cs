[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExpirationViewMessage")]
public partial class ExpirationViewMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
  /// <summary>
  /// Null until set or read. With IsRequired false, a null image writes nothing for tag 1, and a
  /// reader then keeps null.
  /// </summary>
  private string _image = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string image
  {
    get { return _image; }
    set { _image = value; }
  }

  private string _text = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string text
  {
    get { return _text; }
    set { _text = value; }
  }

  /// <summary>
  /// IsRequired true makes protobuf-net write this bool even when false, as two bytes: key 24 (3
  /// &lt;&lt; 3) and the value. showExpirationView at tag 4 does the same with key 32.
  /// </summary>
  private bool _skipReward = default(bool);
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"skipReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool skipReward
  {
    get { return _skipReward; }
    set { _skipReward = value; }
  }

  private bool _showExpirationView = default(bool);
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"showExpirationView", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool showExpirationView
  {
    get { return _showExpirationView; }
    set { _showExpirationView = value; }
  }

}
