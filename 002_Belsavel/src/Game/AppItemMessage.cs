/*
 * Describes one item's app-level data as a protobuf-net contract. It holds an optional shared
 * ItemMessage and CellBoardItemMessage, unlock coin and favor costs, per-key item limits, collider
 * geometry, container slot and revenue values, and display, audio and unlock-requirement fields.
 * Unlike the other wrappers here, the base messages are plain settable properties named baseItem
 * and cellboardItem, with no read-only accessors. All int and bool members are required, so zero
 * or false values are still written, while message and string members are optional and stay null
 * when absent.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppItemMessage")]
    public partial class AppItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Items.ItemMessage _baseItem = null;
      /// <summary>
      /// Optional: when tag 1 is absent the item has no shared base data and this stays null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemMessage baseItem
      {
        get { return _baseItem; }
        set { _baseItem = value; }
      }

      private global::Belsavel.Items.CellBoardItemMessage _cellboardItem = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cellboardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.CellBoardItemMessage cellboardItem
      {
        get { return _cellboardItem; }
        set { _cellboardItem = value; }
      }

      /// <summary>
      /// There are two separate unlock prices, this one and unlockFavorCost below; both read as 0
      /// when the tag is missing, even though IsRequired makes the writer always emit them.
      /// </summary>
      private int _unlockCost = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"unlockCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int unlockCost
      {
        get { return _unlockCost; }
        set { _unlockCost = value; }
      }

      private int _unlockFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"unlockFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int unlockFavorCost
      {
        get { return _unlockFavorCost; }
        set { _unlockFavorCost = value; }
      }

      /// <summary>
      /// An int-to-int table whose keys and values this class does not interpret; it is null when
      /// absent, so lookups must check it first.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _itemLimits = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"itemLimits", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage itemLimits
      {
        get { return _itemLimits; }
        set { _itemLimits = value; }
      }

      private global::Belsavel.Game.SourceInfoMessage _sourceInfo = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sourceInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.SourceInfoMessage sourceInfo
      {
        get { return _sourceInfo; }
        set { _sourceInfo = value; }
      }

      /// <summary>
      /// A missing tag and an explicit 0 both read as 0, so ordering code cannot tell an unset
      /// order from a deliberate first place.
      /// </summary>
      private int _displayOrder = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"displayOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int displayOrder
      {
        get { return _displayOrder; }
        set { _displayOrder = value; }
      }

      private int _population = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"population", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int population
      {
        get { return _population; }
        set { _population = value; }
      }

      private int _requiredCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"requiredCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCityHallLevel
      {
        get { return _requiredCityHallLevel; }
        set { _requiredCityHallLevel = value; }
      }

      private int _bonusMasteryStars = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"bonusMasteryStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bonusMasteryStars
      {
        get { return _bonusMasteryStars; }
        set { _bonusMasteryStars = value; }
      }

      /// <summary>
      /// Bools are required too, so false is written explicitly rather than omitted.
      /// </summary>
      private bool _isRotatable = default(bool);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"isRotatable", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isRotatable
      {
        get { return _isRotatable; }
        set { _isRotatable = value; }
      }

      /// <summary>
      /// Holds a single expansion id, unlike AppExpansionMessage, which carries an array of
      /// required ids; an absent tag reads as 0.
      /// </summary>
      private int _requiredExpansionId = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"requiredExpansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredExpansionId
      {
        get { return _requiredExpansionId; }
        set { _requiredExpansionId = value; }
      }

      private string _flavorText = null;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"flavorText", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string flavorText
      {
        get { return _flavorText; }
        set { _flavorText = value; }
      }

      /// <summary>
      /// totalContainerSlots and initialUnlockedContainerSlots are independent fields; nothing here
      /// keeps the initial count at or below the total.
      /// </summary>
      private int _totalContainerSlots = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"totalContainerSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int totalContainerSlots
      {
        get { return _totalContainerSlots; }
        set { _totalContainerSlots = value; }
      }

      private int _initialUnlockedContainerSlots = default(int);
      /// <summary>
      /// Uses tag 16 right after tag 14. Tag numbers, not declaration order, identify fields on the
      /// wire, so renumbering this member would stop previously written messages from reading
      /// correctly.
      /// </summary>
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"initialUnlockedContainerSlots", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int initialUnlockedContainerSlots
      {
        get { return _initialUnlockedContainerSlots; }
        set { _initialUnlockedContainerSlots = value; }
      }

      private bool _shouldUseThumbnail = default(bool);
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"shouldUseThumbnail", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldUseThumbnail
      {
        get { return _shouldUseThumbnail; }
        set { _shouldUseThumbnail = value; }
      }

      /// <summary>
      /// colliderSize and colliderOffset are optional Vector3Message values that stay null when
      /// absent, so collider setup needs a fallback or a null check.
      /// </summary>
      private global::Vector3Message _colliderSize = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"colliderSize", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Vector3Message colliderSize
      {
        get { return _colliderSize; }
        set { _colliderSize = value; }
      }

      private global::Vector3Message _colliderOffset = null;
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"colliderOffset", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Vector3Message colliderOffset
      {
        get { return _colliderOffset; }
        set { _colliderOffset = value; }
      }

      /// <summary>
      /// Optional string naming an audio action; it is null when not sent.
      /// </summary>
      private string _audioActionOnTap = null;
      [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"audioActionOnTap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string audioActionOnTap
      {
        get { return _audioActionOnTap; }
        set { _audioActionOnTap = value; }
      }

      /// <summary>
      /// A required varint like the other ints, so a negative amount would be written in ten bytes.
      /// </summary>
      private int _containerRevenueAmount = default(int);
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"containerRevenueAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int containerRevenueAmount
      {
        get { return _containerRevenueAmount; }
        set { _containerRevenueAmount = value; }
      }

      /// <summary>
      /// Same name and encoding as AppCraftMessage.requiredMasteryStars but on tag 22 here; the
      /// tag, not the name, decides where the value is read from.
      /// </summary>
      private int _requiredMasteryStars = default(int);
      [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"requiredMasteryStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredMasteryStars
      {
        get { return _requiredMasteryStars; }
        set { _requiredMasteryStars = value; }
      }

    }

  }
}
