/*
 * Request to save a world: the API request header, an id, a size, a display name, a minimap icon
 * name, a position, and the ids of the levels it contains. Every scalar is required, so a fresh
 * instance serializes zeros and empty strings for all of them.
 */
namespace Belsavel
{
  namespace Puzzle
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveWorldMessage")]
    public partial class SaveWorldMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Optional and null by default, so nothing is written for it until it is assigned.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Width and height are independent floats, and nothing here rejects zero or negative sizes.
      /// </summary>
      private float _width = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float width
      {
        get { return _width; }
        set { _width = value; }
      }

      private float _height = default(float);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float height
      {
        get { return _height; }
        set { _height = value; }
      }

      private string _worldName = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"worldName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string worldName
      {
        get { return _worldName; }
        set { _worldName = value; }
      }

      /// <summary>
      /// Stored as a string name and, like worldName, starts empty rather than null.
      /// </summary>
      private string _minimapIcon = "";
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"minimapIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string minimapIcon
      {
        get { return _minimapIcon; }
        set { _minimapIcon = value; }
      }

      /// <summary>
      /// The position is split into two fixed four-byte floats at tags 7 and 8.
      /// </summary>
      private float _positionX = default(float);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"positionX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float positionX
      {
        get { return _positionX; }
        set { _positionX = value; }
      }

      private float _positionY = default(float);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"positionY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float positionY
      {
        get { return _positionY; }
        set { _positionY = value; }
      }

      /// <summary>
      /// Tag 10 follows positionY at tag 8, so number 9 maps to no member in this contract. The
      /// list starts empty, and each id is written with its own tag. Deserializing into an existing
      /// instance appends to whatever the list already holds, so duplicates are kept.
      /// </summary>
      private global::System.Collections.Generic.List<int> _levels = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(10, Name=@"levels", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> levels
      {
        get { return _levels; }
        set { _levels = value; }
      }

    }

  }
}
