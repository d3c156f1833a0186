[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IntroViewMessage")]
public partial class IntroViewMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
  /// <summary>
  /// Optional like text below, so either may arrive as null.
  /// </summary>
  private string _image = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string image
  {
    get { return _image; }
    set { _image = value; }
  }

  /// <summary>
  /// IllustrationViewMessage also has a text field, but under tag 1, so the two contracts don't
  /// share numbering.
  /// </summary>
  private string _text = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string text
  {
    get { return _text; }
    set { _text = value; }
  }

  private bool _mandatory = default(bool);
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mandatory", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool mandatory
  {
    get { return _mandatory; }
    set { _mandatory = value; }
  }

  /// <summary>
  /// FixedSize makes this a four-byte float on the wire. Because it is required, a zero delay is
  /// still written.
  /// </summary>
  private float _delay = default(float);
  [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"delay", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float delay
  {
    get { return _delay; }
    set { _delay = value; }
  }

  /// <summary>
  /// Required bool, written even when false. Like mandatory, it starts false on a new message.
  /// </summary>
  private bool _moveBackToOrigin = default(bool);
  [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"moveBackToOrigin", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool moveBackToOrigin
  {
    get { return _moveBackToOrigin; }
    set { _moveBackToOrigin = value; }
  }

}
