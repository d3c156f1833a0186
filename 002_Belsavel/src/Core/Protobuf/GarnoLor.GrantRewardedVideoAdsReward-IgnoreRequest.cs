/*
 * Converts several message types to and from protobuf wire format for a protobuf-net TypeModel.
 * Each Write emits its fields in ascending field-number order. Each Read consumes field headers
 * until the reader reports no more and maps each field number back onto a member. Nested messages
 * sit between a StartSubItem token and its EndSubItem, and the methods hand them to the overload
 * for the nested type, so the call chain walks down the object graph. Every Read creates its
 * target only when a field arrives, registers it with NoteObject, and returns a new empty instance
 * when the input has no fields. Every Write throws for a subclass instance, and every Read skips
 * field numbers it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : TypeModel
  {
    /// <summary>
    /// Merges wire fields into obj, or into a new instance when obj is null. Field 1 is the nested
    /// ChangeEventMessage, fields 2 and 6 are strings, and fields 3 to 5 and 7 to 11 are Int32
    /// members. If a scalar field appears twice, the later value overwrites the earlier one, so the
    /// last occurrence wins.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage Read(Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the stream, or at the end of the enclosing
      // sub-item when this message is nested. That is the only way the loop stops.
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          // The instance is created only when a field actually arrives, so an obj passed in by the
          // caller is filled in place. NoteObject registers the new instance with the reader
          // before any of its fields or children are read.
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // StartSubItem reads the length prefix and limits the reader to the nested message's
          // bytes, so the nested Read's loop stops at that boundary. EndSubItem restores the outer
          // scope. The two calls must stay paired around the nested Read, or the reader's position
          // and limit no longer match the outer message.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The current nested value is passed in, so a repeated field 1 merges into the existing
          // nested message instead of replacing it.
          Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(obj.ChangeEventMessage, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage value = parsed;
          if (((object) value) != null)
            obj.ChangeEventMessage = value;
        }
        else if (fieldNumber == 2)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          string val = reader.ReadString();
          // A null string leaves rewardType unchanged.
          if (val != null)
            obj.rewardType = val;
        }
        else if (fieldNumber == 3)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // ReadInt32 decodes a varint. A ten-byte sign-extended varint comes back as the matching
          // negative value.
          obj.rewardId = reader.ReadInt32();
        }
        else if (fieldNumber == 4)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.quantity = reader.ReadInt32();
        }
        else if (fieldNumber == 5)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.bucketId = reader.ReadInt32();
        }
        else if (fieldNumber == 6)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          string val = reader.ReadString();
          if (val != null)
            obj.rewardCode = val;
        }
        else if (fieldNumber == 7)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.placementId = reader.ReadInt32();
        }
        else if (fieldNumber == 8)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.sequenceId = reader.ReadInt32();
        }
        else if (fieldNumber == 9)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.startTimestamp = reader.ReadInt32();
        }
        else if (fieldNumber == 10)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.sequenceIndex = reader.ReadInt32();
        }
        else if (fieldNumber == 11)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.rewardTime = reader.ReadInt32();
        }
        else
        {
          // An unknown field number is skipped according to its wire type, so input carrying extra
          // fields still parses. obj is created here as well, so a message made only of unknown
          // fields still yields a registered instance.
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      // Reached when the message had no fields at all, for example a zero-length sub-item. The
      // method therefore never returns null.
      if (((object) obj) == null)
      {
        Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
    /// <summary>
    /// Field 1 is written only when the nested ChangeEventMessage is non-null, and field 2 only
    /// when scheduleKey is non-null. Fields 3 to 5 are always written, so a zero still costs a tag
    /// byte and a value byte. The numbers match those the Read overload below expects.
    /// </summary>
    private static void Write(Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      // Only the exact type is accepted. A derived instance throws here instead of being written
      // with just this type's fields.
      if (((object) obj.GetType()) != typeof (Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage), obj.GetType());
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
      if (((object) changeEventMessage) != null)
      {
        // A length-delimited header for field 1 encodes as the tag byte 10, that is (1 << 3) | 2.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // StartSubItem makes room for the length prefix, and EndSubItem fills it in once the
        // nested Write has finished. Any write between them counts toward the nested message's
        // length.
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
        Write(changeEventMessage, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
      string scheduleKey = obj.scheduleKey;
      if (((object) scheduleKey) != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(scheduleKey, writer);
      }
      int thresholdId = obj.thresholdId;
      // A Variant header for field 3 is the tag byte 24, that is (3 << 3) | 0. A value of 300 then
      // encodes as the two bytes 0xAC 0x02. A negative Int32 takes ten bytes because it is
      // sign-extended to 64 bits.
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(thresholdId, writer);
      int itemId = obj.itemId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
      int quantity = obj.quantity;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
    }
    /// <summary>
    /// Uses the same merge pattern as the Read above. Field 1 is the nested ChangeEventMessage,
    /// field 2 is scheduleKey, and fields 3 to 5 are thresholdId, itemId and quantity. Unknown
    /// fields are skipped.
    /// </summary>
    private static Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage Read(Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // The nested message is bracketed by tokens and merged into the existing
          // ChangeEventMessage. The result is assigned back only when it is non-null.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(obj.ChangeEventMessage, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage value = parsed;
          if (((object) value) != null)
            obj.ChangeEventMessage = value;
        }
        else if (fieldNumber == 2)
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          string val = reader.ReadString();
          if (val != null)
            obj.scheduleKey = val;
        }
        else if (fieldNumber == 3)
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // If field 3 repeats, the last value read replaces the earlier ones.
          obj.thresholdId = reader.ReadInt32();
        }
        else if (fieldNumber == 4)
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.itemId = reader.ReadInt32();
        }
        else if (fieldNumber == 5)
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.quantity = reader.ReadInt32();
        }
        else
        {
          if (((object) obj) == null)
          {
            Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      if (((object) obj) == null)
      {
        Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage newObj = new Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
    /// <summary>
    /// Fields 1 to 5 are always written, even when zero. Each groundTiles element gets its own
    /// field-6 Variant header, an unpacked encoding. For example, tiles [3, 7] produce the bytes 48
    /// 3 48 7. A null or empty list writes nothing for field 6.
    /// </summary>
    private static void Write(Belsavel.CellBoard.GroundBlockMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (((object) obj.GetType()) != typeof (Belsavel.CellBoard.GroundBlockMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.CellBoard.GroundBlockMessage), obj.GetType());
      int expansionId = obj.expansionId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(expansionId, writer);
      int x = obj.x;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(x, writer);
      int z = obj.z;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(z, writer);
      int width = obj.width;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(width, writer);
      int height = obj.height;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(height, writer);
      List<int> groundTiles = obj.groundTiles;
      if (groundTiles != null)
      {
        List<int> list = groundTiles;
        // The List enumerator is disposed in finally even if a write throws. If the list is
        // changed while it is being written, MoveNext throws.
        List<int>.Enumerator en = list.GetEnumerator();
        try
        {
          while (en.MoveNext())
          {
            int current = en.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(current, writer);
          }
        }
        finally
        {
          ((IDisposable) en).Dispose();
        }
      }
    }
    /// <summary>
    /// Merges fields into obj or into a new instance. Fields 1 to 5 are Int32 members and field 6
    /// is the tile list, which is accepted in both packed and unpacked form. Unknown fields are
    /// skipped.
    /// </summary>
    private static Belsavel.CellBoard.GroundBlockMessage Read(Belsavel.CellBoard.GroundBlockMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.expansionId = reader.ReadInt32();
        }
        else if (fieldNumber == 2)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.x = reader.ReadInt32();
        }
        else if (fieldNumber == 3)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.z = reader.ReadInt32();
        }
        else if (fieldNumber == 4)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.width = reader.ReadInt32();
        }
        else if (fieldNumber == 5)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.height = reader.ReadInt32();
        }
        else if (fieldNumber == 6)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // source always starts as a fresh list, so existing groundTiles contents are never
          // appended to. Each run of field 6 builds a new list and replaces groundTiles with it.
          List<int> source = (List<int>) null;
          if (source == null)
            source = new List<int>();
          // A Variant wire type means the unpacked form that Write above produces, with one header
          // per element. The String wire type means packed form: one length-prefixed block of
          // back-to-back varints.
          if (reader.WireType != ProtoBuf.WireType.String)
          {
            // TryReadFieldHeader consumes the next header only when it has the same field number,
            // so consecutive elements are gathered in one pass. For example, headers 6, 6, 6, 2
            // add three elements and leave field 2 for the outer loop.
            int num = reader.FieldNumber;
            do
            {
              source.Add(reader.ReadInt32());
            }
            while (reader.TryReadFieldHeader(num));
          }
          else
          {
            // In packed form, varints are read until HasSubValue reports the end of the block. For
            // example, a three-byte block 03 07 01 yields [3, 7, 1].
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
              source.Add(reader.ReadInt32());
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
          }
          List<int> list = source;
          // source is never null at this point, so groundTiles is always reassigned when field 6
          // is present.
          if (list != null)
            obj.groundTiles = list;
        }
        else
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      if (((object) obj) == null)
      {
        Belsavel.CellBoard.GroundBlockMessage newObj = new Belsavel.CellBoard.GroundBlockMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
    /// <summary>
    /// Each block is written as its own length-delimited field 1 sub-message, using the
    /// GroundBlockMessage Write overload above. A null list writes nothing.
    /// </summary>
    private static void Write(Belsavel.CellBoard.GroundMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (((object) obj.GetType()) != typeof (Belsavel.CellBoard.GroundMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.CellBoard.GroundMessage), obj.GetType());
      List<Belsavel.CellBoard.GroundBlockMessage> groundBlocks = obj.groundBlocks;
      if (groundBlocks != null)
      {
        List<Belsavel.CellBoard.GroundBlockMessage> list = groundBlocks;
        List<Belsavel.CellBoard.GroundBlockMessage>.Enumerator en = list.GetEnumerator();
        try
        {
          while (en.MoveNext())
          {
            Belsavel.CellBoard.GroundBlockMessage current = en.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
            Write(current, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
          }
        }
        finally
        {
          ((IDisposable) en).Dispose();
        }
      }
    }
    /// <summary>
    /// Field 1 is read as a run of repeated sub-messages, and only in unpacked form because
    /// messages cannot be packed. Each run builds a new list that replaces groundBlocks.
    /// </summary>
    private static Belsavel.CellBoard.GroundMessage Read(Belsavel.CellBoard.GroundMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundMessage newObj = new Belsavel.CellBoard.GroundMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          List<Belsavel.CellBoard.GroundBlockMessage> source = (List<Belsavel.CellBoard.GroundBlockMessage>) null;
          if (source == null)
            source = new List<Belsavel.CellBoard.GroundBlockMessage>();
          // The field number is kept so the do-while continues only while the next header is also
          // field 1. A run of blocks interrupted by another field ends the loop there.
          int num = reader.FieldNumber;
          do
          {
            List<Belsavel.CellBoard.GroundBlockMessage> blocks = source;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing null makes the GroundBlockMessage Read create and register a fresh block.
            // Blocks therefore never merge into existing ones.
            Belsavel.CellBoard.GroundBlockMessage block = Read((Belsavel.CellBoard.GroundBlockMessage) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            blocks.Add(block);
          }
          while (reader.TryReadFieldHeader(num));
          List<Belsavel.CellBoard.GroundBlockMessage> list = source;
          if (list != null)
            obj.groundBlocks = list;
        }
        else
        {
          if (((object) obj) == null)
          {
            Belsavel.CellBoard.GroundMessage newObj = new Belsavel.CellBoard.GroundMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      if (((object) obj) == null)
      {
        Belsavel.CellBoard.GroundMessage newObj = new Belsavel.CellBoard.GroundMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
    /// <summary>
    /// Field 1 holds cellChangeEventMessage and is written only when it is non-null. productItemId
    /// is always written as field 2.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (((object) obj.GetType()) != typeof (Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage), obj.GetType());
      Belsavel.Core.ChangeEvents.CellChangeEventMessage changeEventMessage = obj.cellChangeEventMessage;
      if (((object) changeEventMessage) != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
        // The call resolves to the Write overload for CellChangeEventMessage, the static type of
        // the local.
        Write(changeEventMessage, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
      int productItemId = obj.productItemId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(productItemId, writer);
    }
    /// <summary>
    /// Merges fields into obj or into a new instance. Field 1 is the nested cell change event,
    /// field 2 is productItemId, and any other field is skipped.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The existing cellChangeEventMessage is passed in so a repeated field 1 merges into it.
          // The result replaces the member only when it is non-null.
          Belsavel.Core.ChangeEvents.CellChangeEventMessage parsed = Read(obj.cellChangeEventMessage, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage value = parsed;
          if (((object) value) != null)
            obj.cellChangeEventMessage = value;
        }
        else if (fieldNumber == 2)
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          obj.productItemId = reader.ReadInt32();
        }
        else
        {
          if (((object) obj) == null)
          {
            Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      if (((object) obj) == null)
      {
        Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage newObj = new Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
    /// <summary>
    /// Writes the nested ChangeEventMessage as field 1 when present, then each requestIds entry as
    /// field 2, then each profileIds entry as field 3. For a string, the String wire type marks the
    /// string's own length-prefixed bytes, not a packed block.
    /// </summary>
    private static void Write(Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if (((object) obj.GetType()) != typeof (Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage), obj.GetType());
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
      if (((object) changeEventMessage) != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
        Write(changeEventMessage, writer);
        ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
      }
      List<string> requestIds = obj.requestIds;
      if (requestIds != null)
      {
        List<string> list = requestIds;
        List<string>.Enumerator en = list.GetEnumerator();
        try
        {
          while (en.MoveNext())
          {
            string current = en.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(current, writer);
          }
        }
        finally
        {
          ((IDisposable) en).Dispose();
        }
      }
      List<string> profileIds = obj.profileIds;
      // Returning early is enough here because profileIds is the last field written.
      if (profileIds == null)
        return;
      List<string> list1 = profileIds;
      List<string>.Enumerator en1 = list1.GetEnumerator();
      try
      {
        while (en1.MoveNext())
        {
          string current = en1.Current;
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
          ProtoBuf.ProtoWriter.WriteString(current, writer);
        }
      }
      finally
      {
        ((IDisposable) en1).Dispose();
      }
    }
    /// <summary>
    /// Merges fields into obj or into a new instance. Field 1 is the nested ChangeEventMessage, and
    /// fields 2 and 3 are repeated strings that are appended to the lists already on obj. Unknown
    /// fields are skipped.
    /// </summary>
    private static Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage Read(Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        if (fieldNumber == 1)
        {
          if (((object) obj) == null)
          {
            Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage newObj = new Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(obj.ChangeEventMessage, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage value = parsed;
          if (((object) value) != null)
            obj.ChangeEventMessage = value;
        }
        else if (fieldNumber == 2)
        {
          if (((object) obj) == null)
          {
            Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage newObj = new Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // Unlike groundTiles, an existing requestIds list is reused and new entries are appended
          // to it. For example, a list holding "a" followed by incoming "b" and "c" ends as a, b,
          // c in the same list instance.
          List<string> target = obj.requestIds;
          List<string> existing = target;
          if (target == null)
            target = new List<string>();
          int num = reader.FieldNumber;
          do
          {
            // Strings cannot be packed in protobuf, so only the run of unpacked same-number
            // headers is handled.
            target.Add(reader.ReadString());
          }
          while (reader.TryReadFieldHeader(num));
          // When the existing list was filled in place, the reference comparison yields null and
          // no assignment happens. A newly created list is stored on obj.
          List<string> list1 = (object) existing == (object) target ? (List<string>) null : target;
          if (list1 != null)
            obj.requestIds = list1;
        }
        else if (fieldNumber == 3)
        {
          if (((object) obj) == null)
          {
            Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage newObj = new Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          // profileIds follows the same rule as requestIds: append to the existing list, or create
          // and assign one when it is null.
          List<string> target = obj.profileIds;
          List<string> existing = target;
          if (target == null)
            target = new List<string>();
          int num = reader.FieldNumber;
          do
          {
            target.Add(reader.ReadString());
          }
          while (reader.TryReadFieldHeader(num));
          List<string> list2 = (object) existing == (object) target ? (List<string>) null : target;
          if (list2 != null)
            obj.profileIds = list2;
        }
        else
        {
          if (((object) obj) == null)
          {
            Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage newObj = new Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage();
            ProtoBuf.ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
          }
          reader.SkipField();
        }
      }
      // Same as in the other Read methods: a message with no fields still returns a new,
      // registered instance, never null.
      if (((object) obj) == null)
      {
        Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage newObj = new Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(newObj, reader);
        obj = newObj;
      }
      return obj;
    }
  }
}
