/*
 * Decodes a protobuf-encoded AppConstantsMessage from a protobuf-net ProtoReader, field by field,
 * into a new object or into one supplied by the caller. One Read method loops over field headers
 * and switches on the field number. Scalars and strings are read straight into members. Nested
 * messages are handed to sibling Read overloads of the GarnoLor model between StartSubItem and
 * EndSubItem. Repeated values are gathered into lists that are appended in place, or into arrays
 * that are rebuilt longer. The only state shared across cases is the reader's position, so each
 * case must consume exactly the bytes of its own field before the loop reads the next header.
 */
namespace Belsavel.Core.Protobuf
{
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  using ProtoBuf.Meta;
  using Belsavel.Core.AppConstants;
  using Belsavel.Game;

  public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Returns value with every recognised field in the current message applied on top of it.
    /// Passing null produces a new AppConstantsMessage. Passing an existing instance merges into
    /// it: scalars and strings in the stream overwrite, nested messages are merged through their
    /// own Read, lists are appended in place and arrays are replaced by longer copies. The result
    /// is never null, because an instance is created on the first field or, if there were none,
    /// after the loop.
    /// </summary>
    private static global::Belsavel.Game.AppConstantsMessage Read(global::Belsavel.Game.AppConstantsMessage value, ProtoReader source)
    {
      int field;
      // ReadFieldHeader yields the next field number, or zero or less at the end of the input or
      // at the end of the enclosing sub-item. Either way the loop ends without error, so the same
      // method serves a top-level message and one nested inside a length-delimited block.
      while((field = source.ReadFieldHeader()) > 0)
      {
        // Shared by every nested read in one pass of the loop. Each value returned by StartSubItem
        // must go unchanged to the matching EndSubItem. No case keeps it past its own field, so
        // reusing one variable is harmless.
        SubItemToken token;
        // Dispatch is on the field number alone; the wire type is left to each reader. Known
        // numbers are sparse: 1 to 16, 20 to 33, 50 to 55, 58 and 59, then groups from 100 up to
        // 13000. Any number without a case, such as 17 or 56, goes to default and is skipped.
        switch(field)
        {
          // Field 1 is a nested message. Its case body sits in its own braces so the locals
          // variable, oldValue and finalValue can be declared again by the same names in later
          // cases without clashing.
          case 1:
            {
              // Lazy creation: the target exists only once some field arrives. A caller-supplied
              // instance is kept, and a null one is replaced exactly once. This same guard opens
              // every case, default included, so no branch can write to a null target.
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                // Registers the freshly created instance with the reader before any of its members
                // are read. This is how protobuf-net notes objects it builds during
                // deserialization, so the instance is known to the reader before nested reads run.
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Core.AppConstants.SharedConstantsMessage variable;
              // Reading into the existing nested object instead of a fresh one gives protobuf
              // merge semantics. If field 1 appears twice, the second occurrence updates the
              // object built from the first rather than discarding it. It also merges into a
              // sharedConstants object the caller already populated.
              var oldValue = value.sharedConstants;
              // StartSubItem reads the length prefix and limits the reader to that many bytes, so
              // the nested Read's own header loop stops at the end of the sub-message. EndSubItem
              // then restores the outer limit. The two calls must pair up, with nothing read from
              // the outer message in between.
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              // Assigned only when the nested read produced an object. A null result leaves
              // whatever sharedConstants held before in place instead of clearing it.
              if(finalValue != null)
              {
                value.sharedConstants = finalValue;
              }
            }
            break;
          case 2:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // A float field decoded by ReadSingle. For every scalar field, repeated occurrences
            // simply overwrite, so the last one in the stream wins. For example, minCameraZoom
            // sent as 0.5 and then 2.0 ends as 2.0.
            value.minCameraZoom = source.ReadSingle();
            break;
          case 3:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // maxCameraZoom is stored independently of minCameraZoom. Nothing here compares the
            // two or requires one to precede the other. A field absent from the stream keeps
            // whatever value the passed-in object already had, or the member default on a new
            // instance.
            value.maxCameraZoom = source.ReadSingle();
            break;
          case 4:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // ReadInt32 decodes the value and stores it unchanged, with no range or membership
            // check, so any integer the sender encodes ends up in buildingStorageType.
            value.buildingStorageType = source.ReadInt32();
            break;
          case 5:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.buildingStorageCapacity = source.ReadInt32();
            break;
          case 6:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToIntDictionaryMessage variable;
              // Same nested-merge pattern as field 1, here with an IntToIntDictionaryMessage. The
              // Read overload that runs is chosen by the static type of oldValue, which comes from
              // the member's declared type. Changing that member's type therefore changes which
              // decoder handles field 6.
              var oldValue = value.orderAmountForMasteryStarSchedule;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.orderAmountForMasteryStarSchedule = finalValue;
              }
            }
            break;
          case 7:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Fields 7 and 8 are two separate members. Each is stored the moment its header is
            // seen, so their order in the stream does not matter and no relation between them is
            // enforced here.
            value.maxRevenueAccumulationTime = source.ReadInt32();
            break;
          case 8:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.minRevenueAccumulationTime = source.ReadInt32();
            break;
          case 9:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.revenuePerTile = source.ReadInt32();
            break;
          case 10:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.dailyRevenueBase = source.ReadInt32();
            break;
          case 11:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // numRevenueDoobersDisplay (field 11) and numRevenueDoobersDisplayCap (field 9007) are
            // separate members filled by separate cases. Reading one never touches the other.
            value.numRevenueDoobersDisplay = source.ReadInt32();
            break;
          case 12:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToStringDictionaryMessage variable;
              var oldValue = value.itemLockedImage;
              token = ProtoReader.StartSubItem(source);
              // Decoded by the IntToStringDictionaryMessage overload into the existing
              // itemLockedImage object when there is one, so entries from an earlier merge stay
              // unless that overload replaces them.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.itemLockedImage = finalValue;
              }
            }
            break;
          case 13:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.houseBasePrice = source.ReadInt32();
            break;
          case 14:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.housePriceMultiplier = source.ReadInt32();
            break;
          case 15:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.preAuthNotificationMinLevel = source.ReadInt32();
            break;
          case 16:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.TrainStationDataDictionaryMessage variable;
              var oldValue = value.trainStationDataPerBoard;
              token = ProtoReader.StartSubItem(source);
              // trainStationDataPerBoard follows the same start, read, end and assign-if-non-null
              // sequence. A sub-message of length zero still runs the nested Read, which returns
              // without reading any fields.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.trainStationDataPerBoard = finalValue;
              }
            }
            break;
          case 20:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // ReadBoolean decodes the value as a bool. The result is stored even when false, so an
            // explicit false in the stream overrides a true already set on a merged instance.
            value.citizenEnabled = source.ReadBoolean();
            break;
          case 21:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.maxNumOfCitizens = source.ReadInt32();
            break;
          case 22:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.SpawnScheduleMessage variable;
              var oldValue = value.citizenSpawnSchedule;
              token = ProtoReader.StartSubItem(source);
              // The nested SpawnScheduleMessage is read into the existing citizenSpawnSchedule
              // object when there is one. An unset member starts the overload from null, and that
              // overload builds the object.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.citizenSpawnSchedule = finalValue;
              }
            }
            break;
          case 23:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToStringArrayDictionaryMessage variable;
              var oldValue = value.citizenArtPrefabNameDict;
              token = ProtoReader.StartSubItem(source);
              // citizenArtPrefabNameDict is decoded by the IntToStringArrayDictionaryMessage
              // overload between the sub-item calls, like the other dictionary-shaped members.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.citizenArtPrefabNameDict = finalValue;
              }
            }
            break;
          case 24:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.regularCitizenSpeechBubbleShortInterval = source.ReadInt32();
            break;
          case 25:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The speech-bubble settings in fields 24 to 29 are independent ints. Each case writes
            // only its own member, and none of them is checked against the others, for example an
            // interval against its maximum.
            value.regularCitizenSpeechBubbleSpawnCount = source.ReadInt32();
            break;
          case 26:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.regularCitizenSpeechBubbleMaxOnScreen = source.ReadInt32();
            break;
          case 27:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.regularCitizenSpeechBubbleLongInterval = source.ReadInt32();
            break;
          case 28:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.regularCitizenSpeechBubbleLongIntervalMax = source.ReadInt32();
            break;
          case 29:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.regularCitizenSpeechBubbleDailyMax = source.ReadInt32();
            break;
          case 30:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.citizenSpeechDuration = source.ReadInt32();
            break;
          case 31:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.transientCitizenAutoCTADismissTime = source.ReadInt32();
            break;
          case 32:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              // Repeated string field. Strings are appended to a List that may already exist on
              // the target. Each occurrence of field 32 in the stream adds one element.
              System.Collections.Generic.List<string> variable;
              // Chained assignment: oldValue and variable both start as the current list, which
              // may be null. oldValue keeps the original reference, so it can later show whether a
              // new list was made.
              var oldValue = variable = value.regularCitizenSpeechAppStringKeys;
              if(oldValue == null)
              {
                // Only a missing list is replaced. An existing list is appended to in place, so
                // strings from an earlier merge or from the caller's instance stay at the front.
                variable = new System.Collections.Generic.List<string>();
              }
              // Remembers this field number so the loop below can tell whether the next header
              // continues the same repeated field.
              var repeatedField = field;
              // The first string is read unconditionally, because the header that selected this
              // case has already been consumed. TryReadFieldHeader then consumes the next header
              // only if it carries the same field number, and otherwise leaves it for the outer
              // loop. For example, headers 32, 32, 33 add two strings here and hand 33 to the
              // switch.
              do
              {
                variable.Add(source.ReadString());
              }
              while(source.TryReadFieldHeader(repeatedField));
              // The comparison turns oldValue into a flag. If the list is the original object,
              // oldValue becomes null and nothing is reassigned, because the items are already in
              // it. If a new list was created, oldValue stays non-null and the list is stored. For
              // example, with no list set and two strings read, a fresh two-item list is assigned.
              oldValue = variable = (oldValue == variable ? null : variable);
              if(oldValue != null)
              {
                value.regularCitizenSpeechAppStringKeys = variable;
              }
            }
            break;
          case 33:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              System.Collections.Generic.List<string> variable;
              // Field 33 repeats the field 32 logic for a second list. If the headers interleave,
              // say 32, 33, 32, each run re-enters its case. By the second run the list already
              // exists, so later strings append to it.
              var oldValue = variable = value.transientCitizenSpeechAppStringKeys;
              if(oldValue == null)
              {
                variable = new System.Collections.Generic.List<string>();
              }
              var repeatedField = field;
              do
              {
                variable.Add(source.ReadString());
              }
              while(source.TryReadFieldHeader(repeatedField));
              oldValue = variable = (oldValue == variable ? null : variable);
              if(oldValue != null)
              {
                value.transientCitizenSpeechAppStringKeys = variable;
              }
            }
            break;
          case 50:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // civicPriceMultiplier is read as an int, while civicPricePower (field 55) and
            // housePricePower (field 54) are read as floats. The reader call in each case must
            // match the member's type and the encoding the sender used.
            value.civicPriceMultiplier = source.ReadInt32();
            break;
          case 51:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // speedupMultiplier is the only float among fields 51 to 53. minSpeedupPrice and
            // freeSpeedupThreshold are ints, stored without being compared to it or to each other.
            value.speedupMultiplier = source.ReadSingle();
            break;
          case 52:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.minSpeedupPrice = source.ReadInt32();
            break;
          case 53:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.freeSpeedupThreshold = source.ReadInt32();
            break;
          case 54:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.housePricePower = source.ReadSingle();
            break;
          case 55:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.civicPricePower = source.ReadSingle();
            break;
          case 58:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // containerPriceMultiplier (58) and containerPricePower (59) pair an int with a float,
            // in the same way as the house and civic fields above. Fields 56 and 57 have no case
            // and are skipped.
            value.containerPriceMultiplier = source.ReadInt32();
            break;
          case 59:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.containerPricePower = source.ReadSingle();
            break;
          case 100:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // socialPointsItemId is stored as a raw int. Nothing here checks that it refers to
            // anything that exists.
            value.socialPointsItemId = source.ReadInt32();
            break;
          case 101:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.socialPointsCap = source.ReadInt32();
            break;
          case 102:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.socialPointsCleanServingCapacity = source.ReadInt32();
            break;
          case 103:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.androidAuthenticateElapse = source.ReadInt32();
            break;
          case 104:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Fields 100 to 104 form a contiguous block. Every number in it has a case, so none of
            // them reaches default.
            value.socialPlatformAuthenticateMinLevel = source.ReadInt32();
            break;
          case 200:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The 200 block has no case for 203, so that number is skipped by default like any
            // other unknown field. The others store ints or, for 204 and 207, bools.
            value.facebookInitialLoginBonusFavor = source.ReadInt32();
            break;
          case 201:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.facebookMaximumRequests = source.ReadInt32();
            break;
          case 202:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.fbTimeLimitPerRequest = source.ReadInt32();
            break;
          case 204:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.isFacebookSupported = source.ReadBoolean();
            break;
          case 205:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.facebookLoginDialogMinLevel = source.ReadInt32();
            break;
          case 206:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.facebookFriendListPageExpirationTime = source.ReadInt32();
            break;
          case 207:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.facebookInitialLoginBonusEnabled = source.ReadBoolean();
            break;
          case 300:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.maxQuantityPerStack = source.ReadInt32();
            break;
          case 301:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Fields 301 and 302 are still decoded into their own int members. Fields 304 and 305
            // below write float values to separate members, so the two pairs never overwrite each
            // other.
            value.maxListingPriceMultiplier_DEPRECATED = source.ReadInt32();
            break;
          case 302:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.minListingPriceMultiplier_DEPRECATED = source.ReadInt32();
            break;
          case 303:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.tradingPostForceRefreshFavorCost = source.ReadInt32();
            break;
          case 304:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.maxListingPriceMultiplier = source.ReadSingle();
            break;
          case 305:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.minListingPriceMultiplier = source.ReadSingle();
            break;
          case 306:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.sideShopAdvertisingFavorCost = source.ReadInt32();
            break;
          case 307:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // ReadInt64 keeps the full 64-bit range. The same reader is used for the other
            // long-valued poll, expiration, back-off and freshness members in the 300 block.
            value.tradingPostPollInterval = source.ReadInt64();
            break;
          case 308:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.tradingPostExpirationTime = source.ReadInt64();
            break;
          case 309:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.sideShopFreeAdvertisingDuration = source.ReadInt64();
            break;
          case 310:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToIntDictionaryMessage variable;
              var oldValue = value.userSideShopSlotCostSchedule;
              token = ProtoReader.StartSubItem(source);
              // userSideShopSlotCostSchedule uses the same IntToIntDictionaryMessage overload as
              // fields 6, 7004, 9008 and 11115. Each merges only into its own member's object.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.userSideShopSlotCostSchedule = finalValue;
              }
            }
            break;
          case 311:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.tradingPostPollBackOffTime = source.ReadInt64();
            break;
          case 312:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.tradingPostFreshnessDuration = source.ReadInt64();
            break;
          case 313:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.sideShopPollInterval = source.ReadInt64();
            break;
          case 314:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.sideShopPollBackOffTime = source.ReadInt64();
            break;
          case 315:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.sideShopFreshnessDuration = source.ReadInt64();
            break;
          case 316:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              System.Collections.Generic.List<string> variable;
              // Third repeated string list. It uses the same append-in-place and
              // assign-only-when-new handling as field 32.
              var oldValue = variable = value.tradingPostSellableItemCategoryKeys;
              if(oldValue == null)
              {
                variable = new System.Collections.Generic.List<string>();
              }
              var repeatedField = field;
              do
              {
                variable.Add(source.ReadString());
              }
              while(source.TryReadFieldHeader(repeatedField));
              oldValue = variable = (oldValue == variable ? null : variable);
              if(oldValue != null)
              {
                value.tradingPostSellableItemCategoryKeys = variable;
              }
            }
            break;
          case 317:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              System.Collections.Generic.List<int> variable;
              // Repeated int field stored in a List, with the same ownership rules as the string
              // lists: an existing list is extended in place, and only a newly created one is
              // assigned.
              var oldValue = variable = value.socialTradingBlacklistedItemIds;
              if(oldValue == null)
              {
                variable = new System.Collections.Generic.List<int>();
              }
              // Integers may arrive packed or unpacked. WireType.String means a packed run: one
              // length-delimited block holding several varints. Any other wire type means one
              // value per header, collected while the next header repeats field 317.
              if(source.WireType != WireType.String)
              {
                var repeatedField = field;
                do
                {
                  variable.Add(source.ReadInt32());
                }
                while(source.TryReadFieldHeader(repeatedField));
              }
              else
              {
                token = ProtoReader.StartSubItem(source);
                // HasSubValue reports whether bytes remain inside the packed block, so every value
                // in the block is read before EndSubItem. For example, a block of length 3
                // containing the varints 3, 5 and 7 adds three items.
                while(ProtoReader.HasSubValue(WireType.Variant, source))
                {
                  variable.Add(source.ReadInt32());
                }
                ProtoReader.EndSubItem(token, source);
              }
              // Packed and unpacked runs of field 317 may both appear in one stream. Each
              // re-enters this case and appends to the same list. The flag trick then assigns only
              // a list created on the first run.
              oldValue = variable = (oldValue == variable ? null : variable);
              if(oldValue != null)
              {
                value.socialTradingBlacklistedItemIds = variable;
              }
            }
            break;
          case 400:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.progressionHintDelayFromSessionStart = source.ReadSingle();
            break;
          case 401:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.progressionHintDelayFromLastSeen = source.ReadSingle();
            break;
          case 402:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.progressionHintCountDailyMax = source.ReadInt32();
            break;
          case 2000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.expansionGroundTileItemId = source.ReadInt32();
            break;
          case 2002:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.achievementExpansionCountOffset = source.ReadInt32();
            break;
          case 3001:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              // Repeated message stored as an array. Arrays cannot grow, so new elements go into a
              // temporary list and a new array is built afterwards.
              global::Belsavel.Game.AppNotificationScheduleMessage[] array = value.notificationsSchedules;
              var list = new System.Collections.Generic.List<global::Belsavel.Game.AppNotificationScheduleMessage>();
              var repeatedField = field;
              do
              {
                token = ProtoReader.StartSubItem(source);
                // Each element starts from default, which is null, so the element overload builds
                // a new object per entry. Existing array elements are never merged into; they are
                // only carried over.
                var item = Read(default(global::Belsavel.Game.AppNotificationScheduleMessage), source);
                ProtoReader.EndSubItem(token, source);
                list.Add(item);
              }
              while(source.TryReadFieldHeader(repeatedField));
              // The new array holds the old elements followed by the new ones. For example, two
              // schedules already present and three read now give a five-element array, old at
              // indices 0 and 1 and new at 2 to 4. A null array counts as length 0, so the first
              // copy is skipped.
              int len = array == null ? 0 : array.Length;
              var finalValue = new global::Belsavel.Game.AppNotificationScheduleMessage[len + list.Count];
              if(len != 0)
              {
                array.CopyTo(finalValue, 0);
              }
              list.CopyTo(finalValue, len);
              // Unlike the list fields, the member is always replaced with the new copy. Anyone
              // still holding the previous array keeps the old, shorter one.
              value.notificationsSchedules = finalValue;
            }
            break;
          case 3002:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.notificationReminderLapsed = source.ReadInt32();
            break;
          case 3003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.preAuthNotificationSurfaceElapsed = source.ReadInt64();
            break;
          case 3004:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              // Combines the packed-or-unpacked integer decoding of field 317 with the
              // copy-and-extend array handling of field 3001. Example: an existing array of 10 and
              // 20, plus a packed block of 30 and 40, yields 10, 20, 30, 40.
              int[] array = value.preAuthNotificationLevelSchedule;
              var list = new System.Collections.Generic.List<int>();
              if(source.WireType != WireType.String)
              {
                var repeatedField = field;
                do
                {
                  list.Add(source.ReadInt32());
                }
                while(source.TryReadFieldHeader(repeatedField));
              }
              else
              {
                token = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source))
                {
                  list.Add(source.ReadInt32());
                }
                ProtoReader.EndSubItem(token, source);
              }
              int len = array == null ? 0 : array.Length;
              var finalValue = new int[len + list.Count];
              if(len != 0)
              {
                array.CopyTo(finalValue, 0);
              }
              list.CopyTo(finalValue, len);
              value.preAuthNotificationLevelSchedule = finalValue;
            }
            break;
          case 3005:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.preAuthNotificationSurfaceElapsedLong = source.ReadInt64();
            break;
          case 3006:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.preAuthNotificationShortAttempts = source.ReadInt32();
            break;
          case 3007:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.AppReminderNotificationScheduleMessage[] array = value.appReminderNotificationSchedule;
              var list = new System.Collections.Generic.List<global::Belsavel.Game.AppReminderNotificationScheduleMessage>();
              var repeatedField = field;
              do
              {
                token = ProtoReader.StartSubItem(source);
                // Same collect-then-concatenate pattern as field 3001. Each entry is read into a
                // fresh AppReminderNotificationScheduleMessage.
                var item = Read(default(global::Belsavel.Game.AppReminderNotificationScheduleMessage), source);
                ProtoReader.EndSubItem(token, source);
                list.Add(item);
              }
              while(source.TryReadFieldHeader(repeatedField));
              int len = array == null ? 0 : array.Length;
              var finalValue = new global::Belsavel.Game.AppReminderNotificationScheduleMessage[len + list.Count];
              if(len != 0)
              {
                array.CopyTo(finalValue, 0);
              }
              list.CopyTo(finalValue, len);
              value.appReminderNotificationSchedule = finalValue;
            }
            break;
          case 4000:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.PersonalizedItemNameDictionaryMessage variable;
              var oldValue = value.personalizedItemNameDictionary;
              token = ProtoReader.StartSubItem(source);
              // personalizedItemNameDictionary is merged through its own overload between the
              // sub-item calls. A null result keeps the previous object.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.personalizedItemNameDictionary = finalValue;
              }
            }
            break;
          case 4011:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Stored as a float via ReadSingle. The neighbouring fields 4012 and 4013 are ints.
            value.maxStorageCapacityBeforeDiscard = source.ReadSingle();
            break;
          case 4012:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.homeFavorButtonMinLevel = source.ReadInt32();
            break;
          case 4013:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.universalPermitMinLevel = source.ReadInt32();
            break;
          case 6000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The 6000 block runs from 6000 to 6013 without gaps. Each field is a separate int
            // member, and no tutorial id is checked against its trigger values or against the
            // other ids.
            value.ftueTutorialId = source.ReadInt32();
            break;
          case 6001:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.permitTutorialId = source.ReadInt32();
            break;
          case 6002:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.expansionTutorialTriggerExpansionId = source.ReadInt32();
            break;
          case 6003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.expansionTutorialId = source.ReadInt32();
            break;
          case 6004:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.permitTutorialTriggerItemId = source.ReadInt32();
            break;
          case 6005:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.spendPermitTutorialId = source.ReadInt32();
            break;
          case 6006:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.spendPermitTutorialItemId = source.ReadInt32();
            break;
          case 6007:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.spendPermitTutorialTriggerCityHallLevel = source.ReadInt32();
            break;
          case 6008:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.industryTutorialId = source.ReadInt32();
            break;
          case 6009:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.industryTutorialBusinessSubcategory = source.ReadInt32();
            break;
          case 6010:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.socialTradingTutorialId = source.ReadInt32();
            break;
          case 6011:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.socialTradingTutorialTriggerCityHallLevel = source.ReadInt32();
            break;
          case 6012:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderTutorialId = source.ReadInt32();
            break;
          case 6013:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.bridgeExpansionTutorialId = source.ReadInt32();
            break;
          case 7000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // In the 7000 block, 7002 and 7005 to 7009 have no case and are skipped. 7001 and 7003
            // use ReadInt64; the rest are ints or, for 7004, a nested message.
            value.orderBoardSpeedupFavorCost = source.ReadInt32();
            break;
          case 7001:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.orderDiscardRefreshTime = source.ReadInt64();
            break;
          case 7003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.orderBoardMinBufferedOrdersThreshold = source.ReadInt64();
            break;
          case 7004:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToIntDictionaryMessage variable;
              var oldValue = value.orderSubmitRefreshTimePerCityHallLevelSchedule;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.orderSubmitRefreshTimePerCityHallLevelSchedule = finalValue;
              }
            }
            break;
          case 7010:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.orderBoardCraftStackValue = source.ReadInt32();
            break;
          case 7011:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.orderBoardRefreshMinLevel = source.ReadInt32();
            break;
          case 8000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The 8000 and 8500 blocks each hold a single int member.
            value.trainStationSlotItemId = source.ReadInt32();
            break;
          case 8500:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.roadItemId = source.ReadInt32();
            break;
          case 9000:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.OrderDifficultyStarsScheduleMessage variable;
              var oldValue = value.orderDifficultyStarsSchedule;
              token = ProtoReader.StartSubItem(source);
              // The first of three nested schedule messages in the 9000 block. Each is merged into
              // its existing member object when one is present.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.orderDifficultyStarsSchedule = finalValue;
              }
            }
            break;
          case 9001:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.AppFirstTimeUserOrdersMessage variable;
              var oldValue = value.firstTimeUserOrders;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.firstTimeUserOrders = finalValue;
              }
            }
            break;
          case 9002:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.OrderDifficultySpreadScheduleMessage variable;
              var oldValue = value.orderDifficultySpreadSchedule;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.orderDifficultySpreadSchedule = finalValue;
              }
            }
            break;
          case 9003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // orderDifficultySpreadOverride is a plain int stored separately from
            // orderDifficultySpreadSchedule (field 9002). Reading either leaves the other
            // untouched.
            value.orderDifficultySpreadOverride = source.ReadInt32();
            break;
          case 9004:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.goodsTrainAnimateOutDelaySeconds = source.ReadInt32();
            break;
          case 9005:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.revenueCollectionSuppressTillCityHallLevel = source.ReadInt32();
            break;
          case 9006:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.targetRevenueCoinsPerDoober = source.ReadInt32();
            break;
          case 9007:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.numRevenueDoobersDisplayCap = source.ReadInt32();
            break;
          case 9008:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToIntDictionaryMessage variable;
              var oldValue = value.houseBuildMaturityPerCityHallLevelSchedule;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.houseBuildMaturityPerCityHallLevelSchedule = finalValue;
              }
            }
            break;
          case 9009:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.numRevenueDooberPerBusiness = source.ReadInt32();
            break;
          case 9010:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.numRevenuePositionCap = source.ReadInt32();
            break;
          case 10000:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.ContainerPartsScheduleMessage variable;
              var oldValue = value.slotUnlockScheduleForContainers;
              token = ProtoReader.StartSubItem(source);
              // Fields 10000 to 10003 all hold ContainerPartsScheduleMessage and are decoded by
              // the same overload. Each merges into its own member, so the four schedules stay
              // distinct even though they share a type.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.slotUnlockScheduleForContainers = finalValue;
              }
            }
            break;
          case 10001:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.ContainerPartsScheduleMessage variable;
              var oldValue = value.slotUnlockScheduleForPremiumContainers;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.slotUnlockScheduleForPremiumContainers = finalValue;
              }
            }
            break;
          case 10002:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.ContainerPartsScheduleMessage variable;
              var oldValue = value.slotUnlockScheduleForBusinessContainers;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.slotUnlockScheduleForBusinessContainers = finalValue;
              }
            }
            break;
          case 10003:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.ContainerPartsScheduleMessage variable;
              var oldValue = value.slotUnlockScheduleForPremiumBusinessContainers;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.slotUnlockScheduleForPremiumBusinessContainers = finalValue;
              }
            }
            break;
          case 11003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The 11000 range is sparse: 11003, then 11100 onward, with 11101, 11102 and 11109
            // missing, so those numbers are skipped by default.
            value.timedOrderSetItemId = source.ReadInt32();
            break;
          case 11100:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetTimeout = source.ReadInt64();
            break;
          case 11103:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetCooldown = source.ReadInt64();
            break;
          case 11104:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetCooldownFavorCost = source.ReadInt32();
            break;
          case 11105:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetRefreshCost = source.ReadInt32();
            break;
          case 11106:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetRefreshCooldown = source.ReadInt32();
            break;
          case 11107:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetExpireNotificationWarningTime = source.ReadInt64();
            break;
          case 11108:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetRewardCurrencyId = source.ReadInt32();
            break;
          case 11110:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // The X and Z members are read as floats independently. There is no Y member among
            // these fields.
            value.timedOrderSetCitizenSpawnPointX = source.ReadSingle();
            break;
          case 11111:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetCitizenSpawnPointZ = source.ReadSingle();
            break;
          case 11112:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetCitizenSpawnRadius = source.ReadSingle();
            break;
          case 11113:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetCitizenAutoCTADismissTime = source.ReadInt32();
            break;
          case 11114:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            value.timedOrderSetActiveOrderToasterTime = source.ReadInt64();
            break;
          case 11115:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              IntToIntDictionaryMessage variable;
              var oldValue = value.timedOrderSetBalloonSchedule;
              token = ProtoReader.StartSubItem(source);
              // timedOrderSetBalloonSchedule is decoded through the IntToIntDictionaryMessage
              // overload. Field 11116 just below uses a different dictionary message type.
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.timedOrderSetBalloonSchedule = finalValue;
              }
            }
            break;
          case 11116:
            {
              if(value == null)
              {
                var newValue = new Belsavel.Game.AppConstantsMessage();
                ProtoReader.NoteObject(newValue, source);
                value = newValue;
              }
              global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage variable;
              var oldValue = value.timedOrderSetBalloonDistributionsDictionary;
              token = ProtoReader.StartSubItem(source);
              variable = Read(oldValue, source);
              ProtoReader.EndSubItem(token, source);
              var finalValue = variable;
              if(finalValue != null)
              {
                value.timedOrderSetBalloonDistributionsDictionary = finalValue;
              }
            }
            break;
          case 12000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            {
              // ReadString decodes the length-delimited text. Mirroring the nested-message cases,
              // only a non-null result replaces orderBoardFeatureKey, and a repeated field 12000
              // keeps the last value.
              var finalValue = source.ReadString();
              if(finalValue != null)
              {
                value.orderBoardFeatureKey = finalValue;
              }
            }
            break;
          case 12001:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            {
              var finalValue = source.ReadString();
              if(finalValue != null)
              {
                value.timedOrderSetFeatureKey = finalValue;
              }
            }
            break;
          case 12002:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            {
              // Same string handling as field 12000, for craftingFeatureKey. The four feature-key
              // fields are independent members.
              var finalValue = source.ReadString();
              if(finalValue != null)
              {
                value.craftingFeatureKey = finalValue;
              }
            }
            break;
          case 12003:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            {
              var finalValue = source.ReadString();
              if(finalValue != null)
              {
                value.shopFeatureKey = finalValue;
              }
            }
            break;
          case 13000:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Last known field number. Anything higher, like any other unmatched number, goes to
            // default.
            value.deselectOnApplicationPause = source.ReadBoolean();
            break;
          default:
            if(value == null)
            {
              var newValue = new Belsavel.Game.AppConstantsMessage();
              ProtoReader.NoteObject(newValue, source);
              value = newValue;
            }
            // Unknown fields are skipped using their wire type, so streams may carry fields this
            // reader has no case for. The target is still created first, so a message with only
            // unknown fields yields a new default instance rather than null.
            source.SkipField();
            break;
        }
      }
      // Reached with value still null only when the caller passed null and the stream held no
      // fields at all. This guarantees a non-null, default-valued result, registered with
      // NoteObject like the other new instances.
      if(value == null)
      {
        var newValue = new Belsavel.Game.AppConstantsMessage();
        ProtoReader.NoteObject(newValue, source);
        value = newValue;
      }
      // Returns the same reference the caller passed when it was non-null, so a caller merging
      // into an existing object sees every change on that object. A null argument comes back as a
      // new instance.
      return value;
    }
  }
}
