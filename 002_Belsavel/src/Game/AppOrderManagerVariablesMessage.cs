/*
 * Holds tuning values for order board assignment as a protobuf-net contract. These include point
 * weights, a negative point value for non-matching difficulty, a promotion chance percentage,
 * mastery star threshold tables, a factory-locked minimum buffer, a table of non-factory-locked
 * assignments and a featured craft item id table. The class only stores the values; none of them
 * is combined or validated here. The int weights are required varints, the percentage is a 32-bit
 * fixed-size float, and the dictionary members are optional and null when absent.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppOrderManagerVariablesMessage")]
    public partial class AppOrderManagerVariablesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Uses AppOrderBoardFeaturedCraftItemIds, a ProtobufDictionary&lt;int, int&gt;, rather than
      /// IntToIntDictionaryMessage like the other tables here; both map ints to ints, but the two
      /// types are not interchangeable in C#.
      /// </summary>
      private global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds _orderBoardFeaturedCraftItemIds = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderBoardFeaturedCraftItemIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds orderBoardFeaturedCraftItemIds
      {
        get { return _orderBoardFeaturedCraftItemIds; }
        set { _orderBoardFeaturedCraftItemIds = value; }
      }

      /// <summary>
      /// The point weights on tags 2, 3, 4, 8, 9 and 10 are independent ints, and a 0 read from a
      /// missing tag looks the same as a weight deliberately set to 0.
      /// </summary>
      private int _orderBoardOrderAssignmentPointsForNewItemPromotion = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForNewItemPromotion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForNewItemPromotion
      {
        get { return _orderBoardOrderAssignmentPointsForNewItemPromotion; }
        set { _orderBoardOrderAssignmentPointsForNewItemPromotion = value; }
      }

      private int _orderBoardOrderAssignmentPointsForStackedAbsorb = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForStackedAbsorb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForStackedAbsorb
      {
        get { return _orderBoardOrderAssignmentPointsForStackedAbsorb; }
        set { _orderBoardOrderAssignmentPointsForStackedAbsorb = value; }
      }

      private int _orderBoardOrderAssignmentPointsForStackedNotAbsorb = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForStackedNotAbsorb", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForStackedNotAbsorb
      {
        get { return _orderBoardOrderAssignmentPointsForStackedNotAbsorb; }
        set { _orderBoardOrderAssignmentPointsForStackedNotAbsorb = value; }
      }

      private float _orderBoardAssignmentNewItemPromotionPriorityChancePercentage = default(float);
      /// <summary>
      /// FixedSize writes the float as four bytes; the name says percentage, but the class stores
      /// any float without checking whether it lies in 0 to 100 or 0 to 1.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"orderBoardAssignmentNewItemPromotionPriorityChancePercentage", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float orderBoardAssignmentNewItemPromotionPriorityChancePercentage
      {
        get { return _orderBoardAssignmentNewItemPromotionPriorityChancePercentage; }
        set { _orderBoardAssignmentNewItemPromotionPriorityChancePercentage = value; }
      }

      /// <summary>
      /// Optional int-to-int table that is null when absent, so code reading these thresholds must
      /// check it before any lookup.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _masteryStarsThresholdsToIgnoreStrictMatching = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"masteryStarsThresholdsToIgnoreStrictMatching", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage masteryStarsThresholdsToIgnoreStrictMatching
      {
        get { return _masteryStarsThresholdsToIgnoreStrictMatching; }
        set { _masteryStarsThresholdsToIgnoreStrictMatching = value; }
      }

      /// <summary>
      /// A separate table from the strict one on tag 6; the two can hold different keys, and
      /// nothing here keeps them in step.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _masteryStarsThresholdsToIgnoreLooseMatching = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"masteryStarsThresholdsToIgnoreLooseMatching", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage masteryStarsThresholdsToIgnoreLooseMatching
      {
        get { return _masteryStarsThresholdsToIgnoreLooseMatching; }
        set { _masteryStarsThresholdsToIgnoreLooseMatching = value; }
      }

      private int _orderBoardOrderAssignmentPointsForDifferentItems = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForDifferentItems", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForDifferentItems
      {
        get { return _orderBoardOrderAssignmentPointsForDifferentItems; }
        set { _orderBoardOrderAssignmentPointsForDifferentItems = value; }
      }

      private int _orderBoardOrderAssignmentPointsForDifferentItemAmounts = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForDifferentItemAmounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForDifferentItemAmounts
      {
        get { return _orderBoardOrderAssignmentPointsForDifferentItemAmounts; }
        set { _orderBoardOrderAssignmentPointsForDifferentItemAmounts = value; }
      }

      private int _orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements
      {
        get { return _orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements; }
        set { _orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements = value; }
      }

      /// <summary>
      /// A single int that nothing in this class uses; like every required int, it reads as 0 when
      /// the tag is missing.
      /// </summary>
      private int _factoryLockedCraftAssignmentMinBuffer = default(int);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"factoryLockedCraftAssignmentMinBuffer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int factoryLockedCraftAssignmentMinBuffer
      {
        get { return _factoryLockedCraftAssignmentMinBuffer; }
        set { _factoryLockedCraftAssignmentMinBuffer = value; }
      }

      /// <summary>
      /// Optional table on tag 12 that is null when absent; this class does not interpret its keys
      /// or values.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _nonFactoryLockedCraftAssignments = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"nonFactoryLockedCraftAssignments", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage nonFactoryLockedCraftAssignments
      {
        get { return _nonFactoryLockedCraftAssignments; }
        set { _nonFactoryLockedCraftAssignments = value; }
      }

      /// <summary>
      /// Named as negative points but stored as a signed int with no sign check, so whether it
      /// arrives as a positive or negative number depends on the sender and on how the scoring code
      /// uses it.
      /// </summary>
      private int _orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty
      {
        get { return _orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty; }
        set { _orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty = value; }
      }

    }

  }
}
