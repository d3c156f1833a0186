[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IllustrationViewMessage")]
public partial class IllustrationViewMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
{
  /// <summary>
  /// Optional like every string here: a message without tag 1 leaves it null, so readers must
  /// expect null.
  /// </summary>
  private string _text = null;
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string text
  {
    get { return _text; }
    set { _text = value; }
  }

  /// <summary>
  /// Null when unset. The image is carried as a name only, and nothing here checks that it refers
  /// to anything.
  /// </summary>
  private string _leftImage = null;
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leftImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string leftImage
  {
    get { return _leftImage; }
    set { _leftImage = value; }
  }

  /// <summary>
  /// Required bools are written even when false, so tags 3, 6 and 11 always appear on the wire.
  /// </summary>
  private bool _leftImageHighlighted = default(bool);
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftImageHighlighted", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool leftImageHighlighted
  {
    get { return _leftImageHighlighted; }
    set { _leftImageHighlighted = value; }
  }

  /// <summary>
  /// Pairs with leftImage. Left, right and background each have an image string and an
  /// animation-type string, and only left and right also get a highlight flag.
  /// </summary>
  private string _leftImageAnimationType = null;
  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftImageAnimationType", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string leftImageAnimationType
  {
    get { return _leftImageAnimationType; }
    set { _leftImageAnimationType = value; }
  }

  /// <summary>
  /// Tags 5 to 7 repeat the left side's layout of image, highlight and animation type for the right
  /// side.
  /// </summary>
  private string _rightImage = null;
  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rightImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string rightImage
  {
    get { return _rightImage; }
    set { _rightImage = value; }
  }

  private bool _rightImageHighlighted = default(bool);
  [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rightImageHighlighted", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool rightImageHighlighted
  {
    get { return _rightImageHighlighted; }
    set { _rightImageHighlighted = value; }
  }

  /// <summary>
  /// Tag 7 closes the right side. A null value here is simply not written, as protobuf does not
  /// encode null strings.
  /// </summary>
  private string _rightImageAnimationType = null;
  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rightImageAnimationType", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string rightImageAnimationType
  {
    get { return _rightImageAnimationType; }
    set { _rightImageAnimationType = value; }
  }

  private string _backgroundImage = null;
  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"backgroundImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string backgroundImage
  {
    get { return _backgroundImage; }
    set { _backgroundImage = value; }
  }

  private string _backgroundImageAnimationType = null;
  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"backgroundImageAnimationType", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string backgroundImageAnimationType
  {
    get { return _backgroundImageAnimationType; }
    set { _backgroundImageAnimationType = value; }
  }

  /// <summary>
  /// objectImage stands alone, with no highlight or animation field of its own.
  /// </summary>
  private string _objectImage = null;
  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"objectImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string objectImage
  {
    get { return _objectImage; }
    set { _objectImage = value; }
  }

  private bool _mandatory = default(bool);
  [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"mandatory", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public bool mandatory
  {
    get { return _mandatory; }
    set { _mandatory = value; }
  }

  /// <summary>
  /// Required int in TwosComplement format, written as a plain varint even when zero. A negative
  /// value takes ten bytes on the wire.
  /// </summary>
  private int _highlightItem = default(int);
  [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"highlightItem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int highlightItem
  {
    get { return _highlightItem; }
    set { _highlightItem = value; }
  }

  /// <summary>
  /// Same encoding as highlightItem, and both start at zero on a fresh message.
  /// </summary>
  private int _highlightExpansion = default(int);
  [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"highlightExpansion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int highlightExpansion
  {
    get { return _highlightExpansion; }
    set { _highlightExpansion = value; }
  }

}
