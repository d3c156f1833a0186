/*
 * Reads and writes protocol-buffer data for one container message and seven enums through
 * protobuf-net's ProtoReader and ProtoWriter, as part of a partial TypeModel. The container reader
 * walks field headers until the reader reports the end, gathers every field 1 entry as a nested
 * ItemQuantityMessage into itemsList, and skips any other field. Each enum has a Write that emits
 * field 1 as a varint from a fixed member-to-integer table, a Read that maps the integer back, and
 * a boxed wrapper. Values outside a table throw on either side, so a new enum member needs a case
 * in both switches.
 */
using proto = global::ProtoBuf;
using pb = global::ProtoBuf;
using pbc = global::ProtoBuf.Meta;
using sc = global::System.ComponentModel;
using st = global::System;
using scg = global::System.Collections.Generic;

#pragma warning disable 414, 1591, 612
namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor : pbc::TypeModel {

    /// <summary>
    /// Builds or fills a ContainerPartsListMessage from the reader's current message. A null value
    /// means a new instance is made on demand. A non-null value is filled in place, so items read
    /// here are appended to whatever itemsList already holds rather than replacing it. Nested items
    /// go through the ItemQuantityMessage overload of Read in this class.
    /// </summary>
    private static global::Belsavel.Game.ContainerPartsListMessage Read(global::Belsavel.Game.ContainerPartsListMessage value, global::ProtoBuf.ProtoReader source) {
      int num;
      // ReadFieldHeader returns 0 once the current message or sub-item has no more fields, which
      // ends the loop. Each positive result is the field number of the next entry.
      while ((num = source.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1:
            {
              // The instance is made only when the first field arrives. It is passed to NoteObject
              // straight away, so the reader has it on record before any nested item is read.
              if (value == null) {
                value = new global::Belsavel.Game.ContainerPartsListMessage();
                pb::ProtoReader.NoteObject(value, source);
              }
              // Keep the list the message already had, so the later reference check can tell
              // whether a replacement list had to be made.
              global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> __pb__oldvalue = value.itemsList;
              // When the message already has a list, items are added straight into it and the
              // AddRange below is skipped.
              global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> __pb__val = __pb__oldvalue ?? new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
              // Remember the field number, so the loop below only keeps going while the next
              // header repeats the same field.
              int __pb__fieldnumber = source.FieldNumber;
              // Reads a run of adjacent field 1 entries in one pass. Example: with items A and B
              // on field 1, then field 2, then item C on field 1, this pass takes A and B. The
              // default branch then skips field 2, and a second visit to case 1 appends C to the
              // same list, giving A, B, C.
              do {
                // StartSubItem opens the length-delimited nested message so the inner Read stops
                // at its end. The token must be handed back to EndSubItem for the same sub-item.
                pb::SubItemToken __pb__token = pb::ProtoReader.StartSubItem(source);
                // Passing null makes the inner Read create a fresh ItemQuantityMessage for every
                // entry, so no two list slots share an instance.
                var __pb__x = GarnoLor.Read((global::Belsavel.Items.ItemQuantityMessage)null, source);
                // Closes the nested message and returns the reader to the container's own fields,
                // so the next TryReadFieldHeader looks at the container level.
                pb::ProtoReader.EndSubItem(__pb__token, source);
                // Items go in wire order, and duplicates are kept as separate entries.
                __pb__val.Add(__pb__x);
              } while (source.TryReadFieldHeader(__pb__fieldnumber));
              // itemsList has no setter, so a newly created list is copied into the existing one,
              // which keeps its identity for anyone holding a reference to it.
              if (!object.ReferenceEquals(__pb__oldvalue, __pb__val)) value.itemsList.AddRange(__pb__val);
              break;
            }
          // Any field number other than 1 is skipped, whatever its wire type, so data carrying
          // unknown fields still reads.
          default:
            // Creating the message here as well means a payload made only of unknown fields still
            // yields an instance.
            if (value == null) {
              value = new global::Belsavel.Game.ContainerPartsListMessage();
              pb::ProtoReader.NoteObject(value, source);
            }
            // SkipField consumes the value of the header just read, according to its wire type,
            // which keeps the reader aligned for the next ReadFieldHeader.
            source.SkipField();
            break;
        }
      }
      // Covers an empty message: with no fields the loop never runs and value would still be null
      // here. With this step the result is never null.
      if (value == null) {
        value = new global::Belsavel.Game.ContainerPartsListMessage();
        pb::ProtoReader.NoteObject(value, source);
      }
      return value;
    }

    /// <summary>
    /// Writes an enum as field 1 with varint wire type, mapping the member to its integer through
    /// the switch. Because the switch maps by member, the wire numbers stay fixed even if the
    /// enum's own numeric values change. For VERTICAL the output is the tag byte 0x08 (field 1,
    /// wire type 0) followed by 0x02.
    /// </summary>
    private static void Write(global::Belsavel.CellBoard.WallOrientation value, pb::ProtoWriter dest) {
      // The header goes out before the switch, so it is already in the output by the time a value
      // in the default case throws.
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.CellBoard.WallOrientation.NONE:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.CellBoard.WallOrientation.HORIZONTAL:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.CellBoard.WallOrientation.VERTICAL:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        default:
          // A value that is no named member, such as one cast from an integer, cannot be mapped
          // and throws instead of writing a number.
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Reads only the integer. Unlike Write it consumes no field header, so the caller must already
    /// have read the header for this value.
    /// </summary>
    private static global::Belsavel.CellBoard.WallOrientation Read(global::Belsavel.CellBoard.WallOrientation value, global::ProtoBuf.ProtoReader source) { 
      // result starts at the enum's default, but every path that leaves the switch normally
      // assigns it, since the default case throws.
      global::Belsavel.CellBoard.WallOrientation result = default(global::Belsavel.CellBoard.WallOrientation); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.CellBoard.WallOrientation.NONE;
          break;
        case 1:
          result = global::Belsavel.CellBoard.WallOrientation.HORIZONTAL;
          break;
        case 2:
          result = global::Belsavel.CellBoard.WallOrientation.VERTICAL;
          break;
        default:
          // Integers outside 0 to 2 end here and throw, naming the enum type and the number read,
          // instead of producing an unnamed enum value.
          source.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 503. The value comes in as object: null, as for a root read,
    /// stands for the enum's default, and anything else must be a boxed WallOrientation. The
    /// result is boxed.
    /// </summary>
    private static object ReadBoxedWallOrientation(object value, global::ProtoBuf.ProtoReader source) {
      // The null check is needed because unboxing null would throw a NullReferenceException. The
      // enum returned by Read is boxed again as object.
      return Read(value == null ? default(global::Belsavel.CellBoard.WallOrientation) : (global::Belsavel.CellBoard.WallOrientation)value, source);
    }

    /// <summary>
    /// BuildEnvironment is written as field 1 varint, with its seven members numbered 0 to 6.
    /// PROD_FULL, for example, goes out as 0x08 then 0x06.
    /// </summary>
    private static void Write(global::Belsavel.Core.Initialization.BuildEnvironment value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Core.Initialization.BuildEnvironment.INVALID:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.LOCALHOST:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.DEV_SANDBOX:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.DEV_FULL:
          pb::ProtoWriter.WriteInt32(3, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.STAGING:
          pb::ProtoWriter.WriteInt32(4, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.PROD_PARTIAL:
          pb::ProtoWriter.WriteInt32(5, dest);
          break;
        case global::Belsavel.Core.Initialization.BuildEnvironment.PROD_FULL:
          pb::ProtoWriter.WriteInt32(6, dest);
          break;
        default:
          // Reached by any value that is none of the seven named members.
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Inverse of the Write above. Integers 0 to 6 map back to the same members, and the two tables
    /// must match or a round trip changes the value.
    /// </summary>
    private static global::Belsavel.Core.Initialization.BuildEnvironment Read(global::Belsavel.Core.Initialization.BuildEnvironment value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Core.Initialization.BuildEnvironment result = default(global::Belsavel.Core.Initialization.BuildEnvironment); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.INVALID;
          break;
        case 1:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.LOCALHOST;
          break;
        case 2:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.DEV_SANDBOX;
          break;
        case 3:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.DEV_FULL;
          break;
        case 4:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.STAGING;
          break;
        case 5:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.PROD_PARTIAL;
          break;
        case 6:
          result = global::Belsavel.Core.Initialization.BuildEnvironment.PROD_FULL;
          break;
        default:
          // Any integer below 0 or above 6 throws here.
          source.ThrowEnumException(typeof(global::Belsavel.Core.Initialization.BuildEnvironment), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 504, as ReadBoxedWallOrientation for BuildEnvironment.
    /// </summary>
    private static object ReadBoxedBuildEnvironment(object value, global::ProtoBuf.ProtoReader source) {
      // Same unboxing rule as ReadBoxedWallOrientation; only a boxed BuildEnvironment or null is
      // expected.
      return Read(value == null ? default(global::Belsavel.Core.Initialization.BuildEnvironment) : (global::Belsavel.Core.Initialization.BuildEnvironment)value, source);
    }

    /// <summary>
    /// ErrorType sends GENERAL, AUTH and DATA as 0, 1 and 2 on field 1.
    /// </summary>
    private static void Write(global::Belsavel.Core.API.ErrorMessage.ErrorType value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.GENERAL:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.AUTH:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.DATA:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        default:
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Mirrors the ErrorType Write: 0, 1 and 2 come back as GENERAL, AUTH and DATA, and anything
    /// else throws.
    /// </summary>
    private static global::Belsavel.Core.API.ErrorMessage.ErrorType Read(global::Belsavel.Core.API.ErrorMessage.ErrorType value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Core.API.ErrorMessage.ErrorType result = default(global::Belsavel.Core.API.ErrorMessage.ErrorType); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Core.API.ErrorMessage.ErrorType.GENERAL;
          break;
        case 1:
          result = global::Belsavel.Core.API.ErrorMessage.ErrorType.AUTH;
          break;
        case 2:
          result = global::Belsavel.Core.API.ErrorMessage.ErrorType.DATA;
          break;
        default:
          source.ThrowEnumException(typeof(global::Belsavel.Core.API.ErrorMessage.ErrorType), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 505, as ReadBoxedWallOrientation for ErrorType.
    /// </summary>
    private static object ReadBoxedErrorType(object value, global::ProtoBuf.ProtoReader source) {
      // Boxes the ErrorType result, so each call allocates a new object.
      return Read(value == null ? default(global::Belsavel.Core.API.ErrorMessage.ErrorType) : (global::Belsavel.Core.API.ErrorMessage.ErrorType)value, source);
    }

    /// <summary>
    /// The ItemRewardType table has a gap: members run from 0 to 9, then PARTIAL_INCOME starts at
    /// 12, so no member writes 10 or 11. A new member needs an unused wire number in both this
    /// method and the Read below.
    /// </summary>
    private static void Write(global::Belsavel.Items.RewardItemMessage.ItemRewardType value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.NONE:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.CHIP:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.COINS:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.CASH:
          pb::ProtoWriter.WriteInt32(3, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.PROMOGIFT:
          pb::ProtoWriter.WriteInt32(4, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.LEVEL:
          pb::ProtoWriter.WriteInt32(5, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM:
          pb::ProtoWriter.WriteInt32(6, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.SICK_TARGET:
          pb::ProtoWriter.WriteInt32(7, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.WORK:
          pb::ProtoWriter.WriteInt32(8, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.FAMILY_MEMBER:
          pb::ProtoWriter.WriteInt32(9, dest);
          break;
        // The wire number jumps here from 9 to 12, so 10 and 11 are never produced by this method.
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.PARTIAL_INCOME:
          pb::ProtoWriter.WriteInt32(12, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESIDENCE_TIER:
          pb::ProtoWriter.WriteInt32(13, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.RENAME_FAMILY:
          pb::ProtoWriter.WriteInt32(14, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.APPLY_FLASH_SALE:
          pb::ProtoWriter.WriteInt32(15, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_STORE:
          pb::ProtoWriter.WriteInt32(16, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.STICKER:
          pb::ProtoWriter.WriteInt32(17, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.SKIP_PUZZLE:
          pb::ProtoWriter.WriteInt32(18, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_PUZZLE_TIMER:
          pb::ProtoWriter.WriteInt32(19, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.REWARD_SCREEN:
          pb::ProtoWriter.WriteInt32(20, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.HAPPINESS:
          pb::ProtoWriter.WriteInt32(21, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_LUCK_REEL:
          pb::ProtoWriter.WriteInt32(22, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_CHEST:
          pb::ProtoWriter.WriteInt32(23, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_REWARD_WHEEL:
          pb::ProtoWriter.WriteInt32(24, dest);
          break;
        case global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_SICK_AILMENT:
          pb::ProtoWriter.WriteInt32(25, dest);
          break;
        default:
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Reads ItemRewardType with the same table. Wire values 10 and 11 match no case and throw, as
    /// does anything above 25. Example: 12 yields PARTIAL_INCOME, while 10 throws.
    /// </summary>
    private static global::Belsavel.Items.RewardItemMessage.ItemRewardType Read(global::Belsavel.Items.RewardItemMessage.ItemRewardType value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Items.RewardItemMessage.ItemRewardType result = default(global::Belsavel.Items.RewardItemMessage.ItemRewardType); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.NONE;
          break;
        case 1:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.CHIP;
          break;
        case 2:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.COINS;
          break;
        case 3:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.CASH;
          break;
        case 4:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.PROMOGIFT;
          break;
        case 5:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.LEVEL;
          break;
        case 6:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.ITEM;
          break;
        case 7:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.SICK_TARGET;
          break;
        case 8:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.WORK;
          break;
        case 9:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.FAMILY_MEMBER;
          break;
        // First case after the gap at 10 and 11.
        case 12:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.PARTIAL_INCOME;
          break;
        case 13:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESIDENCE_TIER;
          break;
        case 14:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.RENAME_FAMILY;
          break;
        case 15:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.APPLY_FLASH_SALE;
          break;
        case 16:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_STORE;
          break;
        case 17:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.STICKER;
          break;
        case 18:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.SKIP_PUZZLE;
          break;
        case 19:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_PUZZLE_TIMER;
          break;
        case 20:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.REWARD_SCREEN;
          break;
        case 21:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.HAPPINESS;
          break;
        case 22:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_LUCK_REEL;
          break;
        case 23:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_CHEST;
          break;
        case 24:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.OPEN_REWARD_WHEEL;
          break;
        case 25:
          result = global::Belsavel.Items.RewardItemMessage.ItemRewardType.RESET_SICK_AILMENT;
          break;
        default:
          // Reached for 10, 11, negatives and anything above 25.
          source.ThrowEnumException(typeof(global::Belsavel.Items.RewardItemMessage.ItemRewardType), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 506, as ReadBoxedWallOrientation for ItemRewardType.
    /// </summary>
    private static object ReadBoxedItemRewardType(object value, global::ProtoBuf.ProtoReader source) {
      // Same null handling as the other boxed readers; the ItemRewardType result is boxed on
      // return.
      return Read(value == null ? default(global::Belsavel.Items.RewardItemMessage.ItemRewardType) : (global::Belsavel.Items.RewardItemMessage.ItemRewardType)value, source);
    }

    /// <summary>
    /// AssetQuality maps INVALID, LOW, MED and HIGH to 0 through 3, so HIGH is written as 0x08 then
    /// 0x03.
    /// </summary>
    private static void Write(global::Belsavel.Core.AssetQuality value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Core.AssetQuality.INVALID:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.AssetQuality.LOW:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.AssetQuality.MED:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        case global::Belsavel.Core.AssetQuality.HIGH:
          pb::ProtoWriter.WriteInt32(3, dest);
          break;
        default:
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Inverse of the AssetQuality Write; integers outside 0 to 3 throw.
    /// </summary>
    private static global::Belsavel.Core.AssetQuality Read(global::Belsavel.Core.AssetQuality value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Core.AssetQuality result = default(global::Belsavel.Core.AssetQuality); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Core.AssetQuality.INVALID;
          break;
        case 1:
          result = global::Belsavel.Core.AssetQuality.LOW;
          break;
        case 2:
          result = global::Belsavel.Core.AssetQuality.MED;
          break;
        case 3:
          result = global::Belsavel.Core.AssetQuality.HIGH;
          break;
        default:
          source.ThrowEnumException(typeof(global::Belsavel.Core.AssetQuality), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 507, as ReadBoxedWallOrientation for AssetQuality.
    /// </summary>
    private static object ReadBoxedAssetQuality(object value, global::ProtoBuf.ProtoReader source) {
      // Null is read as default(AssetQuality), and the mapped result is boxed.
      return Read(value == null ? default(global::Belsavel.Core.AssetQuality) : (global::Belsavel.Core.AssetQuality)value, source);
    }

    /// <summary>
    /// Direction maps NONE, WEST, NORTH and SOUTH to 0 through 3. Only these four members have a
    /// wire number, so any other Direction value throws in the default case.
    /// </summary>
    private static void Write(global::Belsavel.Core.Direction value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Core.Direction.NONE:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.Direction.WEST:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.Direction.NORTH:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        case global::Belsavel.Core.Direction.SOUTH:
          pb::ProtoWriter.WriteInt32(3, dest);
          break;
        default:
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Reads the four Direction numbers 0 to 3, and any other integer throws.
    /// </summary>
    private static global::Belsavel.Core.Direction Read(global::Belsavel.Core.Direction value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Core.Direction result = default(global::Belsavel.Core.Direction); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Core.Direction.NONE;
          break;
        case 1:
          result = global::Belsavel.Core.Direction.WEST;
          break;
        case 2:
          result = global::Belsavel.Core.Direction.NORTH;
          break;
        case 3:
          result = global::Belsavel.Core.Direction.SOUTH;
          break;
        default:
          source.ThrowEnumException(typeof(global::Belsavel.Core.Direction), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 508, as ReadBoxedWallOrientation for Direction.
    /// </summary>
    private static object ReadBoxedDirection(object value, global::ProtoBuf.ProtoReader source) {
      // Same unboxing rule as the other boxed readers, here for Direction.
      return Read(value == null ? default(global::Belsavel.Core.Direction) : (global::Belsavel.Core.Direction)value, source);
    }

    /// <summary>
    /// Anchor maps nine members to 0 through 8: NONE at 0, the four sides at 1 to 4 and the corners
    /// at 5 to 8. Example: LEFTBOTTOM is written as 0x08 then 0x07.
    /// </summary>
    private static void Write(global::Belsavel.Core.Anchor value, pb::ProtoWriter dest) {
      pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
      switch (value) {
        case global::Belsavel.Core.Anchor.NONE:
          pb::ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.Anchor.LEFT:
          pb::ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.Anchor.RIGHT:
          pb::ProtoWriter.WriteInt32(2, dest);
          break;
        case global::Belsavel.Core.Anchor.TOP:
          pb::ProtoWriter.WriteInt32(3, dest);
          break;
        case global::Belsavel.Core.Anchor.BOTTOM:
          pb::ProtoWriter.WriteInt32(4, dest);
          break;
        case global::Belsavel.Core.Anchor.LEFTTOP:
          pb::ProtoWriter.WriteInt32(5, dest);
          break;
        case global::Belsavel.Core.Anchor.RIGHTTOP:
          pb::ProtoWriter.WriteInt32(6, dest);
          break;
        case global::Belsavel.Core.Anchor.LEFTBOTTOM:
          pb::ProtoWriter.WriteInt32(7, dest);
          break;
        case global::Belsavel.Core.Anchor.RIGHTBOTTOM:
          pb::ProtoWriter.WriteInt32(8, dest);
          break;
        default:
          pb::ProtoWriter.ThrowEnumException(dest, value);
          break;
      }
    }

    /// <summary>
    /// Inverse of the Anchor Write; integers outside 0 to 8 throw.
    /// </summary>
    private static global::Belsavel.Core.Anchor Read(global::Belsavel.Core.Anchor value, global::ProtoBuf.ProtoReader source) { 
      global::Belsavel.Core.Anchor result = default(global::Belsavel.Core.Anchor); int wireValue = source.ReadInt32(); switch (wireValue) {
        case 0:
          result = global::Belsavel.Core.Anchor.NONE;
          break;
        case 1:
          result = global::Belsavel.Core.Anchor.LEFT;
          break;
        case 2:
          result = global::Belsavel.Core.Anchor.RIGHT;
          break;
        case 3:
          result = global::Belsavel.Core.Anchor.TOP;
          break;
        case 4:
          result = global::Belsavel.Core.Anchor.BOTTOM;
          break;
        case 5:
          result = global::Belsavel.Core.Anchor.LEFTTOP;
          break;
        case 6:
          result = global::Belsavel.Core.Anchor.RIGHTTOP;
          break;
        case 7:
          result = global::Belsavel.Core.Anchor.LEFTBOTTOM;
          break;
        case 8:
          result = global::Belsavel.Core.Anchor.RIGHTBOTTOM;
          break;
        default:
          source.ThrowEnumException(typeof(global::Belsavel.Core.Anchor), wireValue);
          break;
      }
      return result;
    }

    /// <summary>
    /// Deserialize's entry for key 509, as ReadBoxedWallOrientation for Anchor.
    /// </summary>
    private static object ReadBoxedAnchor(object value, global::ProtoBuf.ProtoReader source) {
      // Null becomes default(Anchor) before the read, and the Anchor result is boxed on return.
      return Read(value == null ? default(global::Belsavel.Core.Anchor) : (global::Belsavel.Core.Anchor)value, source);
    }

    /// <summary>
    /// Gives the integer key the model holds for a type, taken from knownTypes. Lookup is by exact
    /// Type, so a subclass or any other type that is not in the dictionary is not found.
    /// </summary>
    protected override int GetKeyImpl(global::System.Type type) {
      int key;
      if(knownTypes.TryGetValue(type, out key)) {
        return key;
      }
      // -1 reports that this model holds no key for the type, rather than throwing.
      return -1;
    }
  }
}
#pragma warning restore 414, 1591, 612
