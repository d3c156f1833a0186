/*
 * Protobuf-net contract with four required scalars, tags 1 to 4, which a tutorial action holds in
 * its craftInfo member. Every field is IsRequired, so protobuf-net writes each one even when it
 * holds its default. A fresh instance therefore reads as craftId 0, fertilize false, itemId 0 and
 * quantity 0.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionCraftInfoMessage")]
    public partial class TutorialActionCraftInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _craftId = default(int);
      /// <summary>
      /// TwosComplement writes the int as a plain varint, so a negative value costs ten bytes on
      /// the wire.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"craftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int craftId
      {
        get { return _craftId; }
        set { _craftId = value; }
      }

      private bool _fertilize = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"fertilize", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool fertilize
      {
        get { return _fertilize; }
        set { _fertilize = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _quantity = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int quantity
      {
        get { return _quantity; }
        set { _quantity = value; }
      }

    }

  }
}
