/*
 * Serializes several game messages through static Read and Write overloads on the partial
 * TypeModel class GarnoLor. Each Write checks the exact runtime type, then emits fields in
 * ascending number order. Nested messages are wrapped in StartSubItem and EndSubItem and handed to
 * the overload that matches the child's static type. Each Read loops over field headers and merges
 * values into the object it was given. It creates and registers that object with NoteObject on
 * first need, and it skips unrecognized fields. Because reads merge, scalars take the last value
 * seen, sub-messages merge into existing children and repeated ints append.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Merges order-manager settings from the reader into obj, creating an instance only when obj
        /// is null. Fields 1 to 13 are known; any other field number is skipped, so newer streams
        /// still load.
        /// </summary>
        private static Belsavel.Game.AppOrderManagerVariablesMessage Read(Belsavel.Game.AppOrderManagerVariablesMessage obj, ProtoBuf.ProtoReader source) {
            // Each pass compares field against the known numbers one by one, in order. For
            // example, a field 13 header fails twelve tests before its block runs.
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop.
            while ((field = source.ReadFieldHeader()) > 0) {
                // token and featuredItemIds are declared once per pass and used only by the branch
                // that runs. StartSubItem always assigns token before EndSubItem reads it.
                SubItemToken token;
                Belsavel.Game.AppOrderBoardFeaturedCraftItemIds featuredItemIds;
                // Each field test is an inverted if with an empty then-block. On a match, the
                // else-block runs and ends with continue. On a mismatch, control falls through to
                // the next test, and past field 13 it reaches the skip path.
                if (field != 1) {
                } else {
                    // The instance is created lazily and registered with NoteObject before any
                    // nested read, so reference tracking sees the parent first. The same pattern
                    // repeats in every branch.
                    if (object.ReferenceEquals(obj, null)) {
                        // The new instance starts with its own defaults, and only the fields
                        // present in the stream are then written over them.
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // The child is fetched before StartSubItem, so the merge target is whatever
                    // the caller set, or the result of an earlier field 1 in the same stream.
                    Belsavel.Game.AppOrderBoardFeaturedCraftItemIds existingFeaturedItemIds = obj.orderBoardFeaturedCraftItemIds;
                    // StartSubItem and EndSubItem must bracket the nested Read so the child stops
                    // at its length boundary. Dropping either call desynchronizes the rest of the
                    // stream.
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing child is passed in, so the nested message is merged into it
                    // instead of replaced.
                    Belsavel.Game.AppOrderBoardFeaturedCraftItemIds readFeaturedItemIds = Read(existingFeaturedItemIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    featuredItemIds = readFeaturedItemIds;
                    // A null result leaves the current value in place.
                    if (featuredItemIds != null) {
                        obj.orderBoardFeaturedCraftItemIds = featuredItemIds;
                    }
                    continue;
                }
                // intValue is shared by every 32-bit integer branch below: fields 2, 3, 4, 8, 9,
                // 10, 11 and 13.
                int intValue;

                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // ReadInt32 decodes using the wire type of the header just read. A repeated
                    // field 2 simply overwrites, so values 5 then 7 in one stream leave 7.
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForNewItemPromotion = intValue;
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // No range check is applied to fields 3 and 4, so a value such as -2 is stored
                    // exactly as read.
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForStackedAbsorb = intValue;
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForStackedNotAbsorb = intValue;
                    continue;
                }
                // floatValue is declared here because field 5 is the only float in this message.
                float floatValue;
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // Field 5 is a 32-bit float. Its wire type must stay fixed32, or ReadSingle
                    // will misread it.
                    floatValue = source.ReadSingle();
                    // No range check is applied, so a value outside 0 to 100, such as 150.0, is
                    // stored unchanged.
                    obj.orderBoardAssignmentNewItemPromotionPriorityChancePercentage = floatValue;
                    continue;
                }
                // dictionary serves the three int-to-int dictionary fields 6, 7 and 12. Each is
                // merged through the same bracketed nested read as field 1.
                IntToIntDictionaryMessage dictionary;
                if (field != 6) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // Fields 6 and 7 target different properties of the same dictionary type, so
                    // merging field 6 never touches the field 7 dictionary, and the reverse holds
                    // too.
                    IntToIntDictionaryMessage existingStrictThresholds = obj.masteryStarsThresholdsToIgnoreStrictMatching;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToIntDictionaryMessage readStrictThresholds = Read(existingStrictThresholds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readStrictThresholds;
                    if (dictionary != null) {
                        obj.masteryStarsThresholdsToIgnoreStrictMatching = dictionary;
                    }
                    continue;
                }
                if (field != 7) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToIntDictionaryMessage existingLooseThresholds = obj.masteryStarsThresholdsToIgnoreLooseMatching;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToIntDictionaryMessage readLooseThresholds = Read(existingLooseThresholds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readLooseThresholds;
                    if (dictionary != null) {
                        obj.masteryStarsThresholdsToIgnoreLooseMatching = dictionary;
                    }
                    continue;
                }
                if (field != 8) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // Fields 8, 9 and 10 follow the same last-value-wins rule as field 2. Each
                    // branch is independent, so one value never affects another.
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForDifferentItems = intValue;
                    continue;
                }
                if (field != 9) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForDifferentItemAmounts = intValue;
                    continue;
                }
                if (field != 10) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    obj.orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements = intValue;
                    continue;
                }
                if (field != 11) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    // Field 11 is stored as read, with no check against the dictionary that field
                    // 12 carries.
                    obj.factoryLockedCraftAssignmentMinBuffer = intValue;
                    continue;
                }
                if (field != 12) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // If field 12 appears twice in a stream, the second occurrence is read into
                    // the dictionary produced by the first, not into a fresh one.
                    IntToIntDictionaryMessage existingAssignments = obj.nonFactoryLockedCraftAssignments;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToIntDictionaryMessage readAssignments = Read(existingAssignments, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readAssignments;
                    if (dictionary != null) {
                        obj.nonFactoryLockedCraftAssignments = dictionary;
                    }
                    continue;
                }
                if (field != 13) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    // Field 13 is the highest known number, so any header above it reaches the
                    // skip path below.
                    obj.orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty = intValue;
                    continue;
                }
                // Even an unknown field forces an instance, so a stream holding only unknown
                // fields still yields a non-null object.
                if (object.ReferenceEquals(obj, null)) {
                    Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                    obj = instance;
                }
                // SkipField consumes the payload according to its wire type. Without it, the next
                // ReadFieldHeader would parse payload bytes as a header and misread the rest of
                // the message.
                source.SkipField();
            }
            // An empty stream, or one with no fields, still returns a new default instance and
            // never null.
            if (object.ReferenceEquals(obj, null)) {
                Belsavel.Game.AppOrderManagerVariablesMessage instance = new Belsavel.Game.AppOrderManagerVariablesMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
                obj = instance;
            }
            // The result may be the caller's object or a newly created one, so callers must use
            // the return value rather than their original reference.
            return obj;
        }

        /// <summary>
        /// Writes an order field by field. Only the exact AppOrderMessage type is accepted, and a
        /// subclass throws, because subtype data would otherwise be silently dropped.
        /// </summary>
        private static void Write(Belsavel.Game.AppOrderMessage obj, ProtoBuf.ProtoWriter dest) {
            // A null obj throws a NullReferenceException at GetType before any bytes are written,
            // so callers must check for null first.
            if (obj.GetType() != typeof(Belsavel.Game.AppOrderMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppOrderMessage), obj.GetType());
            }
            // Field 1 holds the base order as a length-delimited sub-message, written by the
            // OrderMessage overload of Write.
            Belsavel.OrderBoard.OrderMessage baseOrder = obj.baseOrder;
            // One token is reused for every nested sub-message, and each StartSubItem is closed by
            // its own EndSubItem before the next one opens.
            SubItemToken token;
            // Null sub-messages are omitted from the output entirely. On read, an absent field
            // leaves that member untouched.
            if (baseOrder != null) {
                // WireType.String marks the field as length-delimited, and every nested message in
                // this class is framed this way.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(baseOrder, dest);
                Write(baseOrder, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            int industrySubCategory = obj.industrySubCategory;
            // Integer fields are always written, even when they hold their default of 0, so a
            // reader merging into an existing object sees them overwritten.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(industrySubCategory, dest);
            
            // Fields go out in ascending order 1 to 5, matching the reader's branch order,
            // although the reader's loop accepts them in any order.
            int difficulty = obj.difficulty;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(difficulty, dest);
            // Fields 4 and 5 are optional components. An order with neither writes only fields 1
            // to 3, or only 2 and 3 when baseOrder is also null.
            Belsavel.OrderBoard.OrderDiscardComponentMessage discardComponent = obj.orderDiscardComponentMessage;
            if (discardComponent != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(discardComponent, dest);
                Write(discardComponent, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            Belsavel.OrderBoard.OrderItemRewardsComponentMessage rewardsComponent = obj.orderItemRewardsComponentMessage;
            if (rewardsComponent != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(rewardsComponent, dest);
                Write(rewardsComponent, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        /// <summary>
        /// Merges an order from the reader into obj, following the same lazy-creation and
        /// skip-unknown pattern as the settings reader. Fields 1 to 5 mirror the writer.
        /// </summary>
        private static Belsavel.Game.AppOrderMessage Read(Belsavel.Game.AppOrderMessage obj, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                // token and baseOrder are locals reused across passes, the same layout as the
                // settings reader above.
                SubItemToken token;
                Belsavel.OrderBoard.OrderMessage baseOrder;
                if (field != 1) {
                } else {
                    // This creation block, repeated in every branch, must run before any property
                    // access on obj, which is null when the caller passes nothing in.
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // If field 1 is sent twice, it is merged twice into the same base order,
                    // because the second pass receives the result of the first.
                    Belsavel.OrderBoard.OrderMessage existingBaseOrder = obj.baseOrder;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Belsavel.OrderBoard.OrderMessage readBaseOrder = Read(existingBaseOrder, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    baseOrder = readBaseOrder;
                    if (baseOrder != null) {
                        obj.baseOrder = baseOrder;
                    }
                    continue;
                }
                int intValue;

                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    // Integers simply overwrite. A stream carrying field 2 twice, first 3 then 4,
                    // leaves industrySubCategory at 4.
                    obj.industrySubCategory = intValue;
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    intValue = source.ReadInt32();
                    // No range check is applied, so any 32-bit difficulty, negatives included, is
                    // stored as read.
                    obj.difficulty = intValue;
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    Belsavel.OrderBoard.OrderDiscardComponentMessage existingDiscardComponent = obj.orderDiscardComponentMessage;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Belsavel.OrderBoard.OrderDiscardComponentMessage discardComponent = Read(existingDiscardComponent, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A null discard component keeps any existing value on obj.
                    if (discardComponent != null) {
                        obj.orderDiscardComponentMessage = discardComponent;
                    }
                    continue;
                }
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // The rewards component is handled the same way as field 4, through its own
                    // Read overload inside its own sub-item bracket.
                    Belsavel.OrderBoard.OrderItemRewardsComponentMessage existingRewardsComponent = obj.orderItemRewardsComponentMessage;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    Belsavel.OrderBoard.OrderItemRewardsComponentMessage rewardsComponent = Read(existingRewardsComponent, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (rewardsComponent != null) {
                        obj.orderItemRewardsComponentMessage = rewardsComponent;
                    }
                    continue;
                }
                // Field numbers 6 and above fall through to here and are skipped once an instance
                // exists.
                if (object.ReferenceEquals(obj, null)) {
                    Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                    obj = instance;
                }
                source.SkipField();
            }
            if (object.ReferenceEquals(obj, null)) {
                Belsavel.Game.AppOrderMessage instance = new Belsavel.Game.AppOrderMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
                obj = instance;
            }
            // When reading the writer's output into a fresh instance, components that were null
            // are absent from the stream, so they stay null.
            return obj;
        }

        /// <summary>
        /// Writes achievement identifiers. Only the exact AppPlatformAchievementsMessage type is
        /// accepted. Each of fields 1 to 9 is a nested int-to-string dictionary, written only when
        /// non-null.
        /// </summary>
        private static void Write(Belsavel.Game.AppPlatformAchievementsMessage obj, ProtoBuf.ProtoWriter dest) {
            if (obj.GetType() != typeof(Belsavel.Game.AppPlatformAchievementsMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppPlatformAchievementsMessage), obj.GetType());
            }
            // Fields 1 to 9 share one pattern. The property is read, and only when it is non-null
            // are a length-delimited header and the dictionary written through the
            // IntToStringDictionaryMessage overload.
            IntToStringDictionaryMessage ownedHouseAchievementIds = obj.ownedHouseAchievementIds;
            // One token serves all nine dictionary fields, because each sub-item is closed before
            // the next one opens.
            SubItemToken token;
            if (ownedHouseAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedHouseAchievementIds, dest);
                Write(ownedHouseAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            IntToStringDictionaryMessage ownedCivicBuildingAchievementIds = obj.ownedCivicBuildingAchievementIds;
            if (ownedCivicBuildingAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedCivicBuildingAchievementIds, dest);
                Write(ownedCivicBuildingAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            IntToStringDictionaryMessage ownedBusinessAchievementIds = obj.ownedBusinessAchievementIds;
            if (ownedBusinessAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedBusinessAchievementIds, dest);
                Write(ownedBusinessAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            // The order of these blocks fixes the output order 1 to 9. The reader does not depend
            // on it, but ascending order matches the other writers here.
            IntToStringDictionaryMessage reachedPopulationAchievementIds = obj.reachedPopulationAchievementIds;
            if (reachedPopulationAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(reachedPopulationAchievementIds, dest);
                Write(reachedPopulationAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            IntToStringDictionaryMessage unlockedExpansionAchievementIds = obj.unlockedExpansionAchievementIds;
            if (unlockedExpansionAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(unlockedExpansionAchievementIds, dest);
                Write(unlockedExpansionAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            IntToStringDictionaryMessage ownedHouseContainersAchievementIds = obj.ownedHouseContainersAchievementIds;
            if (ownedHouseContainersAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedHouseContainersAchievementIds, dest);
                Write(ownedHouseContainersAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            IntToStringDictionaryMessage ownedIndustryBuildingsAchievementIds = obj.ownedIndustryBuildingsAchievementIds;
            if (ownedIndustryBuildingsAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedIndustryBuildingsAchievementIds, dest);
                Write(ownedIndustryBuildingsAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }

            IntToStringDictionaryMessage ownedLandmarksAchievementIds = obj.ownedLandmarksAchievementIds;
            if (ownedLandmarksAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(ownedLandmarksAchievementIds, dest);
                Write(ownedLandmarksAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            // Field 9 is the last dictionary. An object whose nine dictionaries are all null
            // writes nothing before field 10.
            IntToStringDictionaryMessage cityHallUpgradeAchievementIds = obj.cityHallUpgradeAchievementIds;
            if (cityHallUpgradeAchievementIds != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                token = ProtoBuf.ProtoWriter.StartSubItem(cityHallUpgradeAchievementIds, dest);
                Write(cityHallUpgradeAchievementIds, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            
            // Item ids are written unpacked, one header per value; a null or empty array writes
            // nothing. Readers accept both this form and the packed form.
            int[] itemIdsForOwnSpecificItemsAchievement = obj.itemIdsForOwnSpecificItemsAchievement;
            // A null array writes no field 10 at all, so on read the existing array on the target
            // is left as it was.
            if (itemIdsForOwnSpecificItemsAchievement != null) {
                // Each id gets its own header, so ids 4 and 9 become header 10, 4, header 10, 9. A
                // negative id takes ten bytes as a sign-extended varint.
                foreach (int value in itemIdsForOwnSpecificItemsAchievement) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(value, dest);
                }
            }
            
            // A null id is omitted, while an empty string is written as a zero-length field.
            string ownSpecificItemsAchievementId = obj.ownSpecificItemsAchievementId;
            if (ownSpecificItemsAchievementId != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(ownSpecificItemsAchievementId, dest);
            }
        }
        
        /// <summary>
        /// Merges achievement data into obj. Dictionary fields merge into existing instances, and
        /// field 10 appends to the current array.
        /// </summary>
        private static Belsavel.Game.AppPlatformAchievementsMessage Read(Belsavel.Game.AppPlatformAchievementsMessage obj, ProtoBuf.ProtoReader source) {
            int field;
            // When this message is read nested inside another, the loop stops at the boundary set
            // by the caller's StartSubItem.
            while ((field = source.ReadFieldHeader()) > 0) {
                SubItemToken token;
                // houseIds is used only by field 1, while dictionary below serves fields 2 to 9.
                // Both just hold the nested result until the null check.
                IntToStringDictionaryMessage houseIds;
                if (field != 1) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingHouseIds = obj.ownedHouseAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readHouseIds = Read(existingHouseIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    houseIds = readHouseIds;
                    if (houseIds != null) {
                        obj.ownedHouseAchievementIds = houseIds;
                    }
                    continue;
                }
                IntToStringDictionaryMessage dictionary;
                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // Fields 2 to 9 repeat field 1 with a different property each. A new
                    // dictionary field needs all four steps: create obj, fetch the existing child,
                    // run the bracketed Read, and assign only a non-null result.
                    IntToStringDictionaryMessage existingCivicIds = obj.ownedCivicBuildingAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readCivicIds = Read(existingCivicIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readCivicIds;
                    if (dictionary != null) {
                        obj.ownedCivicBuildingAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 3) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingBusinessIds = obj.ownedBusinessAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readBusinessIds = Read(existingBusinessIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readBusinessIds;
                    if (dictionary != null) {
                        obj.ownedBusinessAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 4) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingPopulationIds = obj.reachedPopulationAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readPopulationIds = Read(existingPopulationIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readPopulationIds;
                    if (dictionary != null) {
                        obj.reachedPopulationAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 5) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingExpansionIds = obj.unlockedExpansionAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readExpansionIds = Read(existingExpansionIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readExpansionIds;
                    if (dictionary != null) {
                        obj.unlockedExpansionAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 6) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingHouseContainerIds = obj.ownedHouseContainersAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readHouseContainerIds = Read(existingHouseContainerIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readHouseContainerIds;
                    if (dictionary != null) {
                        obj.ownedHouseContainersAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 7) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingIndustryIds = obj.ownedIndustryBuildingsAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readIndustryIds = Read(existingIndustryIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readIndustryIds;
                    if (dictionary != null) {
                        obj.ownedIndustryBuildingsAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 8) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingLandmarkIds = obj.ownedLandmarksAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readLandmarkIds = Read(existingLandmarkIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readLandmarkIds;
                    if (dictionary != null) {
                        obj.ownedLandmarksAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 9) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    IntToStringDictionaryMessage existingCityHallIds = obj.cityHallUpgradeAchievementIds;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    IntToStringDictionaryMessage readCityHallIds = Read(existingCityHallIds, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    dictionary = readCityHallIds;
                    if (dictionary != null) {
                        obj.cityHallUpgradeAchievementIds = dictionary;
                    }
                    continue;
                }
                if (field != 10) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    int[] itemIdsForOwnSpecificItemsAchievement = obj.itemIdsForOwnSpecificItemsAchievement;
                    int[] mergedItemIds;
                    // A fresh list collects only the ids from this occurrence of field 10, and it
                    // is combined with the old array afterwards.
                    List<int> readItemIds = new List<int>();
                    // number first holds the field number for TryReadFieldHeader. It is later
                    // reused for the existing array length, which is the copy offset.
                    int number;
                    // A packed (length-delimited) field 10 is read as one sub-item of varints,
                    // while unpacked values arrive as repeated headers with the same field number.
                    // Both forms must be accepted because either can appear in a stream.
                    if (source.WireType != WireType.String) {
                        number = source.FieldNumber;
                        // TryReadFieldHeader consumes the next header only if it repeats this
                        // field number, so consecutive unpacked entries are gathered in one pass.
                        // Any other header is left for the outer loop.
                        do {
                            // At least one value is always read here, because its header was
                            // already consumed by the outer loop.
                            readItemIds.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(number));
                    } else {
                        // In the packed form the payload is one length-delimited block.
                        // HasSubValue keeps returning true while varints remain inside it, so a
                        // block of 3 varints yields 3 ids.
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source)) {
                            readItemIds.Add(source.ReadInt32());
                        }
                        // EndSubItem must follow the loop even when the block is empty, so that
                        // the reader position lands just after the block.
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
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
                    // Sizes traced: a null existing array with 4 ids read gives length 4, and an
                    // existing length of 3 with 0 ids read gives a copy of length 3.
                    mergedItemIds = new int[existingLength + readItemIds.Count];
                    // When the existing array is null or empty, nothing is copied and the new ids
                    // start at index 0.
                    if (number != 0) {
                        // The old ids fill indexes 0 to existingLength - 1. Existing [1, 2] with
                        // [7] read yields [1, 2, 7].
                        itemIdsForOwnSpecificItemsAchievement.CopyTo(mergedItemIds, 0);
                    }
                    // List.CopyTo writes the new ids starting at index number, directly after the
                    // old ones.
                    readItemIds.CopyTo(mergedItemIds, number);
                    // mergedItemIds is never null here, so field 10 always assigns a fresh array,
                    // even when zero ids were read.
                    if (mergedItemIds != null) {
                        // Code that holds a reference to the previous array keeps seeing the old
                        // contents, because the merged ids live only in this new array.
                        obj.itemIdsForOwnSpecificItemsAchievement = mergedItemIds;
                    }
                    continue;
                }
                if (field != 11) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // A string read from the stream replaces any earlier value; only a null result
                    // keeps the old one.
                    string achievementId = source.ReadString();
                    if (achievementId != null) {
                        obj.ownSpecificItemsAchievementId = achievementId;
                    }
                    continue;
                }
                // Any field number other than 1 to 11 ends up here.
                if (object.ReferenceEquals(obj, null)) {
                    Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                    obj = instance;
                }
                source.SkipField();
            }
            if (object.ReferenceEquals(obj, null)) {
                Belsavel.Game.AppPlatformAchievementsMessage instance = new Belsavel.Game.AppPlatformAchievementsMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
                obj = instance;
            }
            // As with the other readers, callers must use the returned object, which is obj itself
            // whenever one was passed in.
            return obj;
        }
        
        /// <summary>
        /// Writes a reminder schedule. Only the exact AppReminderNotificationScheduleMessage type
        /// is accepted. Field 1 is always written; field 2 is written only when non-null.
        /// </summary>
        private static void Write(Belsavel.Game.AppReminderNotificationScheduleMessage obj, ProtoBuf.ProtoWriter dest) {
            // As in the other writers, a null obj fails at GetType before any bytes are written.
            if (obj.GetType() != typeof(Belsavel.Game.AppReminderNotificationScheduleMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppReminderNotificationScheduleMessage), obj.GetType());
            }
            // reminderElapsed goes out even when 0, so a reader merging into an existing schedule
            // has its value replaced; for example, a written 0 overwrites a stored 12.
            int reminderElapsed = obj.reminderElapsed;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(reminderElapsed, dest);
            
            // An empty key is written as field 2 with length 0 and reads back as an empty string.
            // A null key writes nothing and leaves the reader's existing key untouched.
            string notificationMessageKey = obj.notificationMessageKey;
            if (notificationMessageKey != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(notificationMessageKey, dest);
            }
        }
        
        /// <summary>
        /// Merges a reminder schedule into obj. A repeated field 1 keeps the last value read, and
        /// unknown fields are skipped.
        /// </summary>
        private static Belsavel.Game.AppReminderNotificationScheduleMessage Read(Belsavel.Game.AppReminderNotificationScheduleMessage obj, ProtoBuf.ProtoReader source) {
            int field;
            // Field order in the stream does not matter, since each header is dispatched to its
            // matching branch.
            while ((field = source.ReadFieldHeader()) > 0) {
                if (field != 1) {
                } else {
                    // This reader has only two known fields, so its branches use the same
                    // lazy-creation-and-assign steps, with no nested sub-items or tokens.
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // No range check is applied, so a negative elapsed value is stored as read.
                    int reminderElapsed = source.ReadInt32();
                    obj.reminderElapsed = reminderElapsed;
                    continue;
                }
                if (field != 2) {
                } else {
                    if (object.ReferenceEquals(obj, null)) {
                        Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                        obj = instance;
                    }
                    // Once a key is set, a later field 2 in the same stream replaces it, and only
                    // an absent field 2 preserves the value already on obj.
                    string notificationMessageKey = source.ReadString();
                    if (notificationMessageKey != null) {
                        obj.notificationMessageKey = notificationMessageKey;
                    }
                    continue;
                }
                if (object.ReferenceEquals(obj, null)) {
                    Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                    ProtoBuf.ProtoReader.NoteObject(instance, source);
                    obj = instance;
                }
                // Unknown fields such as a field 3 are consumed and dropped, so they do not
                // survive a read followed by a write.
                source.SkipField();
            }
            if (object.ReferenceEquals(obj, null)) {
                Belsavel.Game.AppReminderNotificationScheduleMessage instance = new Belsavel.Game.AppReminderNotificationScheduleMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
                obj = instance;
            }
            // The result is always non-null, because even an empty stream reaches the creation
            // block above.
            return obj;
        }
    }
}
