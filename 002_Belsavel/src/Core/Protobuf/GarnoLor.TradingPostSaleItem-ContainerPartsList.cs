/*
 * Reads and writes several game messages in the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter, as static overloads on a TypeModel subclass that are picked by
 * parameter type. Each Write rejects anything but the exact declared type, then emits fields in
 * ascending number order. Nested messages go inside length-prefixed sub-items, and the Write
 * recurses into the matching overload for them. Each Read loops over field headers until the
 * reader reports the end of the current message or sub-item, creates its target lazily, merges
 * into any instance passed in, and skips field numbers it does not know. Every nested read or
 * write must be bracketed by StartSubItem and EndSubItem using the token from the start call.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Merges fields from the stream into message, or into a new instance when message is null, and
    /// always returns a non-null message, even for an empty stream.
    /// </summary>
    private static Belsavel.Game.Trade.TradingPostSaleItemMessage Read(Belsavel.Game.Trade.TradingPostSaleItemMessage message, ProtoReader reader)
    {
      int field;
      // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
      // loop; positive values are field numbers.
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        // The instance is created only once a field arrives, and it is registered with NoteObject
        // at once so the reader's object tracking knows it before any nested sub-item is read.
        if (message == null)
        {
          message = new Belsavel.Game.Trade.TradingPostSaleItemMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
          {
            // Field 1 is a length-prefixed nested message; the token bounds the nested Read so it
            // stops at the sub-item's end, and EndSubItem must get that same token back.
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Passing the current saleItem merges repeated occurrences of field 1 into one object
            // instead of replacing it.
            Belsavel.Game.Trade.SaleItemMessage saleItem = Read(message.saleItem, reader);
            ProtoReader.EndSubItem(token, reader);
            if (saleItem != null)
            {
              message.saleItem = saleItem;
            }
            break;
          }
          case 2:
          {
            // A null string is not stored, so the property keeps its prior value, which starts as
            // an empty string in the message class.
            string sellerFbuid = reader.ReadString();
            if (sellerFbuid != null)
            {
              message.sellerFbuid = sellerFbuid;
            }
            break;
          }
          case 3:
          {
            string sellerName = reader.ReadString();
            if (sellerName != null)
            {
              message.sellerName = sellerName;
            }
            break;
          }
          case 4:
          {
            string sellerAvatar = reader.ReadString();
            if (sellerAvatar != null)
            {
              message.sellerAvatar = sellerAvatar;
            }
            break;
          }
          case 5:
            // Read as a plain varint, matching the TwosComplement format on the property; a later
            // occurrence of field 5 overwrites an earlier one.
            message.tradingPostSlotIndex = reader.ReadInt32();
            break;
          // Unknown field numbers are skipped, so data carrying extra fields still reads.
          default:
            reader.SkipField();
            break;
        }
      }
      // Reached when no field arrived and the caller passed null: an empty payload still yields a
      // fresh, registered instance rather than null.
      if (message == null)
      {
        message = new Belsavel.Game.Trade.TradingPostSaleItemMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Writes fields 1 to 3 as nested vectors only when they are non-null, then always writes field
    /// 4, so a zero roadPieceDefaultIndex still appears on the wire.
    /// </summary>
    private static void Write(Belsavel.Game.TrainStationDataMessage message, ProtoWriter writer)
    {
      // Exact type comparison: a derived instance throws through ThrowUnexpectedSubtype instead of
      // being written with only the base fields.
      if (message.GetType() != typeof(Belsavel.Game.TrainStationDataMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.TrainStationDataMessage), message.GetType());
      }
      // One token variable is reused, because each StartSubItem/EndSubItem pair finishes before
      // the next one starts, which keeps the nesting balanced.
      SubItemToken token;
      Vector3Message roadPosition = message.roadPosition;
      if (roadPosition != null)
      {
        // WireType.String marks a length-delimited payload; for field 1 the header byte is (1 <<
        // 3) | 2 = 0x0A, and the sub-item calls take care of the length prefix.
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        token = ProtoWriter.StartSubItem(roadPosition, writer);
        Write(roadPosition, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      Vector3Message colliderCenter = message.colliderCenter;
      if (colliderCenter != null)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        token = ProtoWriter.StartSubItem(colliderCenter, writer);
        Write(colliderCenter, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      Vector3Message colliderSize = message.colliderSize;
      if (colliderSize != null)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        token = ProtoWriter.StartSubItem(colliderSize, writer);
        Write(colliderSize, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // The variant header for field 4 is (4 << 3) | 0 = 0x20; a value of 3 then takes one byte,
      // while a negative int32 written as a plain varint takes ten.
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.roadPieceDefaultIndex, writer);
    }

    /// <summary>
    /// Uses the same merge loop as the sale-item reader; each vector field passes its current
    /// value, so repeated occurrences merge into one Vector3Message.
    /// </summary>
    private static Belsavel.Game.TrainStationDataMessage Read(Belsavel.Game.TrainStationDataMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.TrainStationDataMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            Vector3Message roadPosition = Read(message.roadPosition, reader);
            ProtoReader.EndSubItem(token, reader);
            if (roadPosition != null)
            {
              message.roadPosition = roadPosition;
            }
            break;
          }
          case 2:
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            Vector3Message colliderCenter = Read(message.colliderCenter, reader);
            ProtoReader.EndSubItem(token, reader);
            if (colliderCenter != null)
            {
              message.colliderCenter = colliderCenter;
            }
            break;
          }
          case 3:
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            Vector3Message colliderSize = Read(message.colliderSize, reader);
            ProtoReader.EndSubItem(token, reader);
            if (colliderSize != null)
            {
              message.colliderSize = colliderSize;
            }
            break;
          }
          case 4:
            message.roadPieceDefaultIndex = reader.ReadInt32();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.TrainStationDataMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// The shared change-event part goes out as nested field 1 only when it is set; cost and
    /// slotQuantity are always written.
    /// </summary>
    private static void Write(Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage), message.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      // For example, cost 5 becomes the bytes 0x10 0x05: the header (2 << 3) | 0 followed by the
      // one-byte varint.
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.cost, writer);
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.slotQuantity, writer);
    }

    /// <summary>
    /// Field 1 reuses the change-event reader on the existing ChangeEventMessage, while fields 2
    /// and 3 keep the last value seen.
    /// </summary>
    private static Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage Read(Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = Read(message.ChangeEventMessage, reader);
            ProtoReader.EndSubItem(token, reader);
            if (changeEvent != null)
            {
              message.ChangeEventMessage = changeEvent;
            }
            break;
          }
          case 2:
            message.cost = reader.ReadInt32();
            break;
          case 3:
            message.slotQuantity = reader.ReadInt32();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// The only content is the nested change event; when it is null nothing is written, so the
    /// encoded message is empty and reads back as a default instance.
    /// </summary>
    private static void Write(Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage), message.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }

    private static Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage Read(Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // With a single known field, an if takes the place of the switch, and every other field
        // number is skipped.
        if (field == 1)
        {
          SubItemToken token = ProtoReader.StartSubItem(reader);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = Read(message.ChangeEventMessage, reader);
          ProtoReader.EndSubItem(token, reader);
          if (changeEvent != null)
          {
            message.ChangeEventMessage = changeEvent;
          }
        }
        else
        {
          reader.SkipField();
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// All four scalars are written unconditionally, fields 3 and 4 as 64-bit varints; a zero time
    /// still costs two bytes, the header plus 0x00.
    /// </summary>
    private static void Write(Belsavel.Game.UserGlobalCityHallInfoMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.UserGlobalCityHallInfoMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserGlobalCityHallInfoMessage), message.GetType());
      }
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.cityHallLevelId, writer);
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.upgradeStatus, writer);
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt64(message.upgradeStartTime, writer);
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt64(message.lastRevenueCollectionTime, writer);
    }

    private static Belsavel.Game.UserGlobalCityHallInfoMessage Read(Belsavel.Game.UserGlobalCityHallInfoMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.UserGlobalCityHallInfoMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
            message.cityHallLevelId = reader.ReadInt32();
            break;
          case 2:
            message.upgradeStatus = reader.ReadInt32();
            break;
          case 3:
            // ReadInt64 pairs with the WriteInt64 used for this field, so values beyond the int
            // range survive a round trip.
            message.upgradeStartTime = reader.ReadInt64();
            break;
          case 4:
            message.lastRevenueCollectionTime = reader.ReadInt64();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.UserGlobalCityHallInfoMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// The nested last-seen record is written only when it is non-null, while dailySeenCount is
    /// always written.
    /// </summary>
    private static void Write(Belsavel.Game.UserProgressionHintCacheMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.UserProgressionHintCacheMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserProgressionHintCacheMessage), message.GetType());
      }
      Belsavel.Game.UserResponseTextLastSeen lastSeen = message.userResponseTextLastSeen;
      if (lastSeen != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(lastSeen, writer);
        Write(lastSeen, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.dailySeenCount, writer);
    }

    private static Belsavel.Game.UserProgressionHintCacheMessage Read(Belsavel.Game.UserProgressionHintCacheMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.UserProgressionHintCacheMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            // Passing the current record merges repeated field-1 entries into one object.
            Belsavel.Game.UserResponseTextLastSeen lastSeen = Read(message.userResponseTextLastSeen, reader);
            ProtoReader.EndSubItem(token, reader);
            if (lastSeen != null)
            {
              message.userResponseTextLastSeen = lastSeen;
            }
            break;
          }
          case 2:
            message.dailySeenCount = reader.ReadInt32();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.UserProgressionHintCacheMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Writes four int32 fields, 1 to 4, each always; an order with all zeros still encodes as
    /// eight bytes, with headers 0x08, 0x10, 0x18 and 0x20 each followed by 0x00.
    /// </summary>
    private static void Write(Belsavel.Game.UserRepairOrderSetOrderMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.UserRepairOrderSetOrderMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserRepairOrderSetOrderMessage), message.GetType());
      }
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.orderId, writer);
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.requiredItemId, writer);
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.requiredCount, writer);
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.fulfilledCount, writer);
    }

    private static Belsavel.Game.UserRepairOrderSetOrderMessage Read(Belsavel.Game.UserRepairOrderSetOrderMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.UserRepairOrderSetOrderMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
            message.orderId = reader.ReadInt32();
            break;
          case 2:
            message.requiredItemId = reader.ReadInt32();
            break;
          case 3:
            message.requiredCount = reader.ReadInt32();
            break;
          case 4:
            message.fulfilledCount = reader.ReadInt32();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.UserRepairOrderSetOrderMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    /// <summary>
    /// Writes the two ids, then the order list, then the completion flag, matching field numbers 1
    /// to 4.
    /// </summary>
    private static void Write(Belsavel.Game.UserRepairOrderSetStageMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.UserRepairOrderSetStageMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserRepairOrderSetStageMessage), message.GetType());
      }
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.orderSetId, writer);
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(message.stageId, writer);
      // Each order is written as its own field-3 entry with its own length prefix, unpacked and in
      // list order; a null list writes no field 3.
      List<Belsavel.Game.UserRepairOrderSetOrderMessage> orders = message.orderMessages;
      if (orders != null)
      {
        foreach (Belsavel.Game.UserRepairOrderSetOrderMessage order in orders)
        {
          ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem(order, writer);
          Write(order, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      // A bool is written as a one-byte varint, 0 or 1, and is always present.
      ProtoWriter.WriteBoolean(message.isComplete, writer);
    }

    private static Belsavel.Game.UserRepairOrderSetStageMessage Read(Belsavel.Game.UserRepairOrderSetStageMessage message, ProtoReader reader)
    {
      int field;
      while ((field = reader.ReadFieldHeader()) > 0)
      {
        if (message == null)
        {
          message = new Belsavel.Game.UserRepairOrderSetStageMessage();
          ProtoReader.NoteObject(message, reader);
        }
        switch (field)
        {
          case 1:
            message.orderSetId = reader.ReadInt32();
            break;
          case 2:
            message.stageId = reader.ReadInt32();
            break;
          case 3:
          {
            // Reuses the existing list so orders read from the stream are appended to any already
            // present; a new list is made only when the property is null.
            List<Belsavel.Game.UserRepairOrderSetOrderMessage> existing = message.orderMessages;
            List<Belsavel.Game.UserRepairOrderSetOrderMessage> orders = existing ?? new List<Belsavel.Game.UserRepairOrderSetOrderMessage>();
            // Keeping the field number lets TryReadFieldHeader consume consecutive field-3 headers
            // in this inner loop; any other header is left for the outer loop.
            int fieldNumber = reader.FieldNumber;
            do
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // Passing default means each order is read into a fresh instance rather than merged
              // into a previous one.
              Belsavel.Game.UserRepairOrderSetOrderMessage order = Read(default(Belsavel.Game.UserRepairOrderSetOrderMessage), reader);
              ProtoReader.EndSubItem(token, reader);
              // For example, three consecutive field-3 entries give three Add calls in one pass,
              // and a field-3 entry that appears after field 4 re-enters this case and appends to
              // the same list.
              orders.Add(order);
            } while (reader.TryReadFieldHeader(fieldNumber));
            // The property is assigned only when a new list was created; otherwise the items were
            // already added in place.
            if (!ReferenceEquals(existing, orders))
            {
              message.orderMessages = orders;
            }
            break;
          }
          case 4:
            message.isComplete = reader.ReadBoolean();
            break;
          default:
            reader.SkipField();
            break;
        }
      }
      if (message == null)
      {
        message = new Belsavel.Game.UserRepairOrderSetStageMessage();
        ProtoReader.NoteObject(message, reader);
      }
      return message;
    }

    private static void Write(Belsavel.Game.ContainerPartsListMessage message, ProtoWriter writer)
    {
      if (message.GetType() != typeof(Belsavel.Game.ContainerPartsListMessage))
      {
        ThrowUnexpectedSubtype(typeof(Belsavel.Game.ContainerPartsListMessage), message.GetType());
      }
      // This uses the same repeated layout as the order list, with each item as its own field-1
      // sub-item. Because the backing field is readonly and initialized, itemsList is never null,
      // and an empty list writes nothing.
      List<Belsavel.Items.ItemQuantityMessage> items = message.itemsList;
      if (items != null)
      {
        foreach (Belsavel.Items.ItemQuantityMessage item in items)
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem(item, writer);
          Write(item, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }
  }
}
