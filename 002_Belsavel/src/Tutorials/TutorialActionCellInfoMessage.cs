/*
 * Describes a tutorial action target with four required fields: a ulong cellId and three ints,
 * itemId, category and subcategory.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionCellInfoMessage")]
    public partial class TutorialActionCellInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// A ulong under TwosComplement is a plain unsigned varint: 1 takes one byte, and any value
      /// of 2^63 or more takes ten, so ids that use the high bits cost the most.
      /// </summary>
      private ulong _cellId = default(ulong);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong cellId
      {
        get { return _cellId; }
        set { _cellId = value; }
      }

      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// category and subcategory are separate ints; nothing here checks that a subcategory belongs
      /// to its category.
      /// </summary>
      private int _category = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int category
      {
        get { return _category; }
        set { _category = value; }
      }

      private int _subcategory = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"subcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subcategory
      {
        get { return _subcategory; }
        set { _subcategory = value; }
      }

    }

  }
}
