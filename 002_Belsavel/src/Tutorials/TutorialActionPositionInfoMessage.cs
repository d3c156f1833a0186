/*
 * Protobuf-net contract for the placement data of a tutorial action: a distance, position,
 * rotation and scale as separate floats, plus a Direction and an Anchor enum. All twelve fields
 * are IsRequired, so each is written even when zero. The Position, Rotation and Scale properties
 * rebuild UnityEngine.Vector3 values from the stored floats on every read. They carry no
 * ProtoMember attribute and are never serialized themselves.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionPositionInfoMessage")]
    public partial class TutorialActionPositionInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private float _distance = default(float);
      /// <summary>
      /// FixedSize writes each float as four bytes, which is how protobuf encodes a float anyway,
      /// so every float field here costs a one-byte tag plus four bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"distance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float distance
      {
        get { return _distance; }
        set { _distance = value; }
      }

      private float _xPosition = default(float);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"xPosition", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float xPosition
      {
        get { return _xPosition; }
        set { _xPosition = value; }
      }

      private float _yPosition = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"yPosition", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float yPosition
      {
        get { return _yPosition; }
        set { _yPosition = value; }
      }

      private float _zPosition = default(float);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"zPosition", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float zPosition
      {
        get { return _zPosition; }
        set { _zPosition = value; }
      }

      private float _xRotation = default(float);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"xRotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float xRotation
      {
        get { return _xRotation; }
        set { _xRotation = value; }
      }

      private float _yRotation = default(float);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"yRotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float yRotation
      {
        get { return _yRotation; }
        set { _yRotation = value; }
      }

      private float _zRotation = default(float);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"zRotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float zRotation
      {
        get { return _zRotation; }
        set { _zRotation = value; }
      }

      /// <summary>
      /// Enums with TwosComplement go out as the varint of their underlying integer, so renumbering
      /// members of Direction or Anchor changes what stored values mean.
      /// </summary>
      private global::Belsavel.Core.Direction _direction = default(global::Belsavel.Core.Direction);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Core.Direction direction
      {
        get { return _direction; }
        set { _direction = value; }
      }

      private global::Belsavel.Core.Anchor _anchor = default(global::Belsavel.Core.Anchor);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"anchor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Core.Anchor anchor
      {
        get { return _anchor; }
        set { _anchor = value; }
      }

      /// <summary>
      /// The scale fields default to zero, not one, so a writer that leaves them unset yields a
      /// Scale of (0, 0, 0) on the reading side.
      /// </summary>
      private float _xScale = default(float);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"xScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float xScale
      {
        get { return _xScale; }
        set { _xScale = value; }
      }

      private float _yScale = default(float);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"yScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float yScale
      {
        get { return _yScale; }
        set { _yScale = value; }
      }

      private float _zScale = default(float);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"zScale", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float zScale
      {
        get { return _zScale; }
        set { _zScale = value; }
      }

      /// <summary>
      /// Vector3 is a struct, so the getter returns a fresh copy on each call; changing its x does
      /// not change xPosition, and the message fields must be set directly.
      /// </summary>
      public global::UnityEngine.Vector3 Position
      {
        get { return new global::UnityEngine.Vector3(xPosition, yPosition, zPosition); }
      }

      /// <summary>
      /// Packs the three rotation floats in x, y, z order with no conversion, so xRotation 0,
      /// yRotation 90 and zRotation 0 give Vector3(0, 90, 0).
      /// </summary>
      public global::UnityEngine.Vector3 Rotation
      {
        get { return new global::UnityEngine.Vector3(xRotation, yRotation, zRotation); }
      }

      public global::UnityEngine.Vector3 Scale
      {
        get { return new global::UnityEngine.Vector3(xScale, yScale, zScale); }
      }

    }

  }
}
