/*
 * Pairs two ints as required varint fields, with no base class and only the default constructor.
 */
namespace Belsavel
{
  namespace Market
  {
    /// <summary>
    /// A category id with one of its subcategories: 1 category, 2 subcategory.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CategorySubcategoryPairMessage")]
    public partial class CategorySubcategoryPairMessage
    {
      private int _category = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int category
      {
        get { return _category; }
        set { _category = value; }
      }

      /// <summary>
      /// Nothing here ties the subcategory to the category, so any pair of ints is accepted; both
      /// start at 0, and 0 is still written because the fields are required.
      /// </summary>
      private int _subcategory = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"subcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subcategory
      {
        get { return _subcategory; }
        set { _subcategory = value; }
      }

    }

  }
}
