/*
 * Hand-written protobuf-net serialization for a group of message types, inside the GarnoLor type
 * model. Each type gets a static Write that emits its fields in field-number order, and most also
 * get a static Read that loops over field headers until the reader reports none left. Nested
 * messages go through the matching Write or Read overload between StartSubItem and EndSubItem, so
 * each nested payload is length-delimited and its reading is bounded to its own bytes. Reads merge
 * into the instance passed in: sub-messages are read into their current value, repeated fields are
 * appended, scalars and strings are overwritten, and unknown fields are skipped. Some readers
 * create the instance when it is null, while the add-quantity and add-slot readers require the
 * caller to supply one.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using Belsavel.Core.GameContext;
using Belsavel.Core.ChangeEvents;
using Belsavel.OrderBoard.ChangeEvents;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        #region NewsMessage serialization

        /// <summary>
        /// Emits every received request as its own field 1 and every gift as its own field 2, one
        /// header per element, so repeated entries are not packed. A null list writes nothing, and
        /// so does an empty list, so a reader cannot tell the two apart.
        /// </summary>
        private static void Write(NewsMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Only an object whose runtime type is exactly NewsMessage is accepted; a derived type
            // makes ThrowUnexpectedSubtype throw instead of being written with only the base
            // fields.
            if (message.GetType() != typeof(NewsMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(NewsMessage), message.GetType());
            List<ReceivedRequestMessage> requests = message.receivedRequests;
            if (requests != null)
            {
                // Walks the list with its enumerator, so the list must not be changed while it is
                // being written, or MoveNext throws.
                List<ReceivedRequestMessage>.Enumerator requestEnumerator = requests.GetEnumerator();
                while (requestEnumerator.MoveNext())
                {
                    ReceivedRequestMessage request = requestEnumerator.Current;
                    // Field 1 is length-delimited: StartSubItem opens the nested item, the
                    // matching Write overload fills its body, and EndSubItem closes it using the
                    // same token. Each Start must be paired with its own End before the next
                    // element starts.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken requestToken = ProtoBuf.ProtoWriter.StartSubItem(request, writer);
                    Write(request, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(requestToken, writer);
                }
            }
            List<GiftMessage> gifts = message.receivedGifts;
            if (gifts != null)
            {
                List<GiftMessage>.Enumerator giftEnumerator = gifts.GetEnumerator();
                while (giftEnumerator.MoveNext())
                {
                    GiftMessage gift = giftEnumerator.Current;
                    // Gifts follow all requests, so on the wire every field 1 comes before any
                    // field 2.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken giftToken = ProtoBuf.ProtoWriter.StartSubItem(gift, writer);
                    Write(gift, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(giftToken, writer);
                }
            }
        }

        /// <summary>
        /// Reads fields until ReadFieldHeader returns zero or less, which marks the end of this
        /// message or sub-item. The message argument is either an existing instance to merge into
        /// or null. A null instance is created as soon as any field arrives, or at the end if none
        /// did, so the result is never null.
        /// </summary>
        private static NewsMessage Read(NewsMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        // The new instance is passed to NoteObject right after creation, before
                        // any nested item is read, so the reader knows of this object before its
                        // children.
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NewsMessage(), reader);
                        // original keeps the list as found, so that after reading, the code can
                        // tell whether a new list had to be made.
                        List<ReceivedRequestMessage> requests = message.receivedRequests, original = requests;
                        if (requests == null) requests = new List<ReceivedRequestMessage>();
                        { int fieldNumber = reader.FieldNumber; do
                        {
                            // Consumes a whole run of consecutive field-1 entries in one pass. The
                            // first header was already read by the outer loop, and
                            // TryReadFieldHeader moves on only if the next header has the same
                            // field number; any other header is left for the outer loop. Each
                            // request is read into a fresh instance, since null is passed in, and
                            // then added.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            ReceivedRequestMessage request = Read((ReceivedRequestMessage)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            requests.Add(request);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber)); }
                        // Example: if receivedRequests was null, a new list was filled, so
                        // original differs from it and the new list is stored. If the message
                        // already held a list of two entries and one more arrived, it was added to
                        // that same list; original becomes null, nothing is reassigned, and the
                        // list now holds three.
                        original = ReferenceEquals(original, requests) ? null : requests;
                        if (original != null) message.receivedRequests = original;
                        continue;
                    }

                    // Handles gifts the same way as requests. If field 1 and field 2 runs
                    // interleave in the input, each run is appended to its list, so each list
                    // keeps input order.
                    case 2:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NewsMessage(), reader);
                        List<GiftMessage> gifts = message.receivedGifts, original = gifts;
                        if (gifts == null) gifts = new List<GiftMessage>();
                        { int fieldNumber = reader.FieldNumber; do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            GiftMessage gift = Read((GiftMessage)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            gifts.Add(gift);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber)); }
                        original = ReferenceEquals(original, gifts) ? null : gifts;
                        if (original != null) message.receivedGifts = original;
                        continue;
                    }

                    default:
                    {
                        // Unknown field numbers are skipped rather than rejected. The message is
                        // still created first, so input made only of unknown fields still returns
                        // an instance.
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NewsMessage(), reader);
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Reached with an empty payload, where no field created the message.
            if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NewsMessage(), reader);
            return message;
        }

        #endregion NewsMessage serialization

        #region NotificationSettingsChangeEventMessage serialization

        /// <summary>
        /// Writes the embedded change event as field 1 and the settings as field 2, each as a
        /// length-delimited sub-item. Either is left out when null, and a subclass instance is
        /// rejected as in the other writers.
        /// </summary>
        private static void Write(NotificationSettingsChangeEventMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(NotificationSettingsChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(NotificationSettingsChangeEventMessage), message.GetType());
            ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            NotificationSettingsMessage settings = message.settingsMessage;
            if (settings != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken settingsToken = ProtoBuf.ProtoWriter.StartSubItem(settings, writer);
                Write(settings, writer);
                ProtoBuf.ProtoWriter.EndSubItem(settingsToken, writer);
            }
        }

        /// <summary>
        /// Each sub-message is handed to the matching Read overload together with its current
        /// value, so a repeated field 1 or 2 is read into what is already there. The result is
        /// assigned only when that Read returns non-null.
        /// </summary>
        private static NotificationSettingsChangeEventMessage Read(NotificationSettingsChangeEventMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsChangeEventMessage(), reader);
                        ChangeEventMessage current = message.ChangeEventMessage;
                        // StartSubItem confines the nested Read to the sub-item's bytes, and
                        // EndSubItem returns the reader to this message's remaining fields.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        ChangeEventMessage changeEvent = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (changeEvent != null) message.ChangeEventMessage = changeEvent;
                        continue;
                    }

                    case 2:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsChangeEventMessage(), reader);
                        // Same pattern for the settings sub-message; its reader is in this file
                        // and creates an instance when current is null.
                        NotificationSettingsMessage current = message.settingsMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        NotificationSettingsMessage settings = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (settings != null) message.settingsMessage = settings;
                        continue;
                    }

                    default:
                    {
                        // Unknown fields are skipped after the instance is created, so an empty or
                        // unknown-only payload still yields an object.
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsChangeEventMessage(), reader);
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsChangeEventMessage(), reader);
            return message;
        }

        #endregion NotificationSettingsChangeEventMessage serialization

        #region NotificationSettingsMessage serialization

        /// <summary>
        /// Field 1 is always written as a varint, false included, so every serialized settings
        /// message carries the flag explicitly.
        /// </summary>
        private static void Write(NotificationSettingsMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(NotificationSettingsMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(NotificationSettingsMessage), message.GetType());
            bool enabled = message.isAllLocalNotificationEnabled;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(enabled, writer);
        }

        /// <summary>
        /// Reads the single boolean flag. If field 1 appears more than once, each read overwrites
        /// the last, so the final value wins. An empty payload yields a new instance whose flag
        /// keeps whatever value the constructor gives it.
        /// </summary>
        private static NotificationSettingsMessage Read(NotificationSettingsMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsMessage(), reader);
                        bool enabled = reader.ReadBoolean();
                        message.isAllLocalNotificationEnabled = enabled;
                        continue;
                    }

                    default:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsMessage(), reader);
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new NotificationSettingsMessage(), reader);
            return message;
        }

        #endregion NotificationSettingsMessage serialization

        #region OrderBoardAddQuantityChangeEventMessage serialization

        /// <summary>
        /// Writes the change event if present, then the slot id unconditionally (zero included).
        /// Next come each entry of itemList as its own field 3 and each entry of countList as its
        /// own field 4, unpacked. All item values precede all count values, and each array keeps
        /// its element order, so index i of either array is written as the i-th value of its run.
        /// </summary>
        private static void Write(OrderBoardAddQuantityChangeEventMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(OrderBoardAddQuantityChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoardAddQuantityChangeEventMessage), message.GetType());
            ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            int slotId = message.slotId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            // A negative slot id still round-trips, but as a plain int32 varint it is
            // sign-extended and takes ten bytes on the wire.
            ProtoBuf.ProtoWriter.WriteInt32(slotId, writer);
            int[] items = message.itemList;
            if (items != null)
            {
                for (int index = 0; index < items.Length; index++)
                {
                    int item = items[index];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
            int[] counts = message.countList;
            if (counts != null)
            {
                for (int index = 0; index < counts.Length; index++)
                {
                    int count = counts[index];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(count, writer);
                }
            }
        }

        /// <summary>
        /// This reader never creates an instance. If message is null when a field arrives or at the
        /// end, ThrowCannotCreateInstance throws, so callers must pass an existing object to read
        /// into. Slot id is overwritten, and the two arrays are appended to.
        /// </summary>
        private static OrderBoardAddQuantityChangeEventMessage Read(OrderBoardAddQuantityChangeEventMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
                        ChangeEventMessage current = message.ChangeEventMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current change event is passed in, so the nested reader can fill the
                        // existing object; a non-null result replaces the field.
                        ChangeEventMessage changeEvent = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (changeEvent != null) message.ChangeEventMessage = changeEvent;
                        continue;
                    }

                    case 2:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
                        // A repeated field 2 overwrites the earlier slot id, so the last value
                        // wins.
                        int slotId = reader.ReadInt32();
                        message.slotId = slotId;
                        continue;
                    }

                    case 3:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
                        int[] items = message.itemList;
                        List<int> newItems = new List<int>();
                        // Accepts both encodings of a repeated int. One is a packed,
                        // length-delimited block whose varints are read until HasSubValue reports
                        // the block used up. The other is a run of separate field-3 varints,
                        // gathered while TryReadFieldHeader keeps finding field 3.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) newItems.Add(reader.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else 
                        {
                            int fieldNumber = reader.FieldNumber; do newItems.Add(reader.ReadInt32());
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        int[] oldItems;
                        int[] existing = oldItems = items;
                        // Appends rather than replaces. Example: itemList {4, 8} plus an incoming
                        // packed block {15} gives oldLength 2, a new array of length 3, and {4, 8,
                        // 15}. With itemList null, oldLength is 0, the copy of old values is
                        // skipped, and the array holds only the new ones. A new array is always
                        // allocated, so anyone holding the old array still sees its old contents.
                        int oldLength = existing == null ? 0 : existing.Length;
                        int offset = oldLength;
                        items = new int[oldLength + newItems.Count];
                        if (offset != 0) oldItems.CopyTo(items, 0); 
                        newItems.CopyTo(items, offset);
                        if (items != null) message.itemList = items;
                        continue;
                    }

                    case 4:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
                        int[] counts = message.countList;
                        List<int> newCounts = new List<int>();
                        // Same packed-or-unpacked handling as field 3, applied to countList.
                        if (reader.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) newCounts.Add(reader.ReadInt32());
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else 
                        {
                            int fieldNumber = reader.FieldNumber; do newCounts.Add(reader.ReadInt32());
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        int[] oldCounts;
                        int[] existing = oldCounts = counts;
                        int oldLength = existing == null ? 0 : existing.Length;
                        int offset = oldLength;
                        // Example: countList {1} plus unpacked values 2 and 3 gives {1, 2, 3}. An
                        // empty packed block adds nothing but still allocates a new array, so a
                        // null countList becomes an empty array.
                        counts = new int[oldLength + newCounts.Count];
                        if (offset != 0) oldCounts.CopyTo(counts, 0); 
                        newCounts.CopyTo(counts, offset);
                        if (counts != null) message.countList = counts;
                        continue;
                    }

                    default:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // An empty payload with no caller instance also ends in ThrowCannotCreateInstance.
            if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddQuantityChangeEventMessage)); message = null; }
            return message;
        }

        #endregion OrderBoardAddQuantityChangeEventMessage serialization

        #region OrderBoardAddSlotChangeEventMessage serialization

        /// <summary>
        /// Writes the optional change event, the slot id unconditionally, and ticketId as field 3
        /// only when it is not null.
        /// </summary>
        private static void Write(OrderBoardAddSlotChangeEventMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(OrderBoardAddSlotChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoardAddSlotChangeEventMessage), message.GetType());
            ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            int slotId = message.slotId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(slotId, writer);
            string ticketId = message.ticketId;
            if (ticketId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(ticketId, writer);
            }
        }

        /// <summary>
        /// Like the add-quantity reader, this one needs a caller-supplied instance and throws
        /// through ThrowCannotCreateInstance when message is null. Repeated scalar or string fields
        /// overwrite, so the last one wins.
        /// </summary>
        private static OrderBoardAddSlotChangeEventMessage Read(OrderBoardAddSlotChangeEventMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddSlotChangeEventMessage)); message = null; }
                        ChangeEventMessage current = message.ChangeEventMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        ChangeEventMessage changeEvent = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (changeEvent != null) message.ChangeEventMessage = changeEvent;
                        continue;
                    }

                    case 2:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddSlotChangeEventMessage)); message = null; }
                        int slotId = reader.ReadInt32();
                        message.slotId = slotId;
                        continue;
                    }

                    case 3:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddSlotChangeEventMessage)); message = null; }
                        // The result is assigned only when ReadString gives non-null, so a null
                        // never replaces an existing ticket id.
                        string ticketId = reader.ReadString();
                        if (ticketId != null) message.ticketId = ticketId;
                        continue;
                    }

                    default:
                    {
                        if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddSlotChangeEventMessage)); message = null; }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if (message == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderBoardAddSlotChangeEventMessage)); message = null; }
            return message;
        }

        #endregion OrderBoardAddSlotChangeEventMessage serialization

        #region OrderBoardCompleteOrderChangeEventMessage serialization

        /// <summary>
        /// Writes fields 1 to 5 in order: the change event when present, the slot id always,
        /// nextTicketId when non-null, the loot drop map as a nested IntToIntDictionaryMessage
        /// sub-item when present, and hash when non-null.
        /// </summary>
        private static void Write(OrderBoardCompleteOrderChangeEventMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(OrderBoardCompleteOrderChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoardCompleteOrderChangeEventMessage), message.GetType());
            ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            int slotId = message.slotId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(slotId, writer);
            string nextTicketId = message.nextTicketId;
            if (nextTicketId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(nextTicketId, writer);
            }
            IntToIntDictionaryMessage lootDropIds = message.lootDropIds;
            if (lootDropIds != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken lootDropToken = ProtoBuf.ProtoWriter.StartSubItem(lootDropIds, writer);
                // The loot drop map uses its own Write overload inside a sub-item, so its contents
                // are framed separately from this event's fields.
                Write(lootDropIds, writer);
                ProtoBuf.ProtoWriter.EndSubItem(lootDropToken, writer);
            }
            string hash = message.hash;
            if (hash != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(hash, writer);
            }
        }

        /// <summary>
        /// Creates the instance on demand, unlike the add-quantity and add-slot readers, so a null
        /// argument is allowed and the result is never null. Strings and the slot id overwrite. The
        /// loot drop map is read through its own overload with the current map passed in.
        /// </summary>
        private static OrderBoardCompleteOrderChangeEventMessage Read(OrderBoardCompleteOrderChangeEventMessage message, ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        ChangeEventMessage current = message.ChangeEventMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        ChangeEventMessage changeEvent = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (changeEvent != null) message.ChangeEventMessage = changeEvent;
                        continue;
                    }

                    case 2:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        int slotId = reader.ReadInt32();
                        message.slotId = slotId;
                        continue;
                    }

                    case 3:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        string nextTicketId = reader.ReadString();
                        // Only a non-null read replaces nextTicketId, so a null never clears an
                        // existing value.
                        if (nextTicketId != null) message.nextTicketId = nextTicketId;
                        continue;
                    }

                    case 4:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        IntToIntDictionaryMessage current = message.lootDropIds;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Repeated field 4 entries are each read with the map currently held, so
                        // what happens to earlier entries is up to that overload.
                        IntToIntDictionaryMessage lootDropIds = Read(current, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (lootDropIds != null) message.lootDropIds = lootDropIds;
                        continue;
                    }

                    case 5:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        string hash = reader.ReadString();
                        // The last hash seen wins if field 5 repeats.
                        if (hash != null) message.hash = hash;
                        continue;
                    }

                    default:
                    {
                        if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Reached only when the payload had no fields at all.
            if (message == null) ProtoBuf.ProtoReader.NoteObject(message = new OrderBoardCompleteOrderChangeEventMessage(), reader);
            return message;
        }

        #endregion OrderBoardCompleteOrderChangeEventMessage serialization

        #region OrderBoardCompletePartialOrderChangeEventMessage serialization

        /// <summary>
        /// Same layout as the complete-order event, except that favorAmount is inserted as field 4.
        /// That moves the loot drop map to field 5 and hash to field 6, so the same field numbers
        /// carry different data in the two events.
        /// </summary>
        private static void Write(OrderBoardCompletePartialOrderChangeEventMessage message, ProtoBuf.ProtoWriter writer)
        {
            if (message.GetType() != typeof(OrderBoardCompletePartialOrderChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoardCompletePartialOrderChangeEventMessage), message.GetType());
            ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            int slotId = message.slotId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(slotId, writer);
            string nextTicketId = message.nextTicketId;
            if (nextTicketId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(nextTicketId, writer);
            }
            // favorAmount is always written as an int32 varint, zero included, like slotId.
            int favorAmount = message.favorAmount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(favorAmount, writer);
            IntToIntDictionaryMessage lootDropIds = message.lootDropIds;
            if (lootDropIds != null)
            {
                // The loot drop map is written through its own overload inside a length-delimited
                // sub-item and is left out when null.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken lootDropToken = ProtoBuf.ProtoWriter.StartSubItem(lootDropIds, writer);
                Write(lootDropIds, writer);
                ProtoBuf.ProtoWriter.EndSubItem(lootDropToken, writer);
            }
            string hash = message.hash;
            if (hash != null)
            {
                // Hash is the last field and is written only when not null.
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(hash, writer);
            }
        }

        #endregion OrderBoardCompletePartialOrderChangeEventMessage serialization
    }
}
