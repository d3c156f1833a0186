/*
 * Defines a protobuf-net contract for three position and size vectors plus an int index, as fields
 * 1 to 4, all marked required.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrainStationDataMessage")]
    public partial class TrainStationDataMessage
    {
      /// <summary>
      /// All three vectors start null, and the writer skips a null vector, so a default instance
      /// encodes only field 4.
      /// </summary>
      private Vector3Message _roadPosition = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roadPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Vector3Message roadPosition
      {
        get { return _roadPosition; }
        set { _roadPosition = value; }
      }

      private Vector3Message _colliderCenter = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"colliderCenter", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Vector3Message colliderCenter
      {
        get { return _colliderCenter; }
        set { _colliderCenter = value; }
      }

      private Vector3Message _colliderSize = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"colliderSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public Vector3Message colliderSize
      {
        get { return _colliderSize; }
        set { _colliderSize = value; }
      }

      /// <summary>
      /// A plain varint int starting at 0; it is always written, even at 0.
      /// </summary>
      private int _roadPieceDefaultIndex = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"roadPieceDefaultIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int roadPieceDefaultIndex
      {
        get { return _roadPieceDefaultIndex; }
        set { _roadPieceDefaultIndex = value; }
      }

    }

  }
}
