/*
 * Describes one citizen on a board with a numeric id, an item id and a name, all required protobuf
 * fields. BoardMessage carries these in its citizens array. The name starts as an empty string, so
 * an unnamed citizen still encodes a name field.
 */
namespace Belsavel
{
  namespace CellBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CitizenMessage")]
    public partial class CitizenMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

    }

  }
}
