/*
 * Describes one quest criterion with an item id, category, subcategory, level, name, rating and
 * exactTarget, as a protobuf-net contract. The five int members are required and always written,
 * while name and exactTarget are optional strings that stay null when missing.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestCriterionMessage")]
    public partial class QuestCriterionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required ints go out even at 0, so a criterion with all five set to 0 still costs ten
      /// bytes: one tag byte and one value byte each.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      private int _category = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int category
      {
        get { return _category; }
        set { _category = value; }
      }

      private int _subcategory = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"subcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subcategory
      {
        get { return _subcategory; }
        set { _subcategory = value; }
      }

      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      /// <summary>
      /// Null strings are not written, so a reader sees null both for an unset name and for one the
      /// sender never filled.
      /// </summary>
      private string _name = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// Signed varint, so a negative rating takes ten bytes on the wire.
      /// </summary>
      private int _rating = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"rating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rating
      {
        get { return _rating; }
        set { _rating = value; }
      }

      private string _exactTarget = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exactTarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string exactTarget
      {
        get { return _exactTarget; }
        set { _exactTarget = value; }
      }

    }

  }
}
