namespace Belsavel
{
  namespace Market
  {
    /// <summary>
    /// One slot of the shop's category list. Field numbers follow the order the shop views read the
    /// slot: 1 name, 2 image, 3 categorySubcategoryPairs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CategorySlotMessage")]
    public partial class CategorySlotMessage : ICategorySlotMessage
    {
      private string _name = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private string _image = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"image", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string image
      {
        get { return _image; }
        set { _image = value; }
      }

      private global::Belsavel.Market.CategorySubcategoryPairMessage[] _categorySubcategoryPairs = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"categorySubcategoryPairs", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Market.CategorySubcategoryPairMessage[] categorySubcategoryPairs
      {
        get { return _categorySubcategoryPairs; }
        set { _categorySubcategoryPairs = value; }
      }

      /// <summary>
      /// A plain slot is its own base slot; wrappers such as AppCategorySlotMessage return the one
      /// they hold.
      /// </summary>
      public CategorySlotMessage BaseCategorySlot
      {
        get { return this; }
      }

    }

  }
}
