/*
 * Serializes a SharedConstantsMessage into protobuf wire format through protobuf-net's
 * ProtoWriter. Fields are written one after another in ascending field-number order, from 1 to
 * 900. Strings and nested messages are written only when non-null, while booleans, ints and the
 * AssetQuality enum are written every time, including false and zero. Each nested message goes
 * through the Write overload for its static type, between a StartSubItem/EndSubItem pair that
 * supplies its length prefix. Each list or array element is written as its own repeated field with
 * its own header.
 */
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes only the body of the message: no outer field header and no length prefix. When
        /// this message is nested in another, the enclosing StartSubItem/EndSubItem supplies those,
        /// just as this method does for its own children. A null instance throws
        /// NullReferenceException at the GetType call, before anything reaches dest.
        /// </summary>
        private static void Write(global::Belsavel.Core.AppConstants.SharedConstantsMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance throws through
            // ThrowUnexpectedSubtype instead of being written, because this fixed field list would
            // drop whatever the subclass adds.
            if(instance.GetType() != typeof(global::Belsavel.Core.AppConstants.SharedConstantsMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.AppConstants.SharedConstantsMessage), instance.GetType());
            // A null string leaves the field off the wire entirely, so a reader sees its default.
            // An empty string is still written: field 1 as wire type 2 gives key (1 << 3) | 2 =
            // 10, the single byte 0x0A, then length 0x00, two bytes in all.
            string tmp8 = instance.helpUrl;
            if(tmp8 != null)
            {
                // The value call must follow its header directly, because a protobuf field is the
                // key immediately followed by its payload. Putting any other write between them
                // would corrupt the stream from that point on.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp8, dest);
            }
            string tmp22 = instance.backgroundPrefab;
            if(tmp22 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp22, dest);
            }
            string tmp25 = instance.questRewardIconCash;
            if(tmp25 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp25, dest);
            }
            string tmp28 = instance.questRewardIconCash2;
            if(tmp28 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp28, dest);
            }
            string tmp31 = instance.questRewardIconExp;
            if(tmp31 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp31, dest);
            }
            string tmp34 = instance.questRewardIconFavor;
            if(tmp34 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp34, dest);
            }
            string tmp37 = instance.questRewardIconFood;
            if(tmp37 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp37, dest);
            }
            string tmp40 = instance.questRewardIconStars;
            if(tmp40 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp40, dest);
            }
            string tmp43 = instance.questRewardIconEnergy;
            if(tmp43 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp43, dest);
            }
            string tmp46 = instance.questRewardIconExpansion;
            if(tmp46 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp46, dest);
            }
            // Booleans have no null check, so false is written too. Field 11 costs key (11 << 3) |
            // 0 = 88, the one byte 0x58, plus one byte for 0 or 1.
            bool tmp49 = instance.performanceTrackingEnabled;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp49, dest);
            string tmp53 = instance.androidPublicKey;
            if(tmp53 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp53, dest);
            }
            bool tmp56 = instance.disableBugsnag;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp56, dest);
            string tmp59 = instance.androidProjectId;
            if(tmp59 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp59, dest);
            }
            bool tmp63 = instance.checkStorageCapacityForLoot;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp63, dest);
            string tmp66 = instance.interactiveRewardIconCash;
            if(tmp66 != null)
            {
                // Field 16 is the first whose key needs two bytes: (16 << 3) | 2 = 130, which
                // encodes as the varint 0x82 0x01. Fields 1 to 15 fit their key in a single byte.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp66, dest);
            }
            string tmp69 = instance.interactiveRewardIconCash2;
            if(tmp69 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp69, dest);
            }
            string tmp72 = instance.interactiveRewardIconExp;
            if(tmp72 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp72, dest);
            }
            string tmp75 = instance.interactiveRewardIconFavor;
            if(tmp75 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp75, dest);
            }
            // Nested messages are length-delimited, which is why the header uses WireType.String
            // even though the payload is a message and not text.
            IntToIntDictionaryMessage tmp78 = instance.proratedFertilizeCostParameters;
            if(tmp78 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-prefixed region and returns a token. The matching
                // EndSubItem must receive that same token after the child's fields are written, so
                // the prefix records the child's final size. Regions close in the reverse order
                // they opened.
                global::ProtoBuf.SubItemToken token_tmp78 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp78, dest);
                // The static type IntToIntDictionaryMessage selects a different Write overload in
                // this partial class, so this call is not a recursion into the method itself.
                Write(tmp78, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp78, dest);
            }
            bool tmp81 = instance.useCurvedProratedFertilizeCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp81, dest);
            // Ints go out as plain varints, with no zigzag encoding. For example, 0 is one byte
            // 0x00 and 300 is two bytes, 0xAC 0x02 (low seven bits 44 with the continue bit, then
            // 2). A negative value such as -1 is sign-extended to ten bytes.
            int tmp85 = instance.timedOutLoginDelay;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp85, dest);
            // trackingPreference follows the same null check and sub-item wrapping as the
            // dictionary messages, using the Write overload for TrackingPreferenceMessage.
            global::Belsavel.Core.AppConstants.TrackingPreferenceMessage tmp89 = instance.trackingPreference;
            if(tmp89 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp89 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp89, dest);
                Write(tmp89, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp89, dest);
            }
            string tmp92 = instance.crossPromoQuestThumbnailImagePath;
            if(tmp92 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp92, dest);
            }
            global::System.Collections.Generic.List<string> tmp95 = instance.fontsDowngradeLanguages;
            if(tmp95 != null)
            {
                // Each element becomes its own field-25 entry with its own header, in list order,
                // not a packed block. An empty list and a null list both write nothing, so a
                // reader cannot tell them apart.
                foreach(string tmp_iter95 in tmp95)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp_iter95, dest);
                }
            }
            bool tmp99 = instance.downgradeFontsIfMissingCharacters;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp99, dest);
            // StringToStringDictionaryMessage is the type of four fields here: 27, 30, 300 and
            // 404. All four go through the same overload, each with its own token.
            StringToStringDictionaryMessage tmp102 = instance.qualityTieredAssets;
            if(tmp102 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp102 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp102, dest);
                Write(tmp102, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp102, dest);
            }
            // Field 28 has key (28 << 3) | 0 = 224, encoded as 0xE0 0x01. High therefore appears
            // on the wire as 0xE0 0x01 0x03.
            global::Belsavel.Core.AssetQuality tmp104 = instance.deviceTier;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
            // The enum is mapped explicitly to the wire numbers 1 to 4, not cast. Renumbering
            // AssetQuality in code does not change the wire value, and any value outside these
            // four cases throws.
            switch(tmp104)
            {
                case global::Belsavel.Core.AssetQuality.Low: global::ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
                case global::Belsavel.Core.AssetQuality.Medium: global::ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
                case global::Belsavel.Core.AssetQuality.High: global::ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
                case global::Belsavel.Core.AssetQuality.Ultra: global::ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
                // When the enum value is not one of the four cases, the exception is raised after
                // fields 1 to 27 have already reached dest. The writer is left holding a partial
                // message.
                default: global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp104); break;
            }
            int tmp107 = instance.targetFrameRate;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp107, dest);
            StringToStringDictionaryMessage tmp110 = instance.audioFileForAction;
            if(tmp110 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp110 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp110, dest);
                Write(tmp110, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp110, dest);
            }
            // antiAliasing and the other ints below are written unconditionally, so a zero value
            // still costs its header plus the byte 0x00.
            int tmp112 = instance.antiAliasing;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp112, dest);
            int tmp115 = instance.minLevelForShareSheet;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp115, dest);
            bool tmp118 = instance.shouldShowShareSheet;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp118, dest);
            bool tmp122 = instance.useAsyncLoading;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp122, dest);
            int tmp125 = instance.cacheMaximumAvailableDiskSpace;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp125, dest);
            int tmp128 = instance.cacheExpirationDelay;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp128, dest);
            bool tmp131 = instance.shouldLNConvertUnicodePointToUTF8;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp131, dest);
            int tmp134 = instance.maxDailyBonusCount;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp134, dest);
            int tmp137 = instance.totalPrefabLoadFailureTrackingThreshold;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp137, dest);
            int tmp140 = instance.distinctPrefabLoadFailureTrackingThreshold;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp140, dest);
            // Numbering jumps from 40 to 45, so this method writes nothing under field numbers 41
            // to 44.
            string tmp143 = instance.deviceLODTier;
            if(tmp143 != null)
            {
                // deviceLODTier is a string, unlike deviceTier above, which is the enum. It is
                // written only when non-null.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(45, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp143, dest);
            }
            bool tmp147 = instance.useAssetLODs;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(46, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp147, dest);
            int tmp150 = instance.minLevelForReplayKit;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(47, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp150, dest);
            int tmp153 = instance.diskSpaceTrackingInterval;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(48, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp153, dest);
            int tmp156 = instance.socialPlatformAuthenticateTimeOut;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(49, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp156, dest);
            int tmp159 = instance.fbInvitableFriendRefreshDelay;
            // Field 100 has key (100 << 3) | 0 = 800. As a varint that is 0xA0 0x06: the low seven
            // bits 32 plus the continue bit, then 800 >> 7 = 6.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp159, dest);
            bool tmp162 = instance.facebookInitialLoginBonusEnabled;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp162, dest);
            string tmp165 = instance.fbPermissions;
            if(tmp165 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp165, dest);
            }
            string tmp168 = instance.fbFieldsRequested;
            if(tmp168 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp168, dest);
            }
            int tmp171 = instance.fbFriendsPlayingGameRefreshDelay;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp171, dest);
            string tmp174 = instance.fbAppInviteAppLinkUrl;
            if(tmp174 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp174, dest);
            }
            string tmp177 = instance.fbAppInvitePreviewImageUrl;
            if(tmp177 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(106, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp177, dest);
            }
            IntToStringDictionaryMessage tmp180 = instance.boardPositionFinderMap;
            if(tmp180 != null)
            {
                // Field 200 as a length-delimited field has key (200 << 3) | 2 = 1602. It encodes
                // as 0xC2 0x0C, because 1602 = 12 × 128 + 66.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(200, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp180 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp180, dest);
                Write(tmp180, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp180, dest);
            }
            StringToStringDictionaryMessage tmp183 = instance.localizationDeviceFontMap;
            if(tmp183 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(300, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp183 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp183, dest);
                Write(tmp183, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp183, dest);
            }
            string[] tmp186 = instance.additionalFontAssets;
            if(tmp186 != null)
            {
                // Null entries in this array are skipped, not written. An array of three names
                // with a null in the middle yields only two field-301 entries, so a reader gets a
                // two-element result and the later name moves to index 1.
                foreach(string tmp_iter186 in tmp186)
                {
                    if(tmp_iter186 != null)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(301, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.ProtoWriter.WriteString(tmp_iter186, dest);
                    }
                }
            }
            bool tmp189 = instance.shouldLoadAdditionalFontAssetsBeforeGameStart;
            // This boolean goes to field 302, after the font entries in field 301, keeping the
            // ascending order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(302, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp189, dest);
            bool tmp192 = instance.socialSignOnEnabled;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(400, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp192, dest);
            bool tmp195 = instance.shouldSignoutOfAllNetworks;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(401, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp195, dest);
            // StringToIntDictionaryMessage is the only field of this type in the method. It is
            // wrapped the same way as the other nested messages.
            StringToIntDictionaryMessage tmp198 = instance.socialSignOnSuppressMessages;
            if(tmp198 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(402, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp198 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp198, dest);
                Write(tmp198, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp198, dest);
            }
            bool tmp200 = instance.automaticLoginToGameCenter;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(403, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp200, dest);
            StringToStringDictionaryMessage tmp203 = instance.socialSignOnNetworkDisplayNames;
            if(tmp203 != null)
            {
                // The token from StartSubItem is local to this block. Every nested field opens and
                // closes its own token, and none is carried over to the next field.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(404, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp203 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp203, dest);
                Write(tmp203, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp203, dest);
            }
            global::System.Collections.Generic.List<string> tmp206 = instance.assetBundlesToUnload;
            if(tmp206 != null)
            {
                // Each asset bundle name is written as a separate field-500 entry, in list order.
                // A null or empty list writes nothing at all.
                foreach(string tmp_iter206 in tmp206)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(500, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp_iter206, dest);
                }
            }
            // The five currency ids in fields 600 to 604 are always written. A zero id therefore
            // still appears on the wire and is not left to the reader's default.
            int tmp210 = instance.cashCurrencyId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(600, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp210, dest);
            int tmp213 = instance.favorCurrencyId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(601, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp213, dest);
            int tmp216 = instance.cash2CurrencyId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(602, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp216, dest);
            int tmp219 = instance.socialPointsCurrencyId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(603, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp219, dest);
            int tmp222 = instance.foodCurrencyId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(604, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp222, dest);
            IntToIntDictionaryMessage tmp225 = instance.replayEventDemotions;
            if(tmp225 != null)
            {
                // Fields 700 and 701 share the IntToIntDictionaryMessage overload with field 20.
                // Each is length-prefixed separately, so the reader receives them as distinct
                // values.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(700, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp225 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp225, dest);
                Write(tmp225, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp225, dest);
            }
            IntToIntDictionaryMessage tmp227 = instance.replayEventPromotions;
            if(tmp227 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(701, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_tmp227 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp227, dest);
                Write(tmp227, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmp227, dest);
            }
            // The three timing values in fields 750 to 752 are written as plain Int32 varints. A
            // negative value costs ten bytes each.
            int tmp229 = instance.rewardedVideoAdsRequestCooldown;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(750, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp229, dest);
            int tmp232 = instance.rewardedVideoAdsRequestTimeout;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(751, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp232, dest);
            int tmp235 = instance.rewardedVideoAdsPlayTimeout;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(752, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp235, dest);
            int[] tmp238 = instance.kingOfTheHillLeaderboardPointDelimiters;
            if(tmp238 != null)
            {
                // Each int in this array gets its own field-800 header, since the field is not
                // packed. The key (800 << 3) | 0 = 6400 encodes as 0x80 0x32. An element of 5
                // therefore costs three bytes, 0x80 0x32 0x05, and an empty or null array writes
                // nothing.
                foreach(int tmp_iter238 in tmp238)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(800, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp_iter238, dest);
                }
            }
            int tmp241 = instance.newsPollingInterval;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(850, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp241, dest);
            bool tmp244 = instance.destroyDecorationNodeSpecifierAfterNodeLoaded;
            // Field 900 is the last field written. The method returns without any end marker, so
            // the body ends where the enclosing length prefix or the end of the stream says it
            // does.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(900, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp244, dest);
        }
    }
}
