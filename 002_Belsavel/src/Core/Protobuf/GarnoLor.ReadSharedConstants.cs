/*
 * Decodes a protobuf-net stream into a SharedConstantsMessage by reading one field header at a
 * time and dispatching on its field number. Each case sets a scalar member, merges a nested
 * dictionary-style message, or extends a list or array member. The caller can pass an existing
 * instance, and decoded values are then merged over it. If the caller passes null, the instance is
 * created when the first field is seen and recorded with the reader. Nested messages go to other
 * Read overloads between StartSubItem and EndSubItem, which keeps the reader inside each
 * sub-message. Unknown field numbers are skipped, and a non-null instance is returned even when
 * the input holds no fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        // ReSharper disable FunctionComplexityOverflow, TooManyArguments, InconsistentNaming
        private static Belsavel.Core.AppConstants.SharedConstantsMessage Read(Belsavel.Core.AppConstants.SharedConstantsMessage object_, ProtoReader reader_)
        {
            // ReadFieldHeader returns zero at the end of the current message or sub-item, which
            // ends the loop. While a header is available, its number is in reader_.FieldNumber and
            // its wire type in reader_.WireType for the case below. Every case must consume that
            // field's payload completely (read it, read a sub-item, or skip it) before the loop
            // asks for the next header. Otherwise the next header would be parsed from the middle
            // of a value.
            while(reader_.ReadFieldHeader() > 0)
            {
                // These scratch locals are declared once per loop pass and shared by all cases.
                // Each case assigns the one it uses before reading it, so no value carries meaning
                // from one field to the next.
                bool bool_;
                Int32 int32_;
                String String_;
                int fieldNumber_;
                // Field numbers are grouped in bands: 1–40 and 45–49 for general settings, then
                // 100s, 200, 300s, 400s, 500, 600s, 700s, 750s, 800, 850 and 900 for further
                // groups. Any number without a case, such as 41 through 44 or 50, falls to the
                // default branch and is skipped.
                switch(reader_.FieldNumber)
                {
                    case 1:
                        // Every case begins with the same lazy-creation guard, so the instance
                        // comes into existence on whichever field arrives first. When the caller
                        // supplied an instance, the guard does nothing and the field is merged
                        // into that existing object.
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            // NoteObject records the newly constructed instance with the reader's
                            // object tracking right after construction. This happens before any
                            // member is filled, so the reader knows the object while its nested
                            // members are decoded.
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // ReadString consumes the length-prefixed payload of this field. The
                        // reader is then positioned at the next header whether or not the value is
                        // stored.
                        String_ = reader_.ReadString();
                        // The member is assigned only for a non-null result, so a null read leaves
                        // the previous value of helpUrl untouched. If field 1 appears twice, for
                        // example with "a" then "b", the second pass overwrites the first and the
                        // member ends as "b".
                        if(String_ != null)
                        {
                            object_.helpUrl = String_;
                        }
                        break;
                    case 2:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Fields 2 through 10 repeat the pattern of field 1 exactly, each
                        // targeting its own string member. Only the member name differs, so a
                        // change to the string handling has to be made in every one of these
                        // cases.
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.backgroundPrefab = String_;
                        }
                        break;
                    case 3:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconCash = String_;
                        }
                        break;
                    case 4:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconCash2 = String_;
                        }
                        break;
                    case 5:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconExp = String_;
                        }
                        break;
                    case 6:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconFavor = String_;
                        }
                        break;
                    case 7:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconFood = String_;
                        }
                        break;
                    case 8:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconStars = String_;
                        }
                        break;
                    case 9:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconEnergy = String_;
                        }
                        break;
                    case 10:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.questRewardIconExpansion = String_;
                        }
                        break;
                    case 11:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Booleans are assigned without any null check because ReadBoolean returns
                        // a value type. Every occurrence of field 11 therefore overwrites the
                        // member, and the last one in the stream wins.
                        bool_ = reader_.ReadBoolean();
                        object_.performanceTrackingEnabled = bool_;
                        break;
                    case 12:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            // Stored exactly as read, with no trimming or validation at this
                            // stage. Any checks on the string are left to the code that consumes
                            // androidPublicKey.
                            object_.androidPublicKey = String_;
                        }
                        break;
                    case 13:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Same unconditional boolean assignment as field 11. The flag's default
                        // stays in place only when field 13 is absent from the stream altogether.
                        bool_ = reader_.ReadBoolean();
                        object_.disableBugsnag = bool_;
                        break;
                    case 14:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.androidProjectId = String_;
                        }
                        break;
                    case 15:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 15 follows the same pattern: the latest occurrence in the stream
                        // determines the stored flag.
                        bool_ = reader_.ReadBoolean();
                        object_.checkStorageCapacityForLoot = bool_;
                        break;
                    case 16:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            // Fields 16 through 19 mirror the string handling of fields 3 through
                            // 6, but write to the interactiveRewardIcon members instead of the
                            // questRewardIcon ones.
                            object_.interactiveRewardIconCash = String_;
                        }
                        break;
                    case 17:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.interactiveRewardIconCash2 = String_;
                        }
                        break;
                    case 18:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.interactiveRewardIconExp = String_;
                        }
                        break;
                    case 19:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.interactiveRewardIconFavor = String_;
                        }
                        break;
                    case 20:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // The current value of the nested member is fetched first so it can be
                        // passed in as the merge target. The nested Read then adds to an existing
                        // dictionary message instead of replacing it. When the member is still
                        // null, the nested Read is expected to create the instance.
                        var shoppingCheckoutParameters_ = object_.proratedFertilizeCostParameters;
                        // StartSubItem reads the length prefix of the embedded message and limits
                        // the reader to that many bytes. The returned token records the outer
                        // limit, which has to be restored afterwards.
                        var token0_ = ProtoReader.StartSubItem(reader_);
                        // The call resolves to the Read overload for the member's static type,
                        // here the int-to-int dictionary message, not to this method. That
                        // overload runs its own header loop until the sub-item limit is reached.
                        var intToIntDictionaryMessage_ = Read(shoppingCheckoutParameters_, reader_);
                        // EndSubItem must be called with the same token once the nested read is
                        // done. It checks that the sub-message was consumed exactly and restores
                        // the outer message's limit. Skipping it would leave the reader confined
                        // to the sub-message and break the outer loop.
                        ProtoReader.EndSubItem(token0_, reader_);
                        var shoppingCheckoutParameters2_ = intToIntDictionaryMessage_;
                        // The result is stored only if non-null. When the nested Read merged into
                        // the existing instance and returned it, this reassigns the same
                        // reference, which is harmless.
                        if(shoppingCheckoutParameters2_ != null)
                        {
                            object_.proratedFertilizeCostParameters = shoppingCheckoutParameters2_;
                        }
                        break;
                    case 21:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.useCurvedProratedFertilizeCost = bool_;
                        break;
                    case 22:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // ReadInt32 decodes the field's numeric payload. The value is stored as
                        // read, with no range check, so zero or negative delays pass through
                        // unchanged.
                        int32_ = reader_.ReadInt32();
                        object_.timedOutLoginDelay = int32_;
                        break;
                    case 23:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 23 uses the same merge-into-existing pattern as field 20. The
                        // nested message here is the tracking-preference type, so a different Read
                        // overload handles it.
                        var storeDataStore_ = object_.trackingPreference;
                        var token1_ = ProtoReader.StartSubItem(reader_);
                        var trackingPreferenceMessage_ = Read(storeDataStore_, reader_);
                        ProtoReader.EndSubItem(token1_, reader_);
                        var storeDataStore2_ = trackingPreferenceMessage_;
                        if(storeDataStore2_ != null)
                        {
                            object_.trackingPreference = storeDataStore2_;
                        }
                        break;
                    case 24:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 24 is another plain string, kept only when the read yields
                        // non-null.
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.crossPromoQuestThumbnailImagePath = String_;
                        }
                        break;
                    case 25:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // The existing list is kept so that repeated strings for field 25 can be
                        // appended to it. Values decoded in an earlier pass, or already present on
                        // a caller-supplied instance, are therefore not discarded.
                        var list0_ = object_.fontsDowngradeLanguages;
                        // The original reference is saved before any substitution. The comparison
                        // further down can then tell whether a new list had to be created.
                        var typed_list_0_ = list0_;
                        // A fresh list is created only when the member was null. In that case the
                        // reference differs from the saved one, and that difference is what
                        // triggers the assignment back to the member.
                        if(list0_ == null)
                        {
                            list0_ = new List<string>();
                        }
                        // The field number is captured so the loop below can recognise further
                        // entries for the same repeated field.
                        fieldNumber_ = reader_.FieldNumber;
                        // This is an unpacked repeated field, so each string comes with its own
                        // header. The do-while reads the string for the header already consumed.
                        // TryReadFieldHeader then looks ahead, consuming the next header only if
                        // it carries the same field number. For three consecutive field-25 entries
                        // this adds three strings. A differing header is left for the outer loop.
                        do
                        {
                            list0_.Add(reader_.ReadString());
                        } while(reader_.TryReadFieldHeader(fieldNumber_));
                        // If the existing list was reused, the strings were added in place, the
                        // result is null and nothing is reassigned. If a new list was created, it
                        // is assigned to fontsDowngradeLanguages. For example, starting from a
                        // null member and reading "x" and "y" produces a new two-element list that
                        // becomes the member.
                        var object_2_ = (typed_list_0_ == list0_) ? null : list0_;
                        if(object_2_ != null)
                        {
                            object_.fontsDowngradeLanguages = object_2_;
                        }
                        break;
                    case 26:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.downgradeFontsIfMissingCharacters = bool_;
                        break;
                    case 27:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 27 is a string-to-string dictionary message merged into
                        // qualityTieredAssets through the same StartSubItem, Read and EndSubItem
                        // sequence as the other nested fields.
                        var stringToStringDictionaryMessage_ = object_.qualityTieredAssets;
                        var token2_ = ProtoReader.StartSubItem(reader_);
                        var stringToStringDictionaryMessage2_ = Read(stringToStringDictionaryMessage_, reader_);
                        ProtoReader.EndSubItem(token2_, reader_);
                        var stringToStringDictionaryMessage3_ = stringToStringDictionaryMessage2_;
                        if(stringToStringDictionaryMessage3_ != null)
                        {
                            object_.qualityTieredAssets = stringToStringDictionaryMessage3_;
                        }
                        break;
                    case 28:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // The enum is sent as a plain integer and mapped to AssetQuality by
                        // explicit cases, not by a cast. Only values 0 through 3 are accepted. For
                        // example, 2 maps to Medium.
                        int32_ = reader_.ReadInt32();
                        AssetQuality local_deviceTier_;
                        switch(int32_)
                        {
                            case 0:
                                local_deviceTier_ = AssetQuality.Undefined;
                                break;
                            case 1:
                                local_deviceTier_ = AssetQuality.Low;
                                break;
                            case 2:
                                local_deviceTier_ = AssetQuality.Medium;
                                break;
                            case 3:
                                local_deviceTier_ = AssetQuality.High;
                                break;
                            // Any other integer, such as 4 or -1, is rejected through
                            // ThrowEnumException, which names the enum type and the bad value.
                            default:
                                reader_.ThrowEnumException(typeof(AssetQuality), int32_);
                                // This assignment satisfies C#'s definite-assignment rule for
                                // local_deviceTier_ on the default branch. The call above is
                                // expected to throw before it runs.
                                local_deviceTier_ = default(AssetQuality);
                                break;
                        }
                        // The mapped tier is assigned unconditionally, so a later occurrence of
                        // field 28 replaces an earlier one.
                        object_.deviceTier = local_deviceTier_;
                        break;
                    case 29:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        // Fields 29, 31, 32, 35, 36 and others in this range are plain integers
                        // copied straight into their members without conversion or bounds checks.
                        object_.targetFrameRate = int32_;
                        break;
                    case 30:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 30 merges a string-to-string dictionary message into
                        // audioFileForAction. As with field 27, an existing instance is extended
                        // rather than replaced.
                        var stringToStringDictionaryMessage4_ = object_.audioFileForAction;
                        var token3_ = ProtoReader.StartSubItem(reader_);
                        var stringToStringDictionaryMessage5_ = Read(stringToStringDictionaryMessage4_, reader_);
                        ProtoReader.EndSubItem(token3_, reader_);
                        var stringToStringDictionaryMessage6_ = stringToStringDictionaryMessage5_;
                        if(stringToStringDictionaryMessage6_ != null)
                        {
                            object_.audioFileForAction = stringToStringDictionaryMessage6_;
                        }
                        break;
                    case 31:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.antiAliasing = int32_;
                        break;
                    case 32:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.minLevelForShareSheet = int32_;
                        break;
                    case 33:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        // Fields 33, 34 and 37 are booleans handled exactly like field 11.
                        object_.shouldShowShareSheet = bool_;
                        break;
                    case 34:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.useAsyncLoading = bool_;
                        break;
                    case 35:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.cacheMaximumAvailableDiskSpace = int32_;
                        break;
                    case 36:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.cacheExpirationDelay = int32_;
                        break;
                    case 37:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.shouldLNConvertUnicodePointToUTF8 = bool_;
                        break;
                    case 38:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        // Fields 38 through 40 are integers. The two prefab-load-failure
                        // thresholds, fields 39 and 40, are separate members with no relation
                        // enforced between them here.
                        object_.maxDailyBonusCount = int32_;
                        break;
                    case 39:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.totalPrefabLoadFailureTrackingThreshold = int32_;
                        break;
                    case 40:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.distinctPrefabLoadFailureTrackingThreshold = int32_;
                        break;
                    case 45:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 45 starts the next group after the unused range 41–44. Like the
                        // other strings, deviceLODTier keeps its old value when the read returns
                        // null.
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.deviceLODTier = String_;
                        }
                        break;
                    case 46:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.useAssetLODs = bool_;
                        break;
                    case 47:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Fields 47 through 49 are integers taken verbatim.
                        int32_ = reader_.ReadInt32();
                        object_.minLevelForReplayKit = int32_;
                        break;
                    case 48:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.diskSpaceTrackingInterval = int32_;
                        break;
                    case 49:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.socialPlatformAuthenticateTimeOut = int32_;
                        break;
                    case 100:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 100 begins the next numbered group, and its integer is stored
                        // without transformation.
                        int32_ = reader_.ReadInt32();
                        object_.fbInvitableFriendRefreshDelay = int32_;
                        break;
                    case 101:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.facebookInitialLoginBonusEnabled = bool_;
                        break;
                    case 102:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Fields 102, 103, 105 and 106 are strings, each guarded by the same
                        // non-null check before assignment.
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.fbPermissions = String_;
                        }
                        break;
                    case 103:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.fbFieldsRequested = String_;
                        }
                        break;
                    case 104:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.fbFriendsPlayingGameRefreshDelay = int32_;
                        break;
                    case 105:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.fbAppInviteAppLinkUrl = String_;
                        }
                        break;
                    case 106:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        String_ = reader_.ReadString();
                        if(String_ != null)
                        {
                            object_.fbAppInvitePreviewImageUrl = String_;
                        }
                        break;
                    case 200:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 200 merges an int-to-string dictionary message into
                        // boardPositionFinderMap, using yet another Read overload chosen by the
                        // member's type.
                        var intToStringDictionaryMessage_ = object_.boardPositionFinderMap;
                        var token4_ = ProtoReader.StartSubItem(reader_);
                        var intToStringDictionaryMessage2_ = Read(intToStringDictionaryMessage_, reader_);
                        ProtoReader.EndSubItem(token4_, reader_);
                        var intToStringDictionaryMessage3_ = intToStringDictionaryMessage2_;
                        if(intToStringDictionaryMessage3_ != null)
                        {
                            object_.boardPositionFinderMap = intToStringDictionaryMessage3_;
                        }
                        break;
                    case 300:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 300 is a string-to-string dictionary message for
                        // localizationDeviceFontMap, merged like fields 27 and 30.
                        var stringToStringDictionaryMessage7_ = object_.localizationDeviceFontMap;
                        var token5_ = ProtoReader.StartSubItem(reader_);
                        var stringToStringDictionaryMessage8_ = Read(stringToStringDictionaryMessage7_, reader_);
                        ProtoReader.EndSubItem(token5_, reader_);
                        var stringToStringDictionaryMessage9_ = stringToStringDictionaryMessage8_;
                        if(stringToStringDictionaryMessage9_ != null)
                        {
                            object_.localizationDeviceFontMap = stringToStringDictionaryMessage9_;
                        }
                        break;
                    case 301:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Unlike the list fields, additionalFontAssets is an array, which cannot
                        // grow in place. The existing array is set aside here and joined with the
                        // new entries into a fresh array below.
                        var object_3_ = object_.additionalFontAssets;
                        // The new strings are always collected into a fresh temporary list,
                        // whatever the member currently holds.
                        var list1_ = new List<string>();
                        // The do-while uses the same same-number lookahead as field 25 to gather
                        // every consecutive field-301 entry in one pass.
                        fieldNumber_ = reader_.FieldNumber;
                        do
                        {
                            list1_.Add(reader_.ReadString());
                        } while(reader_.TryReadFieldHeader(fieldNumber_));
                        var array240_ = object_3_;
                        int length0_;
                        // A null member counts as an empty array, so a first occurrence produces
                        // an array of exactly the strings just read.
                        if(array240_ == null)
                        {
                            length0_ = 0;
                        }
                        else
                        {
                            length0_ = array240_.Length;
                        }
                        // fieldNumber_ is reused from here on to hold the existing array's length,
                        // no longer a field number.
                        fieldNumber_ = length0_;
                        // The combined array is sized as old length plus new count. For example,
                        // an existing array of 2 names plus 3 newly read ones gives a new array of
                        // length 5.
                        var array241_ = new string[fieldNumber_ + list1_.Count];
                        if(fieldNumber_ != 0)
                        {
                            // The old entries are copied to indexes 0 up to length−1 only when
                            // there are any. In the example, indexes 0 and 1 receive the existing
                            // names.
                            object_3_.CopyTo(array241_, 0);
                        }
                        // The new strings are placed right after the old ones, so order is
                        // preserved. In the example they fill indexes 2 through 4.
                        list1_.CopyTo(array241_, fieldNumber_);
                        var object_4_ = array241_;
                        if(object_4_ != null)
                        {
                            // The member is replaced with the new array. Any other code holding
                            // the previous array reference keeps seeing the old contents.
                            object_.additionalFontAssets = object_4_;
                        }
                        break;
                    case 302:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        // Field 302 is a boolean handled like the others, with the last occurrence
                        // winning.
                        object_.shouldLoadAdditionalFontAssetsBeforeGameStart = bool_;
                        break;
                    case 400:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        // Fields 400, 401 and 403 are booleans with unconditional assignment.
                        object_.socialSignOnEnabled = bool_;
                        break;
                    case 401:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.shouldSignoutOfAllNetworks = bool_;
                        break;
                    case 402:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 402 is a string-to-int dictionary message merged into
                        // socialSignOnSuppressMessages through a dedicated Read overload.
                        var stringToIntDictionaryMessage_ = object_.socialSignOnSuppressMessages;
                        var token6_ = ProtoReader.StartSubItem(reader_);
                        var stringToIntDictionaryMessage2_ = Read(stringToIntDictionaryMessage_, reader_);
                        ProtoReader.EndSubItem(token6_, reader_);
                        var stringToIntDictionaryMessage3_ = stringToIntDictionaryMessage2_;
                        if(stringToIntDictionaryMessage3_ != null)
                        {
                            object_.socialSignOnSuppressMessages = stringToIntDictionaryMessage3_;
                        }
                        break;
                    case 403:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        object_.automaticLoginToGameCenter = bool_;
                        break;
                    case 404:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 404 merges a string-to-string dictionary message into
                        // socialSignOnNetworkDisplayNames, following the same nested-read steps as
                        // field 300.
                        var stringToStringDictionaryMessage10_ = object_.socialSignOnNetworkDisplayNames;
                        var token7_ = ProtoReader.StartSubItem(reader_);
                        var stringToStringDictionaryMessage11_ = Read(stringToStringDictionaryMessage10_, reader_);
                        ProtoReader.EndSubItem(token7_, reader_);
                        var stringToStringDictionaryMessage12_ = stringToStringDictionaryMessage11_;
                        if(stringToStringDictionaryMessage12_ != null)
                        {
                            object_.socialSignOnNetworkDisplayNames = stringToStringDictionaryMessage12_;
                        }
                        break;
                    case 500:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 500 is a list member handled exactly like field 25. The existing
                        // list is extended in place, and a new list is created and assigned only
                        // when the member was null.
                        var list2_ = object_.assetBundlesToUnload;
                        var typed_list_1_ = list2_;
                        if(list2_ == null)
                        {
                            list2_ = new List<string>();
                        }
                        fieldNumber_ = reader_.FieldNumber;
                        do
                        {
                            list2_.Add(reader_.ReadString());
                        } while(reader_.TryReadFieldHeader(fieldNumber_));
                        // The reference comparison decides whether assetBundlesToUnload needs
                        // reassigning. It is reassigned only when the list was freshly created
                        // above.
                        var object_5_ = (typed_list_1_ == list2_) ? null : list2_;
                        if(object_5_ != null)
                        {
                            object_.assetBundlesToUnload = object_5_;
                        }
                        break;
                    case 600:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        // Fields 600 through 604 are integer identifiers, each stored in its own
                        // member. Nothing here checks that they are distinct from one another.
                        object_.cashCurrencyId = int32_;
                        break;
                    case 601:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.favorCurrencyId = int32_;
                        break;
                    case 602:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.cash2CurrencyId = int32_;
                        break;
                    case 603:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.socialPointsCurrencyId = int32_;
                        break;
                    case 604:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.foodCurrencyId = int32_;
                        break;
                    case 700:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Fields 700 and 701 each merge an int-to-int dictionary message into
                        // their own member. The two members are decoded independently and can
                        // differ in size and keys.
                        var intToIntDictionaryMessage4_ = object_.replayEventDemotions;
                        var token8_ = ProtoReader.StartSubItem(reader_);
                        var intToIntDictionaryMessage5_ = Read(intToIntDictionaryMessage4_, reader_);
                        ProtoReader.EndSubItem(token8_, reader_);
                        var intToIntDictionaryMessage6_ = intToIntDictionaryMessage5_;
                        if(intToIntDictionaryMessage6_ != null)
                        {
                            object_.replayEventDemotions = intToIntDictionaryMessage6_;
                        }
                        break;
                    case 701:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        var intToIntDictionaryMessage7_ = object_.replayEventPromotions;
                        var token9_ = ProtoReader.StartSubItem(reader_);
                        var intToIntDictionaryMessage8_ = Read(intToIntDictionaryMessage7_, reader_);
                        ProtoReader.EndSubItem(token9_, reader_);
                        var intToIntDictionaryMessage9_ = intToIntDictionaryMessage8_;
                        if(intToIntDictionaryMessage9_ != null)
                        {
                            object_.replayEventPromotions = intToIntDictionaryMessage9_;
                        }
                        break;
                    case 750:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Fields 750 through 752 are integers taken verbatim. No ordering between
                        // the cooldown and the timeouts is enforced here.
                        int32_ = reader_.ReadInt32();
                        object_.rewardedVideoAdsRequestCooldown = int32_;
                        break;
                    case 751:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.rewardedVideoAdsRequestTimeout = int32_;
                        break;
                    case 752:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        object_.rewardedVideoAdsPlayTimeout = int32_;
                        break;
                    case 800:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // Field 800 is an int array built from existing contents plus new values,
                        // like field 301. It additionally accepts both packed and unpacked
                        // encodings.
                        var array242_ = object_.kingOfTheHillLeaderboardPointDelimiters;
                        List<int> list3_;
                        // The wire type tells the two encodings apart. A non-String wire type
                        // means an individual varint with its own header. A String wire type means
                        // a packed block, a single length-prefixed run of varints.
                        if(reader_.WireType != WireType.String)
                        {
                            var list4_ = new List<int>();
                            fieldNumber_ = reader_.FieldNumber;
                            // Unpacked form: each integer is preceded by a field-800 header, and
                            // the loop continues while the following header has the same number.
                            // For example, three separate entries 10, 20 and 30 yield a list of
                            // three values.
                            do
                            {
                                list4_.Add(reader_.ReadInt32());
                            } while(reader_.TryReadFieldHeader(fieldNumber_));
                            list3_ = list4_;
                        }
                        else
                        {
                            // Packed form: the whole block is opened as a sub-item so reading
                            // stops at its length prefix.
                            var token10_ = ProtoReader.StartSubItem(reader_);
                            var list5_ = new List<int>();
                            // HasSubValue returns true while bytes remain inside the block and
                            // prepares the reader to decode a varint. A block holding the varints
                            // 5, 15 and 25 therefore adds three integers. An empty block adds
                            // none.
                            while(ProtoReader.HasSubValue(WireType.Variant, reader_))
                            {
                                list5_.Add(reader_.ReadInt32());
                            }
                            // Closing the sub-item restores the outer limit, as with the nested
                            // messages, so the outer loop continues after the block.
                            ProtoReader.EndSubItem(token10_, reader_);
                            list3_ = list5_;
                        }
                        var list6_ = list3_;
                        var array243_ = array242_;
                        int length1_;
                        if(array243_ == null)
                        {
                            length1_ = 0;
                        }
                        else
                        {
                            length1_ = array243_.Length;
                        }
                        fieldNumber_ = length1_;
                        // The result array has the old length plus the new count. For example, an
                        // existing [100, 200] followed by a packed block of 300 and 400 becomes
                        // [100, 200, 300, 400].
                        var array244_ = new int[fieldNumber_ + list6_.Count];
                        if(fieldNumber_ != 0)
                        {
                            array242_.CopyTo(array244_, 0);
                        }
                        // The new values are appended after index length−1 of the old array, so
                        // delimiters from several field-800 occurrences accumulate in stream
                        // order.
                        list6_.CopyTo(array244_, fieldNumber_);
                        var int32Array_ = array244_;
                        if(int32Array_ != null)
                        {
                            object_.kingOfTheHillLeaderboardPointDelimiters = int32Array_;
                        }
                        break;
                    case 850:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        int32_ = reader_.ReadInt32();
                        // Field 850 is an integer stored as read.
                        object_.newsPollingInterval = int32_;
                        break;
                    case 900:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        bool_ = reader_.ReadBoolean();
                        // Field 900 is the highest handled number, and its boolean is assigned
                        // unconditionally.
                        object_.destroyDecorationNodeSpecifierAfterNodeLoaded = bool_;
                        break;
                    // Unrecognised field numbers still create the instance first, so a message
                    // containing only unknown fields returns an object, not null.
                    default:
                        if(object_ == null)
                        {
                            object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                            ProtoReader.NoteObject(object_, reader_);
                        }
                        // SkipField consumes the unknown field's payload according to its wire
                        // type. This keeps the reader aligned for the next header, so data with
                        // extra fields can still be read.
                        reader_.SkipField();
                        break;
                }
            }
            // Reached when the stream had no fields at all and no instance was passed in. Creating
            // and recording one here guarantees a non-null result.
            if(object_ == null)
            {
                object_ = new Belsavel.Core.AppConstants.SharedConstantsMessage();
                ProtoReader.NoteObject(object_, reader_);
            }
            // The returned instance is the caller's object when one was passed in, otherwise the
            // one created during this call.
            return object_;
        }
        // ReSharper restore FunctionComplexityOverflow, TooManyArguments, InconsistentNaming
    }
}
