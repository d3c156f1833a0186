/*
 * Describes one item for board placement as a protobuf contract of tagged members, listed in bulk
 * by CellBoardItemListMessage. Unlike the other messages alongside it, it has no ProtobufMessage
 * base class and no methods, so it is pure data. Its plain ints and its one long are all required
 * and thus always written, even at zero. Its optional strings start as empty strings, while its
 * optional arrays and its nested messages for currency cost, storage and reward start null.
 * Readers must therefore null-check the arrays and nested messages, and the strings only if a
 * setter cleared them.
 */
namespace Belsavel
{
  namespace Items
  {
    /// <summary>
    /// The board part of an item's static data. Field numbers 1 to 31 follow the order in which
    /// Belsavel.Items.CellBoardItem reads the fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CellBoardItemMessage")]
    public partial class CellBoardItemMessage
    {
      /// <summary>
      /// Tag 1 and required. Ints throughout use TwosComplement, so each is a plain varint and any
      /// negative value costs ten bytes.
      /// </summary>
      private int _itemId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int itemId
      {
        get { return _itemId; }
        set { _itemId = value; }
      }

      /// <summary>
      /// minLevel, category and subCategory are required ints written even at zero.
      /// </summary>
      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      /// <summary>
      /// Optional with an empty-string start, so a message lacking tag 3 still yields a non-null
      /// string.
      /// </summary>
      private string _namePlural = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"namePlural", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string namePlural
      {
        get { return _namePlural; }
        set { _namePlural = value; }
      }

      private int _category = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int category
      {
        get { return _category; }
        set { _category = value; }
      }

      private int _subCategory = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"subCategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subCategory
      {
        get { return _subCategory; }
        set { _subCategory = value; }
      }

      /// <summary>
      /// width and height are separate required ints, and nothing here checks that they are
      /// positive or related to each other.
      /// </summary>
      private int _width = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"width", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int width
      {
        get { return _width; }
        set { _width = value; }
      }

      private int _height = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int height
      {
        get { return _height; }
        set { _height = value; }
      }

      /// <summary>
      /// prefabName and thumbnail follow namePlural: optional, starting as empty strings.
      /// </summary>
      private string _prefabName = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// An empty array and an absent one look the same on the wire, so behaviours written as empty
      /// come back null.
      /// </summary>
      private string[] _behaviours = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"behaviours", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] behaviours
      {
        get { return _behaviours; }
        set { _behaviours = value; }
      }

      /// <summary>
      /// maturity and income are required ints with no range checks in this class.
      /// </summary>
      private int _maturity = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"maturity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maturity
      {
        get { return _maturity; }
        set { _maturity = value; }
      }

      private int _income = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"income", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int income
      {
        get { return _income; }
        set { _income = value; }
      }

      /// <summary>
      /// Kept as a raw int. This class defines no bit names or helpers, so callers interpret the
      /// bits themselves.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      private string _thumbnail = "";
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"thumbnail", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string thumbnail
      {
        get { return _thumbnail; }
        set { _thumbnail = value; }
      }

      /// <summary>
      /// sellingPrice, cost, favorCost and presaleCost are four independent required ints. Nothing
      /// here derives one from another or ties them to costCurrencyGroup.
      /// </summary>
      private int _sellingPrice = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"sellingPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sellingPrice
      {
        get { return _sellingPrice; }
        set { _sellingPrice = value; }
      }

      private int _cost = default(int);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cost
      {
        get { return _cost; }
        set { _cost = value; }
      }

      private int _favorCost = default(int);
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"favorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCost
      {
        get { return _favorCost; }
        set { _favorCost = value; }
      }

      private int _presaleCost = default(int);
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"presaleCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int presaleCost
      {
        get { return _presaleCost; }
        set { _presaleCost = value; }
      }

      /// <summary>
      /// Optional nested message that stays null when tag 18 is absent, alongside the plain int
      /// costs above.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _costCurrencyGroup = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"costCurrencyGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage costCurrencyGroup
      {
        get { return _costCurrencyGroup; }
        set { _costCurrencyGroup = value; }
      }

      /// <summary>
      /// Required int defaulting to zero. Nothing here checks it against itemId or any list.
      /// </summary>
      private int _requirementItemId = default(int);
      [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"requirementItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requirementItemId
      {
        get { return _requirementItemId; }
        set { _requirementItemId = value; }
      }

      /// <summary>
      /// group and subgroup, like category and subCategory, are plain ints, and no link between
      /// them is enforced here.
      /// </summary>
      private int _group = default(int);
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"group", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int group
      {
        get { return _group; }
        set { _group = value; }
      }

      private int _subgroup = default(int);
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"subgroup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int subgroup
      {
        get { return _subgroup; }
        set { _subgroup = value; }
      }

      /// <summary>
      /// Tags 22 to 25 continue the run of required ints that default to zero.
      /// </summary>
      private int _buildMaturity = default(int);
      [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"buildMaturity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildMaturity
      {
        get { return _buildMaturity; }
        set { _buildMaturity = value; }
      }

      /// <summary>
      /// Zero on a fresh message, and this class enforces no limit itself.
      /// </summary>
      private int _maxAllowed = default(int);
      [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"maxAllowed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxAllowed
      {
        get { return _maxAllowed; }
        set { _maxAllowed = value; }
      }

      private int _buildFertilizeCost = default(int);
      [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"buildFertilizeCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildFertilizeCost
      {
        get { return _buildFertilizeCost; }
        set { _buildFertilizeCost = value; }
      }

      /// <summary>
      /// storageType is a required int while storage is optional and may be null, and this class
      /// does not keep the two consistent.
      /// </summary>
      private int _storageType = default(int);
      [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"storageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int storageType
      {
        get { return _storageType; }
        set { _storageType = value; }
      }

      private global::Belsavel.Items.StorageItemMessage _storage = null;
      [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"storage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.StorageItemMessage storage
      {
        get { return _storage; }
        set { _storage = value; }
      }

      /// <summary>
      /// The only long member. TwosComplement writes it as a varint, so large values take up to ten
      /// bytes.
      /// </summary>
      private long _releaseEndTime = default(long);
      [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"releaseEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long releaseEndTime
      {
        get { return _releaseEndTime; }
        set { _releaseEndTime = value; }
      }

      /// <summary>
      /// Required bool, written even when false. Nothing here compares it with releaseEndTime.
      /// </summary>
      private bool _isLimitedTimeItem = default(bool);
      [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"isLimitedTimeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isLimitedTimeItem
      {
        get { return _isLimitedTimeItem; }
        set { _isLimitedTimeItem = value; }
      }

      /// <summary>
      /// parts and entities are optional arrays that start null. After a round trip, an empty array
      /// cannot be told apart from an absent one.
      /// </summary>
      private global::Belsavel.Items.ItemPartMessage[] _parts = null;
      [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"parts", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemPartMessage[] parts
      {
        get { return _parts; }
        set { _parts = value; }
      }

      /// <summary>
      /// Typed as EntityMessage[], though EntityMessage also implements the empty IEntityMessage
      /// interface.
      /// </summary>
      private global::Belsavel.Items.EntityMessage[] _entities = null;
      [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"entities", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.EntityMessage[] entities
      {
        get { return _entities; }
        set { _entities = value; }
      }

      /// <summary>
      /// Last tag, 31: optional and null unless set or read from the wire.
      /// </summary>
      private global::Belsavel.Items.RewardItemMessage _rewardItem = null;
      [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"rewardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.RewardItemMessage rewardItem
      {
        get { return _rewardItem; }
        set { _rewardItem = value; }
      }

    }

  }
}
