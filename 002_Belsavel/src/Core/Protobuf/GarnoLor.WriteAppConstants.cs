/*
 * Serializes an AppConstantsMessage into protobuf wire format through protobuf-net's ProtoWriter,
 * as one static Write overload of the GarnoLor type model. It goes through the message's members
 * in ascending field-number order. Every scalar is written unconditionally, while each
 * reference-typed member is written only when it is non-null. Nested messages are framed as
 * length-delimited sub-items: a field header, StartSubItem, the Write overload for that nested
 * type, then EndSubItem with the same token. Repeated members are written unpacked with one header
 * per element, so a null or empty collection adds no bytes. The writer is the only shared state,
 * and each call appends to it in sequence.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.AppConstants;
using Belsavel.Game;
using Belsavel.Protobuf;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
       /// <summary>
       /// The caller must pass a non-null message, because GetType() is called on it first and a
       /// null reference throws there before anything is written. The writer must already be
       /// positioned where this message's fields belong, either at the root or inside a sub-item
       /// opened by a caller. The method appends only field data and never closes or flushes the
       /// writer.
       /// </summary>
       private static void Write(AppConstantsMessage message, ProtoWriter writer)
       {
            // The exact-type comparison rejects subclasses as well as unrelated types. The body
            // below writes only the members declared on AppConstantsMessage, so any extra state on
            // a derived instance could not be represented here. In that case
            // ThrowUnexpectedSubtype throws before any bytes are written.
            if (message.GetType() != typeof(AppConstantsMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(AppConstantsMessage), message.GetType());
            // A null nested message omits field 1 entirely rather than writing an empty sub-item,
            // so on read the member keeps whatever value the reader's construction gives it.
            SharedConstantsMessage sharedConstants1 = message.sharedConstants;
            SubItemToken token;
            if (sharedConstants1 != null)
            {
                // Length-delimited messages use wire type String. The tag for field 1 is (1 << 3)
                // | 2 = 10, which fits in the single byte 0x0A because field numbers 1 to 15
                // always produce one-byte tags.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves room for the nested length prefix, which is unknown until
                // the body is written. EndSubItem with the same token then fills in that length.
                // The three calls must stay in this order and be paired one to one; a token left
                // unended would leave the enclosing frame unfinished.
                token = ProtoWriter.StartSubItem((object) sharedConstants1, writer);
                // Overload resolution on the static type SharedConstantsMessage selects the Write
                // overload for that type, which emits the nested fields inside the frame just
                // opened.
                Write(sharedConstants1, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Scalars have no default check: a zoom of 0.0 still costs a one-byte tag, (2 << 3) |
            // 5 = 21, plus four bytes of IEEE single-precision data. The tag and data are produced
            // by the next two calls.
            float minCameraZoom = message.minCameraZoom;
            // Each WriteFieldHeader announces the wire type of the value that follows. It must be
            // followed directly by exactly one matching value write, or the stream would carry a
            // header whose payload does not match its declared type.
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(minCameraZoom, writer);
            float maxCameraZoom = message.maxCameraZoom;
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(maxCameraZoom, writer);
            int buildingStorageType = message.buildingStorageType;
            // Ints go out as base-128 varints. For example, 300 becomes 0xAC 0x02: the low seven
            // bits 0x2C get the continuation bit, then 300 >> 7 = 2. A negative int32 is
            // sign-extended by protobuf rules and takes ten bytes.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(buildingStorageType, writer);
            int storageCapacity = message.buildingStorageCapacity;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(storageCapacity, writer);
            // IntToIntDictionaryMessage is used again at fields 310, 7004, 9008 and 11115, and
            // each of those calls goes to the same nested overload. Only the field number tells a
            // reader which schedule each frame belongs to.
            IntToIntDictionaryMessage dictionaryMessage1 = message.orderAmountForMasteryStarSchedule;
            SubItemToken token2;
            if (dictionaryMessage1 != null)
            {
                // The nested dictionary is framed exactly like field 1: header, StartSubItem,
                // body, EndSubItem.
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                token2 = ProtoWriter.StartSubItem((object) dictionaryMessage1, writer);
                Write(dictionaryMessage1, writer);
                ProtoWriter.EndSubItem(token2, writer);
            }
            // The max value is written before the min value because field 7 precedes field 8.
            // Nothing here checks that one is larger than the other.
            int revenueAccumulationTime1 = message.maxRevenueAccumulationTime;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(revenueAccumulationTime1, writer);
            int revenueAccumulationTime2 = message.minRevenueAccumulationTime;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(revenueAccumulationTime2, writer);
            int revenuePerTile = message.revenuePerTile;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(revenuePerTile, writer);
            int dailyRevenueBase = message.dailyRevenueBase;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dailyRevenueBase, writer);
            int revenueDoobersDisplay = message.numRevenueDoobersDisplay;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(revenueDoobersDisplay, writer);
            // The int-to-string dictionary uses its own overload, separate from the int-to-int one
            // at field 6. Like the other nested members, it is skipped entirely when null.
            IntToStringDictionaryMessage dictionaryMessage2 = message.itemLockedImage;
            SubItemToken token3;
            if (dictionaryMessage2 != null)
            {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                token3 = ProtoWriter.StartSubItem((object) dictionaryMessage2, writer);
                Write(dictionaryMessage2, writer);
                ProtoWriter.EndSubItem(token3, writer);
            }
            int houseBasePrice = message.houseBasePrice;
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(houseBasePrice, writer);
            int housePriceMultiplier = message.housePriceMultiplier;
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(housePriceMultiplier, writer);
            int minLevel = message.preAuthNotificationMinLevel;
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minLevel, writer);
            // From field 16 on, tags need two bytes. Here (16 << 3) | 2 = 130, which encodes as
            // 0x82 0x01. Every header after this point therefore costs at least two bytes.
            TrainStationDataDictionaryMessage dictionaryMessage3 = message.trainStationDataPerBoard;
            SubItemToken token4;
            if (dictionaryMessage3 != null)
            {
                ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
                token4 = ProtoWriter.StartSubItem((object) dictionaryMessage3, writer);
                Write(dictionaryMessage3, writer);
                ProtoWriter.EndSubItem(token4, writer);
            }
            // The emitted numbers jump from 16 to 20. Booleans are written as varints, 0 or 1, so
            // a false value still produces a header and a single zero byte.
            bool citizenEnabled = message.citizenEnabled;
            ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(citizenEnabled, writer);
            int maxNumOfCitizens = message.maxNumOfCitizens;
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxNumOfCitizens, writer);
            // Both the schedule at field 22 and the prefab dictionary at field 23 are nested
            // frames that are omitted when null.
            SpawnScheduleMessage spawnScheduleMessage = message.citizenSpawnSchedule;
            SubItemToken token5;
            if (spawnScheduleMessage != null)
            {
                ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
                token5 = ProtoWriter.StartSubItem((object) spawnScheduleMessage, writer);
                Write(spawnScheduleMessage, writer);
                ProtoWriter.EndSubItem(token5, writer);
            }
            IntToStringArrayDictionaryMessage dictionaryMessage4 = message.citizenArtPrefabNameDict;
            SubItemToken token6;
            if (dictionaryMessage4 != null)
            {
                ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
                token6 = ProtoWriter.StartSubItem((object) dictionaryMessage4, writer);
                Write(dictionaryMessage4, writer);
                ProtoWriter.EndSubItem(token6, writer);
            }
            // Fields 24 to 31 are plain ints written back to back. Any relation between the short,
            // long and long-max intervals is not enforced here.
            int shortInterval = message.regularCitizenSpeechBubbleShortInterval;
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
            ProtoWriter.WriteInt32(shortInterval, writer);
            int spawnCount = message.regularCitizenSpeechBubbleSpawnCount;
            ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
            ProtoWriter.WriteInt32(spawnCount, writer);
            int maxOnScreen = message.regularCitizenSpeechBubbleMaxOnScreen;
            ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxOnScreen, writer);
            int longInterval = message.regularCitizenSpeechBubbleLongInterval;
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteInt32(longInterval, writer);
            int longIntervalMax = message.regularCitizenSpeechBubbleLongIntervalMax;
            ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
            ProtoWriter.WriteInt32(longIntervalMax, writer);
            int dailyMax = message.regularCitizenSpeechBubbleDailyMax;
            ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dailyMax, writer);
            int speechDuration = message.citizenSpeechDuration;
            ProtoWriter.WriteFieldHeader(30, WireType.Variant, writer);
            ProtoWriter.WriteInt32(speechDuration, writer);
            int transientDismissTime = message.transientCitizenAutoCTADismissTime;
            ProtoWriter.WriteFieldHeader(31, WireType.Variant, writer);
            ProtoWriter.WriteInt32(transientDismissTime, writer);
            // Repeated strings are emitted unpacked, one header per element, in list order. For
            // ["a", "b"], each element costs the tag 0x82 0x02, since (32 << 3) | 2 = 258, then a
            // length byte of 1, then one byte of UTF-8. That is eight bytes in total. A null list
            // and an empty list both emit nothing, so a reader cannot tell them apart.
            List<string> speechAppStringKeys1 = message.regularCitizenSpeechAppStringKeys;
            if (speechAppStringKeys1 != null)
            {
                foreach (string current in speechAppStringKeys1)
                {
                    ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
                    ProtoWriter.WriteString(current, writer);
                }
            }
            // This list uses a different field number, 33, from the one above, so its elements
            // stay apart from the field-32 elements on read even though both are plain strings.
            List<string> speechAppStringKeys2 = message.transientCitizenSpeechAppStringKeys;
            if (speechAppStringKeys2 != null)
            {
                foreach (string current in speechAppStringKeys2)
                {
                    ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
                    ProtoWriter.WriteString(current, writer);
                }
            }
            // Numbering resumes at 50, and fields 56 and 57 are never emitted.
            int civicPriceMultiplier = message.civicPriceMultiplier;
            ProtoWriter.WriteFieldHeader(50, WireType.Variant, writer);
            ProtoWriter.WriteInt32(civicPriceMultiplier, writer);
            // Float members use Fixed32 and ints use Variant. Changing a member's type would mean
            // changing the wire type in its header as well.
            float speedupMultiplier = message.speedupMultiplier;
            ProtoWriter.WriteFieldHeader(51, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(speedupMultiplier, writer);
            int minSpeedupPrice = message.minSpeedupPrice;
            ProtoWriter.WriteFieldHeader(52, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minSpeedupPrice, writer);
            int freeSpeedupThreshold = message.freeSpeedupThreshold;
            ProtoWriter.WriteFieldHeader(53, WireType.Variant, writer);
            ProtoWriter.WriteInt32(freeSpeedupThreshold, writer);
            float housePricePower = message.housePricePower;
            ProtoWriter.WriteFieldHeader(54, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(housePricePower, writer);
            float civicPricePower = message.civicPricePower;
            ProtoWriter.WriteFieldHeader(55, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(civicPricePower, writer);
            int containerPriceMultiplier = message.containerPriceMultiplier;
            ProtoWriter.WriteFieldHeader(58, WireType.Variant, writer);
            ProtoWriter.WriteInt32(containerPriceMultiplier, writer);
            float containerPricePower = message.containerPricePower;
            ProtoWriter.WriteFieldHeader(59, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(containerPricePower, writer);
            // Field 100 has a tag of (100 << 3) | 0 = 800, which encodes as two bytes, 0xA0 0x06.
            int socialPointsItemId = message.socialPointsItemId;
            ProtoWriter.WriteFieldHeader(100, WireType.Variant, writer);
            ProtoWriter.WriteInt32(socialPointsItemId, writer);
            int socialPointsCap = message.socialPointsCap;
            ProtoWriter.WriteFieldHeader(101, WireType.Variant, writer);
            ProtoWriter.WriteInt32(socialPointsCap, writer);
            int socialPointsServingCapacity = message.socialPointsCleanServingCapacity;
            ProtoWriter.WriteFieldHeader(102, WireType.Variant, writer);
            ProtoWriter.WriteInt32(socialPointsServingCapacity, writer);
            int authenticateElapse = message.androidAuthenticateElapse;
            ProtoWriter.WriteFieldHeader(103, WireType.Variant, writer);
            ProtoWriter.WriteInt32(authenticateElapse, writer);
            int minLevel2 = message.socialPlatformAuthenticateMinLevel;
            ProtoWriter.WriteFieldHeader(104, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minLevel2, writer);
            int initialBonusFavor = message.facebookInitialLoginBonusFavor;
            ProtoWriter.WriteFieldHeader(200, WireType.Variant, writer);
            ProtoWriter.WriteInt32(initialBonusFavor, writer);
            int maximumRequests = message.facebookMaximumRequests;
            ProtoWriter.WriteFieldHeader(201, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maximumRequests, writer);
            int limitPerRequest = message.fbTimeLimitPerRequest;
            ProtoWriter.WriteFieldHeader(202, WireType.Variant, writer);
            ProtoWriter.WriteInt32(limitPerRequest, writer);
            // Field 203 is never emitted, so the numbering goes straight from 202 to 204.
            bool facebookSupported = message.isFacebookSupported;
            ProtoWriter.WriteFieldHeader(204, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(facebookSupported, writer);
            int loginDialogMinLevel = message.facebookLoginDialogMinLevel;
            ProtoWriter.WriteFieldHeader(205, WireType.Variant, writer);
            ProtoWriter.WriteInt32(loginDialogMinLevel, writer);
            int expirationTime1 = message.facebookFriendListPageExpirationTime;
            ProtoWriter.WriteFieldHeader(206, WireType.Variant, writer);
            ProtoWriter.WriteInt32(expirationTime1, writer);
            bool facebookInitialBonus = message.facebookInitialLoginBonusEnabled;
            ProtoWriter.WriteFieldHeader(207, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(facebookInitialBonus, writer);
            // Fields 300 to 317 cover the stack limit, trading post and side shop values, all
            // written in ascending order.
            int maximumQuantityInStack = message.maxQuantityPerStack;
            ProtoWriter.WriteFieldHeader(300, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maximumQuantityInStack, writer);
            // The int members at fields 301 and 302 and the float members at fields 304 and 305
            // are all written. Each has its own field number and wire type, so a reader matching
            // by field number keeps the two pairs separate.
            int maxListingPriceMultiplier1 = message.maxListingPriceMultiplier_DEPRECATED;
            ProtoWriter.WriteFieldHeader(301, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxListingPriceMultiplier1, writer);
            int minListingPriceMultiplier1 = message.minListingPriceMultiplier_DEPRECATED;
            ProtoWriter.WriteFieldHeader(302, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minListingPriceMultiplier1, writer);
            int postForceRefreshFavorCost = message.tradingPostForceRefreshFavorCost;
            ProtoWriter.WriteFieldHeader(303, WireType.Variant, writer);
            ProtoWriter.WriteInt32(postForceRefreshFavorCost, writer);
            float maxListingPriceMultiplier2 = message.maxListingPriceMultiplier;
            ProtoWriter.WriteFieldHeader(304, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(maxListingPriceMultiplier2, writer);
            float minListingPriceMultiplier2 = message.minListingPriceMultiplier;
            ProtoWriter.WriteFieldHeader(305, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(minListingPriceMultiplier2, writer);
            int sideShopAdvertisingFavorCost = message.sideShopAdvertisingFavorCost;
            ProtoWriter.WriteFieldHeader(306, WireType.Variant, writer);
            ProtoWriter.WriteInt32(sideShopAdvertisingFavorCost, writer);
            // Longs are varints through WriteInt64. For example, 3600 encodes as 0x90 0x1C, and a
            // non-negative long needs at most nine bytes. Fields 307 to 309 and 311 to 315 are all
            // written this way.
            long postPollInterval = message.tradingPostPollInterval;
            ProtoWriter.WriteFieldHeader(307, WireType.Variant, writer);
            ProtoWriter.WriteInt64(postPollInterval, writer);
            long postExpirationTime = message.tradingPostExpirationTime;
            ProtoWriter.WriteFieldHeader(308, WireType.Variant, writer);
            ProtoWriter.WriteInt64(postExpirationTime, writer);
            long shopFreeAdvertisingDuration = message.sideShopFreeAdvertisingDuration;
            ProtoWriter.WriteFieldHeader(309, WireType.Variant, writer);
            ProtoWriter.WriteInt64(shopFreeAdvertisingDuration, writer);
            // The side-shop slot cost schedule at field 310 goes through the same int-to-int
            // overload as field 6.
            IntToIntDictionaryMessage dictionaryMessage5 = message.userSideShopSlotCostSchedule;
            SubItemToken token7;
            if (dictionaryMessage5 != null)
            {
                ProtoWriter.WriteFieldHeader(310, WireType.String, writer);
                token7 = ProtoWriter.StartSubItem((object) dictionaryMessage5, writer);
                Write(dictionaryMessage5, writer);
                ProtoWriter.EndSubItem(token7, writer);
            }
            long postPollBackOffTime = message.tradingPostPollBackOffTime;
            ProtoWriter.WriteFieldHeader(311, WireType.Variant, writer);
            ProtoWriter.WriteInt64(postPollBackOffTime, writer);
            long postFreshnessDuration = message.tradingPostFreshnessDuration;
            ProtoWriter.WriteFieldHeader(312, WireType.Variant, writer);
            ProtoWriter.WriteInt64(postFreshnessDuration, writer);
            long shopPollInterval = message.sideShopPollInterval;
            ProtoWriter.WriteFieldHeader(313, WireType.Variant, writer);
            ProtoWriter.WriteInt64(shopPollInterval, writer);
            long shopPollBackOffTime = message.sideShopPollBackOffTime;
            ProtoWriter.WriteFieldHeader(314, WireType.Variant, writer);
            ProtoWriter.WriteInt64(shopPollBackOffTime, writer);
            long shopFreshnessDuration = message.sideShopFreshnessDuration;
            ProtoWriter.WriteFieldHeader(315, WireType.Variant, writer);
            ProtoWriter.WriteInt64(shopFreshnessDuration, writer);
            List<string> sellableItemCategoryKeys = message.tradingPostSellableItemCategoryKeys;
            if (sellableItemCategoryKeys != null)
            {
                foreach (string current in sellableItemCategoryKeys)
                {
                    ProtoWriter.WriteFieldHeader(316, WireType.String, writer);
                    ProtoWriter.WriteString(current, writer);
                }
            }
            // Repeated ints are unpacked as well. Each element repeats the tag 0xE8 0x13, which is
            // (317 << 3) | 0 = 2536, before its varint. So [5, 7] becomes E8 13 05 E8 13 07, six
            // bytes, rather than a single packed block.
            List<int> blacklistedItemIds = message.socialTradingBlacklistedItemIds;
            if (blacklistedItemIds != null)
            {
                foreach (int current in blacklistedItemIds)
                {
                    ProtoWriter.WriteFieldHeader(317, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(current, writer);
                }
            }
            // The two hint delays are floats, and the daily max that follows is an int.
            float startSessionStart = message.progressionHintDelayFromSessionStart;
            ProtoWriter.WriteFieldHeader(400, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(startSessionStart, writer);
            float lastSeen = message.progressionHintDelayFromLastSeen;
            ProtoWriter.WriteFieldHeader(401, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(lastSeen, writer);
            int hintCountDailyMax = message.progressionHintCountDailyMax;
            ProtoWriter.WriteFieldHeader(402, WireType.Variant, writer);
            ProtoWriter.WriteInt32(hintCountDailyMax, writer);
            // Field 2000 still fits a two-byte tag because 2000 << 3 = 16000 is below 16384. From
            // field 2048 upward, tags take three bytes.
            int groundTileItemId = message.expansionGroundTileItemId;
            ProtoWriter.WriteFieldHeader(2000, WireType.Variant, writer);
            ProtoWriter.WriteInt32(groundTileItemId, writer);
            int countOffset = message.achievementExpansionCountOffset;
            ProtoWriter.WriteFieldHeader(2002, WireType.Variant, writer);
            ProtoWriter.WriteInt32(countOffset, writer);
            // Field 3001 has a tag of (3001 << 3) | 2 = 24010, which needs three bytes. Every
            // schedule entry written below repeats it.
            AppNotificationScheduleMessage[] notificationScheduleMessageArray1 = message.notificationsSchedules;
            if (notificationScheduleMessageArray1 != null)
            {
                AppNotificationScheduleMessage[] notificationScheduleMessageArray2 = notificationScheduleMessageArray1;
                // Array order is preserved. A null entry is skipped with no placeholder, so [A,
                // null, B] arrives as two entries and B moves from index 2 to index 1.
                for (int index = 0; index < notificationScheduleMessageArray2.Length; ++index)
                {
                    AppNotificationScheduleMessage notificationScheduleMessage = notificationScheduleMessageArray2[index];
                    if (notificationScheduleMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(3001, WireType.String, writer);
                        // Each array element gets its own sub-item frame, opened and closed inside
                        // one loop pass, so a frame is never left open across iterations.
                        SubItemToken token8 = ProtoWriter.StartSubItem(notificationScheduleMessage, writer);
                        Write(notificationScheduleMessage, writer);
                        ProtoWriter.EndSubItem(token8, writer);
                    }
                }
            }
            int reminderLapsed = message.notificationReminderLapsed;
            ProtoWriter.WriteFieldHeader(3002, WireType.Variant, writer);
            ProtoWriter.WriteInt32(reminderLapsed, writer);
            long surfaceElapsed1 = message.preAuthNotificationSurfaceElapsed;
            ProtoWriter.WriteFieldHeader(3003, WireType.Variant, writer);
            ProtoWriter.WriteInt64(surfaceElapsed1, writer);
            // The level schedule is an int array written unpacked, one field-3004 header per
            // value, in array order. A null array writes nothing.
            int[] authNotificationLevelSchedule = message.preAuthNotificationLevelSchedule;
            if (authNotificationLevelSchedule != null)
            {
                foreach (int num in authNotificationLevelSchedule)
                {
                    ProtoWriter.WriteFieldHeader(3004, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(num, writer);
                }
            }
            // Fields 3003 and 3005 both carry longs through WriteInt64, on separate field numbers.
            long surfaceElapsed2 = message.preAuthNotificationSurfaceElapsedLong;
            ProtoWriter.WriteFieldHeader(3005, WireType.Variant, writer);
            ProtoWriter.WriteInt64(surfaceElapsed2, writer);
            int shortAttempts = message.preAuthNotificationShortAttempts;
            ProtoWriter.WriteFieldHeader(3006, WireType.Variant, writer);
            ProtoWriter.WriteInt32(shortAttempts, writer);
            AppReminderNotificationScheduleMessage[] scheduleMessageArray1 = message.appReminderNotificationSchedule;
            if (scheduleMessageArray1 != null)
            {
                // The same rule as field 3001 applies here: null elements are dropped and the
                // remaining ones keep their relative order.
                foreach (AppReminderNotificationScheduleMessage notificationScheduleMessage in scheduleMessageArray1)
                {
                    if (notificationScheduleMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(3007, WireType.String, writer);
                        SubItemToken token8 = ProtoWriter.StartSubItem(notificationScheduleMessage, writer);
                        Write(notificationScheduleMessage, writer);
                        ProtoWriter.EndSubItem(token8, writer);
                    }
                }
            }
            // The personalized item name dictionary at field 4000 is a single nested frame with
            // its own overload.
            PersonalizedItemNameDictionaryMessage dictionaryMessage6 = message.personalizedItemNameDictionary;
            SubItemToken token9;
            if (dictionaryMessage6 != null)
            {
                ProtoWriter.WriteFieldHeader(4000, WireType.String, writer);
                token9 = ProtoWriter.StartSubItem((object) dictionaryMessage6, writer);
                Write(dictionaryMessage6, writer);
                ProtoWriter.EndSubItem(token9, writer);
            }
            // Fields 4011 to 4013 mix one float with two ints, and each header names the matching
            // wire type.
            float storageCapacityBeforeDiscard = message.maxStorageCapacityBeforeDiscard;
            ProtoWriter.WriteFieldHeader(4011, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(storageCapacityBeforeDiscard, writer);
            int minCityHallLevel = message.homeFavorButtonMinLevel;
            ProtoWriter.WriteFieldHeader(4012, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minCityHallLevel, writer);
            int permitsMinLevel = message.universalPermitMinLevel;
            ProtoWriter.WriteFieldHeader(4013, WireType.Variant, writer);
            ProtoWriter.WriteInt32(permitsMinLevel, writer);
            // Fields 6000 to 6013 are all Variant ints, written even when a value is zero, so each
            // costs at least a three-byte tag plus one byte of data.
            int ftueTutorialId = message.ftueTutorialId;
            ProtoWriter.WriteFieldHeader(6000, WireType.Variant, writer);
            ProtoWriter.WriteInt32(ftueTutorialId, writer);
            int permitTutorialId1 = message.permitTutorialId;
            ProtoWriter.WriteFieldHeader(6001, WireType.Variant, writer);
            ProtoWriter.WriteInt32(permitTutorialId1, writer);
            int tutorialTriggerExpansionId = message.expansionTutorialTriggerExpansionId;
            ProtoWriter.WriteFieldHeader(6002, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tutorialTriggerExpansionId, writer);
            int expansionTutorialId = message.expansionTutorialId;
            ProtoWriter.WriteFieldHeader(6003, WireType.Variant, writer);
            ProtoWriter.WriteInt32(expansionTutorialId, writer);
            int tutorialTriggerItemId = message.permitTutorialTriggerItemId;
            ProtoWriter.WriteFieldHeader(6004, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tutorialTriggerItemId, writer);
            int permitTutorialId2 = message.spendPermitTutorialId;
            ProtoWriter.WriteFieldHeader(6005, WireType.Variant, writer);
            ProtoWriter.WriteInt32(permitTutorialId2, writer);
            int permitsItemId = message.spendPermitTutorialItemId;
            ProtoWriter.WriteFieldHeader(6006, WireType.Variant, writer);
            ProtoWriter.WriteInt32(permitsItemId, writer);
            int cityHallLevel1 = message.spendPermitTutorialTriggerCityHallLevel;
            ProtoWriter.WriteFieldHeader(6007, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cityHallLevel1, writer);
            int permitTutorialScheduleTutorialId = message.industryTutorialId;
            ProtoWriter.WriteFieldHeader(6008, WireType.Variant, writer);
            ProtoWriter.WriteInt32(permitTutorialScheduleTutorialId, writer);
            int subcategory = message.industryTutorialBusinessSubcategory;
            ProtoWriter.WriteFieldHeader(6009, WireType.Variant, writer);
            ProtoWriter.WriteInt32(subcategory, writer);
            int tutorialId = message.socialTradingTutorialId;
            ProtoWriter.WriteFieldHeader(6010, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tutorialId, writer);
            int cityHallLevel2 = message.socialTradingTutorialTriggerCityHallLevel;
            ProtoWriter.WriteFieldHeader(6011, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cityHallLevel2, writer);
            int powerBoostTutorialId = message.timedOrderTutorialId;
            ProtoWriter.WriteFieldHeader(6012, WireType.Variant, writer);
            ProtoWriter.WriteInt32(powerBoostTutorialId, writer);
            int upsellTutorialId = message.bridgeExpansionTutorialId;
            ProtoWriter.WriteFieldHeader(6013, WireType.Variant, writer);
            ProtoWriter.WriteInt32(upsellTutorialId, writer);
            // The order board cost is an int while the two times that follow are longs. Field 7002
            // is never emitted.
            int orderBoardSpeedupFavorCost = message.orderBoardSpeedupFavorCost;
            ProtoWriter.WriteFieldHeader(7000, WireType.Variant, writer);
            ProtoWriter.WriteInt32(orderBoardSpeedupFavorCost, writer);
            long orderDiscardRefreshTime = message.orderDiscardRefreshTime;
            ProtoWriter.WriteFieldHeader(7001, WireType.Variant, writer);
            ProtoWriter.WriteInt64(orderDiscardRefreshTime, writer);
            long orderBoardMinThreshold = message.orderBoardMinBufferedOrdersThreshold;
            ProtoWriter.WriteFieldHeader(7003, WireType.Variant, writer);
            ProtoWriter.WriteInt64(orderBoardMinThreshold, writer);
            // This per-level schedule is another int-to-int frame, distinguished from the others
            // only by field 7004.
            IntToIntDictionaryMessage dictionaryMessage7 = message.orderSubmitRefreshTimePerCityHallLevelSchedule;
            SubItemToken token10;
            if (dictionaryMessage7 != null)
            {
                ProtoWriter.WriteFieldHeader(7004, WireType.String, writer);
                token10 = ProtoWriter.StartSubItem((object) dictionaryMessage7, writer);
                Write(dictionaryMessage7, writer);
                ProtoWriter.EndSubItem(token10, writer);
            }
            // Fields 7010 and 7011 are written before the single ints at fields 8000 and 8500,
            // which keeps the field numbers ascending.
            int craftStackValue = message.orderBoardCraftStackValue;
            ProtoWriter.WriteFieldHeader(7010, WireType.Variant, writer);
            ProtoWriter.WriteInt32(craftStackValue, writer);
            int refreshMinLevel = message.orderBoardRefreshMinLevel;
            ProtoWriter.WriteFieldHeader(7011, WireType.Variant, writer);
            ProtoWriter.WriteInt32(refreshMinLevel, writer);
            int trainStationSlotItemId = message.trainStationSlotItemId;
            ProtoWriter.WriteFieldHeader(8000, WireType.Variant, writer);
            ProtoWriter.WriteInt32(trainStationSlotItemId, writer);
            int roadItemId = message.roadItemId;
            ProtoWriter.WriteFieldHeader(8500, WireType.Variant, writer);
            ProtoWriter.WriteInt32(roadItemId, writer);
            // Fields 9000 to 9002 are three nested messages of different types. Each is dispatched
            // to its own overload and omitted when null.
            OrderDifficultyStarsScheduleMessage difficultyStarsSchedule = message.orderDifficultyStarsSchedule;
            SubItemToken token11;
            if (difficultyStarsSchedule != null)
            {
                ProtoWriter.WriteFieldHeader(9000, WireType.String, writer);
                token11 = ProtoWriter.StartSubItem((object) difficultyStarsSchedule, writer);
                Write(difficultyStarsSchedule, writer);
                ProtoWriter.EndSubItem(token11, writer);
            }
            AppFirstTimeUserOrdersMessage timeUserOrdersMessage = message.firstTimeUserOrders;
            SubItemToken token12;
            if (timeUserOrdersMessage != null)
            {
                ProtoWriter.WriteFieldHeader(9001, WireType.String, writer);
                token12 = ProtoWriter.StartSubItem((object) timeUserOrdersMessage, writer);
                Write(timeUserOrdersMessage, writer);
                ProtoWriter.EndSubItem(token12, writer);
            }
            OrderDifficultySpreadScheduleMessage difficultySpreadSchedule = message.orderDifficultySpreadSchedule;
            SubItemToken token13;
            if (difficultySpreadSchedule != null)
            {
                ProtoWriter.WriteFieldHeader(9002, WireType.String, writer);
                token13 = ProtoWriter.StartSubItem((object) difficultySpreadSchedule, writer);
                Write(difficultySpreadSchedule, writer);
                ProtoWriter.EndSubItem(token13, writer);
            }
            // Fields 9003 to 9007 are plain ints. The doober display count at field 11 and its cap
            // at field 9007 are written independently, with no cross-check.
            int difficultySpreadOverride = message.orderDifficultySpreadOverride;
            ProtoWriter.WriteFieldHeader(9003, WireType.Variant, writer);
            ProtoWriter.WriteInt32(difficultySpreadOverride, writer);
            int goodsTrainAnimateOutDelay = message.goodsTrainAnimateOutDelaySeconds;
            ProtoWriter.WriteFieldHeader(9004, WireType.Variant, writer);
            ProtoWriter.WriteInt32(goodsTrainAnimateOutDelay, writer);
            int cityHallLevel3 = message.revenueCollectionSuppressTillCityHallLevel;
            ProtoWriter.WriteFieldHeader(9005, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cityHallLevel3, writer);
            int targetCoinsPerDoober = message.targetRevenueCoinsPerDoober;
            ProtoWriter.WriteFieldHeader(9006, WireType.Variant, writer);
            ProtoWriter.WriteInt32(targetCoinsPerDoober, writer);
            int dooberDisplayCap = message.numRevenueDoobersDisplayCap;
            ProtoWriter.WriteFieldHeader(9007, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dooberDisplayCap, writer);
            // The maturity schedule at field 9008 is again an int-to-int frame, placed between the
            // ints at fields 9007 and 9009.
            IntToIntDictionaryMessage maturityPerCityHallLevelSchedule = message.houseBuildMaturityPerCityHallLevelSchedule;
            SubItemToken token14;
            if (maturityPerCityHallLevelSchedule != null)
            {
                ProtoWriter.WriteFieldHeader(9008, WireType.String, writer);
                token14 = ProtoWriter.StartSubItem((object) maturityPerCityHallLevelSchedule, writer);
                Write(maturityPerCityHallLevelSchedule, writer);
                ProtoWriter.EndSubItem(token14, writer);
            }
            int dooberDisplayPerBusiness = message.numRevenueDooberPerBusiness;
            ProtoWriter.WriteFieldHeader(9009, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dooberDisplayPerBusiness, writer);
            int dooberPositionsCap = message.numRevenuePositionCap;
            ProtoWriter.WriteFieldHeader(9010, WireType.Variant, writer);
            ProtoWriter.WriteInt32(dooberPositionsCap, writer);
            // Fields 10000 to 10003 hold four members of the same ContainerPartsScheduleMessage
            // type written through one overload. Only the field numbers keep them apart, so
            // exchanging two numbers would exchange the schedules on read without any error.
            ContainerPartsScheduleMessage partsScheduleMessage1 = message.slotUnlockScheduleForContainers;
            SubItemToken token15;
            if (partsScheduleMessage1 != null)
            {
                ProtoWriter.WriteFieldHeader(10000, WireType.String, writer);
                token15 = ProtoWriter.StartSubItem((object) partsScheduleMessage1, writer);
                Write(partsScheduleMessage1, writer);
                ProtoWriter.EndSubItem(token15, writer);
            }
            ContainerPartsScheduleMessage partsScheduleMessage2 = message.slotUnlockScheduleForPremiumContainers;
            SubItemToken token16;
            if (partsScheduleMessage2 != null)
            {
                ProtoWriter.WriteFieldHeader(10001, WireType.String, writer);
                token16 = ProtoWriter.StartSubItem((object) partsScheduleMessage2, writer);
                Write(partsScheduleMessage2, writer);
                ProtoWriter.EndSubItem(token16, writer);
            }
            ContainerPartsScheduleMessage partsScheduleMessage3 = message.slotUnlockScheduleForBusinessContainers;
            SubItemToken token17;
            if (partsScheduleMessage3 != null)
            {
                ProtoWriter.WriteFieldHeader(10002, WireType.String, writer);
                token17 = ProtoWriter.StartSubItem((object) partsScheduleMessage3, writer);
                Write(partsScheduleMessage3, writer);
                ProtoWriter.EndSubItem(token17, writer);
            }
            ContainerPartsScheduleMessage partsScheduleMessage4 = message.slotUnlockScheduleForPremiumBusinessContainers;
            SubItemToken token18;
            if (partsScheduleMessage4 != null)
            {
                ProtoWriter.WriteFieldHeader(10003, WireType.String, writer);
                token18 = ProtoWriter.StartSubItem((object) partsScheduleMessage4, writer);
                Write(partsScheduleMessage4, writer);
                ProtoWriter.EndSubItem(token18, writer);
            }
            // Fields 11003 through 11114 mix int, long and float members, and each member's wire
            // type matches its C# type.
            int timedOrderPartItemId = message.timedOrderSetItemId;
            ProtoWriter.WriteFieldHeader(11003, WireType.Variant, writer);
            ProtoWriter.WriteInt32(timedOrderPartItemId, writer);
            long expirationTime2 = message.timedOrderSetTimeout;
            ProtoWriter.WriteFieldHeader(11100, WireType.Variant, writer);
            ProtoWriter.WriteInt64(expirationTime2, writer);
            long cooldown1 = message.timedOrderSetCooldown;
            ProtoWriter.WriteFieldHeader(11103, WireType.Variant, writer);
            ProtoWriter.WriteInt64(cooldown1, writer);
            int cooldownFavorCost = message.timedOrderSetCooldownFavorCost;
            ProtoWriter.WriteFieldHeader(11104, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cooldownFavorCost, writer);
            int refreshCost = message.timedOrderSetRefreshCost;
            ProtoWriter.WriteFieldHeader(11105, WireType.Variant, writer);
            ProtoWriter.WriteInt32(refreshCost, writer);
            int cooldown2 = message.timedOrderSetRefreshCooldown;
            ProtoWriter.WriteFieldHeader(11106, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cooldown2, writer);
            long expireNotificationWarningTime = message.timedOrderSetExpireNotificationWarningTime;
            ProtoWriter.WriteFieldHeader(11107, WireType.Variant, writer);
            ProtoWriter.WriteInt64(expireNotificationWarningTime, writer);
            int rewardCurrencyId = message.timedOrderSetRewardCurrencyId;
            ProtoWriter.WriteFieldHeader(11108, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rewardCurrencyId, writer);
            // The spawn point is written as separate X and Z floats at fields 11110 and 11111,
            // followed by the radius at field 11112.
            float citizenSpawnPointX = message.timedOrderSetCitizenSpawnPointX;
            ProtoWriter.WriteFieldHeader(11110, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(citizenSpawnPointX, writer);
            float citizenSpawnPointZ = message.timedOrderSetCitizenSpawnPointZ;
            ProtoWriter.WriteFieldHeader(11111, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(citizenSpawnPointZ, writer);
            float citizenSpawnRadius = message.timedOrderSetCitizenSpawnRadius;
            ProtoWriter.WriteFieldHeader(11112, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(citizenSpawnRadius, writer);
            int citizenDismissTime = message.timedOrderSetCitizenAutoCTADismissTime;
            ProtoWriter.WriteFieldHeader(11113, WireType.Variant, writer);
            ProtoWriter.WriteInt32(citizenDismissTime, writer);
            long activeOrderToasterTime1 = message.timedOrderSetActiveOrderToasterTime;
            ProtoWriter.WriteFieldHeader(11114, WireType.Variant, writer);
            ProtoWriter.WriteInt64(activeOrderToasterTime1, writer);
            // The balloon schedule is an int-to-int frame. The distributions dictionary at field
            // 11116 has its own type and overload.
            IntToIntDictionaryMessage dictionaryMessage8 = message.timedOrderSetBalloonSchedule;
            SubItemToken token19;
            if (dictionaryMessage8 != null)
            {
                ProtoWriter.WriteFieldHeader(11115, WireType.String, writer);
                token19 = ProtoWriter.StartSubItem((object) dictionaryMessage8, writer);
                Write(dictionaryMessage8, writer);
                ProtoWriter.EndSubItem(token19, writer);
            }
            AppTimedOrderSetBalloonDistributionsDictionaryMessage distributionsDictionaryMessage = message.timedOrderSetBalloonDistributionsDictionary;
            SubItemToken token20;
            if (distributionsDictionaryMessage != null)
            {
                ProtoWriter.WriteFieldHeader(11116, WireType.String, writer);
                token20 = ProtoWriter.StartSubItem((object) distributionsDictionaryMessage, writer);
                Write(distributionsDictionaryMessage, writer);
                ProtoWriter.EndSubItem(token20, writer);
            }
            // Each feature key is skipped only when null. An empty string is still written as the
            // header plus a zero length byte, so on the wire it differs from a missing key.
            string orderBoardFeatureKey = message.orderBoardFeatureKey;
            if (orderBoardFeatureKey != null)
            {
                ProtoWriter.WriteFieldHeader(12000, WireType.String, writer);
                ProtoWriter.WriteString(orderBoardFeatureKey, writer);
            }
            string timedOrderSetFeatureKey = message.timedOrderSetFeatureKey;
            if (timedOrderSetFeatureKey != null)
            {
                ProtoWriter.WriteFieldHeader(12001, WireType.String, writer);
                ProtoWriter.WriteString(timedOrderSetFeatureKey, writer);
            }
            string craftingFeatureKey = message.craftingFeatureKey;
            if (craftingFeatureKey != null)
            {
                ProtoWriter.WriteFieldHeader(12002, WireType.String, writer);
                ProtoWriter.WriteString(craftingFeatureKey, writer);
            }
            string shopFeatureKey = message.shopFeatureKey;
            if (shopFeatureKey != null)
            {
                ProtoWriter.WriteFieldHeader(12003, WireType.String, writer);
                ProtoWriter.WriteString(shopFeatureKey, writer);
            }
            // This last field has a tag of (13000 << 3) | 0 = 104000, which is above 16383 and
            // therefore takes three bytes. The method then returns with the writer still open and
            // any enclosing sub-item left for the caller to end.
            bool applicationPause = message.deselectOnApplicationPause;
            ProtoWriter.WriteFieldHeader(13000, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(applicationPause, writer);
       }
    }
}
