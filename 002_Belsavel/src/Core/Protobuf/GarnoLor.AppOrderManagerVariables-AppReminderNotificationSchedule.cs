using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Merges order-manager settings from the reader into a, creating an instance only when a
        /// is null. Fields 1 to 13 are known; any other field number is skipped, so newer streams
        /// still load.
        /// </summary>
        private static Belsavel.Game.AppOrderManagerVariablesMessage Read(Belsavel.Game.AppOrderManagerVariablesMessage a, ProtoBuf.ProtoReader b) {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop.
            while ((field = b.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.Game.AppOrderBoardFeaturedCraftItemIds featuredItemIds;
                if (field != 1) {
                } else {
                    // The instance is created lazily and registered with NoteObject before any
                    // nested read, so reference tracking sees the parent first. The same pattern
                    // repeats in every branch.
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    Belsavel.Game.AppOrderBoardFeaturedCraftItemIds existingFeaturedItemIds = a.orderBoardFeaturedCraftItemIds;
                    // StartSubItem and EndSubItem must bracket the nested Read so the child stops
                    // at its length boundary. Dropping either call desynchronizes the rest of the
                    // stream.
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    // The existing child is passed in, so the nested message is merged into it
                    // instead of replaced.
                    Belsavel.Game.AppOrderBoardFeaturedCraftItemIds readFeaturedItemIds = Read(existingFeaturedItemIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    featuredItemIds = readFeaturedItemIds;
                    // A null result leaves the current value in place.
                    if (featuredItemIds != null) {
                        a.orderBoardFeaturedCraftItemIds = featuredItemIds;
                    }
                    continue;
                }
                int intValue;

                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForNewItemPromotion = intValue;
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForStackedAbsorb = intValue;
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForStackedNotAbsorb = intValue;
                    continue;
                }
                float floatValue;
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    // Field 5 is a 32-bit float. Its wire type must stay fixed32, or ReadSingle
                    // will misread it.
                    floatValue = b.ReadSingle();
                    a.orderBoardAssignmentNewItemPromotionPriorityChancePercentage = floatValue;
                    continue;
                }
                IntToIntDictionaryMessage dictionary;
                if (field != 6) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToIntDictionaryMessage existingStrictThresholds = a.masteryStarsThresholdsToIgnoreStrictMatching;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToIntDictionaryMessage readStrictThresholds = Read(existingStrictThresholds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readStrictThresholds;
                    if (dictionary != null) {
                        a.masteryStarsThresholdsToIgnoreStrictMatching = dictionary;
                    }
                    continue;
                }
                if (field != 7) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToIntDictionaryMessage existingLooseThresholds = a.masteryStarsThresholdsToIgnoreLooseMatching;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToIntDictionaryMessage readLooseThresholds = Read(existingLooseThresholds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readLooseThresholds;
                    if (dictionary != null) {
                        a.masteryStarsThresholdsToIgnoreLooseMatching = dictionary;
                    }
                    continue;
                }
                if (field != 8) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForDifferentItems = intValue;
                    continue;
                }
                if (field != 9) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForDifferentItemAmounts = intValue;
                    continue;
                }
                if (field != 10) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements = intValue;
                    continue;
                }
                if (field != 11) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.factoryLockedCraftAssignmentMinBuffer = intValue;
                    continue;
                }
                if (field != 12) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToIntDictionaryMessage existingAssignments = a.nonFactoryLockedCraftAssignments;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToIntDictionaryMessage readAssignments = Read(existingAssignments, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readAssignments;
                    if (dictionary != null) {
                        a.nonFactoryLockedCraftAssignments = dictionary;
                    }
                    continue;
                }
                if (field != 13) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty = intValue;
                    continue;
                }
                // Even an unknown field forces an instance, so a stream holding only unknown
                // fields still yields a non-null object.
                if (object.ReferenceEquals(a, null)) {
                    Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            // An empty stream, or one with no fields, still returns a new default instance and
            // never null.
            if (object.ReferenceEquals(a, null)) {
                Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }

        /// <summary>
        /// Writes an order field by field. Only the exact AppOrderMessage type is accepted, and a
        /// subclass throws, because subtype data would otherwise be silently dropped.
        /// </summary>
        private static void Write(Belsavel.Game.AppOrderMessage a, ProtoBuf.ProtoWriter b) {
            if (a.GetType() != typeof(Belsavel.Game.AppOrderMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppOrderMessage), a.GetType());
            }
            Belsavel.OrderBoard.OrderMessage baseOrder = a.baseOrder;
            SubItemToken token;
            // Null sub-messages are omitted from the output entirely. On read, an absent field
            // leaves that member untouched.
            if (baseOrder != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(baseOrder, b);
                Write(baseOrder, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            int industrySubCategory = a.industrySubCategory;
            // Integer fields are always written, even when they hold their default of 0, so a
            // reader merging into an existing object sees them overwritten.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(industrySubCategory, b);
            
            int difficulty = a.difficulty;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(difficulty, b);
            Belsavel.OrderBoard.OrderDiscardComponentMessage discardComponent = a.orderDiscardComponentMessage;
            if (discardComponent != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(discardComponent, b);
                Write(discardComponent, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            Belsavel.OrderBoard.OrderItemRewardsComponentMessage rewardsComponent = a.orderItemRewardsComponentMessage;
            if (rewardsComponent != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(rewardsComponent, b);
                Write(rewardsComponent, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        
        /// <summary>
        /// Merges an order from the reader into a, following the same lazy-creation and
        /// skip-unknown pattern as the settings reader. Fields 1 to 5 mirror the writer.
        /// </summary>
        private static Belsavel.Game.AppOrderMessage Read(Belsavel.Game.AppOrderMessage a, ProtoBuf.ProtoReader b) {
            int field;
            while ((field = b.ReadFieldHeader()) > 0) {
                SubItemToken token;
                Belsavel.OrderBoard.OrderMessage baseOrder;
                if (field != 1) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    Belsavel.OrderBoard.OrderMessage existingBaseOrder = a.baseOrder;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    Belsavel.OrderBoard.OrderMessage readBaseOrder = Read(existingBaseOrder, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    baseOrder = readBaseOrder;
                    if (baseOrder != null) {
                        a.baseOrder = baseOrder;
                    }
                    continue;
                }
                int intValue;

                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.industrySubCategory = intValue;
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    intValue = b.ReadInt32();
                    a.difficulty = intValue;
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    Belsavel.OrderBoard.OrderDiscardComponentMessage existingDiscardComponent = a.orderDiscardComponentMessage;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    Belsavel.OrderBoard.OrderDiscardComponentMessage discardComponent = Read(existingDiscardComponent, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    // A null discard component keeps any existing value on a.
                    if (discardComponent != null) {
                        a.orderDiscardComponentMessage = discardComponent;
                    }
                    continue;
                }
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    Belsavel.OrderBoard.OrderItemRewardsComponentMessage existingRewardsComponent = a.orderItemRewardsComponentMessage;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    Belsavel.OrderBoard.OrderItemRewardsComponentMessage rewardsComponent = Read(existingRewardsComponent, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if (rewardsComponent != null) {
                        a.orderItemRewardsComponentMessage = rewardsComponent;
                    }
                    continue;
                }
                if (object.ReferenceEquals(a, null)) {
                    Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            if (object.ReferenceEquals(a, null)) {
                Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }

        /// <summary>
        /// Writes achievement identifiers. Only the exact AppPlatformAchievementsMessage type is
        /// accepted. Each of fields 1 to 9 is a nested int-to-string dictionary, written only when
        /// non-null.
        /// </summary>
        private static void Write(Belsavel.Game.AppPlatformAchievementsMessage a, ProtoBuf.ProtoWriter b) {
            if (a.GetType() != typeof(Belsavel.Game.AppPlatformAchievementsMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppPlatformAchievementsMessage), a.GetType());
            }
            IntToStringDictionaryMessage ownedHouseAchievementIds = a.ownedHouseAchievementIds;
            SubItemToken token;
            if (ownedHouseAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedHouseAchievementIds, b);
                Write(ownedHouseAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage ownedCivicBuildingAchievementIds = a.ownedCivicBuildingAchievementIds;
            if (ownedCivicBuildingAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedCivicBuildingAchievementIds, b);
                Write(ownedCivicBuildingAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage ownedBusinessAchievementIds = a.ownedBusinessAchievementIds;
            if (ownedBusinessAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedBusinessAchievementIds, b);
                Write(ownedBusinessAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage reachedPopulationAchievementIds = a.reachedPopulationAchievementIds;
            if (reachedPopulationAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(reachedPopulationAchievementIds, b);
                Write(reachedPopulationAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }

            IntToStringDictionaryMessage unlockedExpansionAchievementIds = a.unlockedExpansionAchievementIds;
            if (unlockedExpansionAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(unlockedExpansionAchievementIds, b);
                Write(unlockedExpansionAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage ownedHouseContainersAchievementIds = a.ownedHouseContainersAchievementIds;
            if (ownedHouseContainersAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedHouseContainersAchievementIds, b);
                Write(ownedHouseContainersAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage ownedIndustryBuildingsAchievementIds = a.ownedIndustryBuildingsAchievementIds;
            if (ownedIndustryBuildingsAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedIndustryBuildingsAchievementIds, b);
                Write(ownedIndustryBuildingsAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }

            IntToStringDictionaryMessage ownedLandmarksAchievementIds = a.ownedLandmarksAchievementIds;
            if (ownedLandmarksAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedLandmarksAchievementIds, b);
                Write(ownedLandmarksAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            IntToStringDictionaryMessage cityHallUpgradeAchievementIds = a.cityHallUpgradeAchievementIds;
            if (cityHallUpgradeAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, b);
                token = ProtoBuf.ProtoWriter.StartSubItem(cityHallUpgradeAchievementIds, b);
                Write(cityHallUpgradeAchievementIds, b);
                ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
            
            // Item ids are written unpacked, one header per value; a null or empty array writes
            // nothing. Readers accept both this form and the packed form.
            int[] itemIdsForOwnSpecificItemsAchievement = a.itemIdsForOwnSpecificItemsAchievement;
            if (itemIdsForOwnSpecificItemsAchievement != null) {
                foreach (int value in itemIdsForOwnSpecificItemsAchievement) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
                    ProtoBuf.ProtoWriter.WriteInt32(value, b);
                }
            }
            
            // A null id is omitted, while an empty string is written as a zero-length field.
            string ownSpecificItemsAchievementId = a.ownSpecificItemsAchievementId;
            if (ownSpecificItemsAchievementId != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(ownSpecificItemsAchievementId, b);
            }
        }
        
        /// <summary>
        /// Merges achievement data into a. Dictionary fields merge into existing instances, and
        /// field 10 appends to the current array.
        /// </summary>
        private static Belsavel.Game.AppPlatformAchievementsMessage Read(Belsavel.Game.AppPlatformAchievementsMessage a, ProtoBuf.ProtoReader b) {
            int field;
            while ((field = b.ReadFieldHeader()) > 0) {
                SubItemToken token;
                IntToStringDictionaryMessage houseIds;
                if (field != 1) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingHouseIds = a.ownedHouseAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readHouseIds = Read(existingHouseIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    houseIds = readHouseIds;
                    if (houseIds != null) {
                        a.ownedHouseAchievementIds = houseIds;
                    }
                    continue;
                }
                IntToStringDictionaryMessage dictionary;
                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingCivicIds = a.ownedCivicBuildingAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readCivicIds = Read(existingCivicIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readCivicIds;
                    if (dictionary != null) {
                        a.ownedCivicBuildingAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingBusinessIds = a.ownedBusinessAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readBusinessIds = Read(existingBusinessIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readBusinessIds;
                    if (dictionary != null) {
                        a.ownedBusinessAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingPopulationIds = a.reachedPopulationAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readPopulationIds = Read(existingPopulationIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readPopulationIds;
                    if (dictionary != null) {
                        a.reachedPopulationAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingExpansionIds = a.unlockedExpansionAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readExpansionIds = Read(existingExpansionIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readExpansionIds;
                    if (dictionary != null) {
                        a.unlockedExpansionAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 6) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingHouseContainerIds = a.ownedHouseContainersAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readHouseContainerIds = Read(existingHouseContainerIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readHouseContainerIds;
                    if (dictionary != null) {
                        a.ownedHouseContainersAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 7) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingIndustryIds = a.ownedIndustryBuildingsAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readIndustryIds = Read(existingIndustryIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readIndustryIds;
                    if (dictionary != null) {
                        a.ownedIndustryBuildingsAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 8) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingLandmarkIds = a.ownedLandmarksAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readLandmarkIds = Read(existingLandmarkIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readLandmarkIds;
                    if (dictionary != null) {
                        a.ownedLandmarksAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 9) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    IntToStringDictionaryMessage existingCityHallIds = a.cityHallUpgradeAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(b);
                    IntToStringDictionaryMessage readCityHallIds = Read(existingCityHallIds, b);
                    ProtoBuf.ProtoReader.EndSubItem(token, b);
                    dictionary = readCityHallIds;
                    if (dictionary != null) {
                        a.cityHallUpgradeAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 10) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    int[] itemIdsForOwnSpecificItemsAchievement = a.itemIdsForOwnSpecificItemsAchievement;
                    int[] mergedItemIds;
                    List<int> readItemIds = new List<int>();
                    int number;
                    // A packed (length-delimited) field 10 is read as one sub-item of varints,
                    // while unpacked values arrive as repeated headers with the same field number.
                    // Both forms must be accepted because either can appear in a stream.
                    if (b.WireType != WireType.String) {
                        number = b.FieldNumber;
                        // TryReadFieldHeader consumes the next header only if it repeats this
                        // field number, so consecutive unpacked entries are gathered in one pass.
                        // Any other header is left for the outer loop.
                        do {
                            readItemIds.Add(b.ReadInt32());
                        } while (b.TryReadFieldHeader(number));
                    } else {
                        token = ProtoBuf.ProtoReader.StartSubItem(b);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, b)) {
                            readItemIds.Add(b.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                    }
                    // Repeated field 10 appends rather than replaces. For example, an existing
                    // array of 2 ids plus 3 newly read ids yields a new array of length 5 with the
                    // old ids first. The same field appearing twice in a stream therefore
                    // accumulates.
                    int[] existingArray = itemIdsForOwnSpecificItemsAchievement;
                    int existingLength;
                    if (itemIdsForOwnSpecificItemsAchievement == null) {
                        existingLength = 0;
                    } else {
                        existingLength = existingArray.Length;
                    }
                    number = existingLength;
                    mergedItemIds = new int[existingLength + readItemIds.Count];
                    // When the existing array is null or empty, nothing is copied and the new ids
                    // start at index 0.
                    if (number != 0) {
                        itemIdsForOwnSpecificItemsAchievement.CopyTo(mergedItemIds, 0);
                    }
                    readItemIds.CopyTo(mergedItemIds, number);
                    // mergedItemIds is never null here, so field 10 always assigns a fresh array,
                    // even when zero ids were read.
                    if (mergedItemIds != null) {
                        a.itemIdsForOwnSpecificItemsAchievement = mergedItemIds;
                    }
                    continue;
                }
                if (field != 11) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    // A string read from the stream replaces any earlier value; only a null result
                    // keeps the old one.
                    string achievementId = b.ReadString();
                    if (achievementId != null) {
                        a.ownSpecificItemsAchievementId = achievementId;
                    }
                    continue;
                }
                if (object.ReferenceEquals(a, null)) {
                    Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            if (object.ReferenceEquals(a, null)) {
                Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }
        
        /// <summary>
        /// Writes a reminder schedule. Only the exact AppReminderNotificationScheduleMessage type
        /// is accepted. Field 1 is always written; field 2 is written only when non-null.
        /// </summary>
        private static void Write(Belsavel.Game.AppReminderNotificationScheduleMessage a, ProtoBuf.ProtoWriter b) {
            if (a.GetType() != typeof(Belsavel.Game.AppReminderNotificationScheduleMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppReminderNotificationScheduleMessage), a.GetType());
            }
            int reminderElapsed = a.reminderElapsed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(reminderElapsed, b);
            
            string notificationMessageKey = a.notificationMessageKey;
            if (notificationMessageKey != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoBuf.ProtoWriter.WriteString(notificationMessageKey, b);
            }
        }
        
        /// <summary>
        /// Merges a reminder schedule into a. A repeated field 1 keeps the last value read, and
        /// unknown fields are skipped.
        /// </summary>
        private static Belsavel.Game.AppReminderNotificationScheduleMessage Read(Belsavel.Game.AppReminderNotificationScheduleMessage a, ProtoBuf.ProtoReader b) {
            int field;
            while ((field = b.ReadFieldHeader()) > 0) {
                if (field != 1) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    int reminderElapsed = b.ReadInt32();
                    a.reminderElapsed = reminderElapsed;
                    continue;
                }
                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(a, null)) {
                        Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, b);
                        a = instance;
                    }
                    string notificationMessageKey = b.ReadString();
                    if (notificationMessageKey != null) {
                        a.notificationMessageKey = notificationMessageKey;
                    }
                    continue;
                }
                if (object.ReferenceEquals(a, null)) {
                    Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, b);
                    a = instance;
                }
                b.SkipField();
            }
            if (object.ReferenceEquals(a, null)) {
                Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, b);
                a = instance;
            }
            return a;
        }
    }
}
