[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Vector3Message")]
public partial class Vector3Message : global::Belsavel.Core.Protobuf.ProtobufMessage
{
  private float _x = default(float);
  /// <summary>
  /// x, y and z use FixedSize, so each takes four bytes on the wire, and tags 1 to 3 always appear
  /// because they are IsRequired.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float x
  {
    get { return _x; }
    set { _x = value; }
  }

  private float _y = default(float);
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float y
  {
    get { return _y; }
    set { _y = value; }
  }

  private float _z = default(float);
  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
  public float z
  {
    get { return _z; }
    set { _z = value; }
  }

  public global::UnityEngine.Vector3 Vec3
  {
    // Reads the backing fields straight into a new Vector3 struct, so edits to the returned value
    // never reach the message.
    get { return new global::UnityEngine.Vector3(_x, _y, _z); }
  }

}
