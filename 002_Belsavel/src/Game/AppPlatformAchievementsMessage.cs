/*
 * Holds achievement identifier data as nine dictionary messages, one per progress category, plus
 * an item-id array and a single identifier string for an own-specific-items achievement. Every
 * member is optional and starts null, so a message with nothing assigned serializes to no fields
 * at all, and readers must treat each member as possibly missing. The class only carries data: it
 * neither fills nor checks the dictionaries. Nothing in it ties the item-id array to its
 * identifier string beyond their being stored side by side.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppPlatformAchievementsMessage")]
    public partial class AppPlatformAchievementsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Tags 1 through 9 each carry one category's dictionary. Reordering the properties is
      /// harmless, but changing a tag number makes previously stored data land in the wrong member
      /// or be skipped as unknown.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedHouseAchievementIds = null;
      /// <summary>
      /// DataFormat.Default on a message-typed member means it is written as a length-delimited
      /// nested message, and only when non-null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownedHouseAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedHouseAchievementIds
      {
        get { return _ownedHouseAchievementIds; }
        set { _ownedHouseAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedCivicBuildingAchievementIds = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ownedCivicBuildingAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedCivicBuildingAchievementIds
      {
        get { return _ownedCivicBuildingAchievementIds; }
        set { _ownedCivicBuildingAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedBusinessAchievementIds = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ownedBusinessAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedBusinessAchievementIds
      {
        get { return _ownedBusinessAchievementIds; }
        set { _ownedBusinessAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _reachedPopulationAchievementIds = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reachedPopulationAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage reachedPopulationAchievementIds
      {
        get { return _reachedPopulationAchievementIds; }
        set { _reachedPopulationAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _unlockedExpansionAchievementIds = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"unlockedExpansionAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage unlockedExpansionAchievementIds
      {
        get { return _unlockedExpansionAchievementIds; }
        set { _unlockedExpansionAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedHouseContainersAchievementIds = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ownedHouseContainersAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedHouseContainersAchievementIds
      {
        get { return _ownedHouseContainersAchievementIds; }
        set { _ownedHouseContainersAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedIndustryBuildingsAchievementIds = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ownedIndustryBuildingsAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedIndustryBuildingsAchievementIds
      {
        get { return _ownedIndustryBuildingsAchievementIds; }
        set { _ownedIndustryBuildingsAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _ownedLandmarksAchievementIds = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ownedLandmarksAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage ownedLandmarksAchievementIds
      {
        get { return _ownedLandmarksAchievementIds; }
        set { _ownedLandmarksAchievementIds = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _cityHallUpgradeAchievementIds = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"cityHallUpgradeAchievementIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage cityHallUpgradeAchievementIds
      {
        get { return _cityHallUpgradeAchievementIds; }
        set { _cityHallUpgradeAchievementIds = value; }
      }

      /// <summary>
      /// Stays null until assigned. An empty array writes no elements for tag 10, so on the wire it
      /// cannot be told apart from a null one.
      /// </summary>
      private int[] _itemIdsForOwnSpecificItemsAchievement = null;
      /// <summary>
      /// TwosComplement applies to every element, each as its own varint; an id of 100 costs one
      /// byte, while a negative id such as -5 costs ten.
      /// </summary>
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"itemIdsForOwnSpecificItemsAchievement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] itemIdsForOwnSpecificItemsAchievement
      {
        get { return _itemIdsForOwnSpecificItemsAchievement; }
        set { _itemIdsForOwnSpecificItemsAchievement = value; }
      }

      /// <summary>
      /// Optional string written only when non-null; a reader that finds no tag 11 leaves it null,
      /// not empty.
      /// </summary>
      private string _ownSpecificItemsAchievementId = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ownSpecificItemsAchievementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string ownSpecificItemsAchievementId
      {
        get { return _ownSpecificItemsAchievementId; }
        set { _ownSpecificItemsAchievementId = value; }
      }

    }

  }
}
