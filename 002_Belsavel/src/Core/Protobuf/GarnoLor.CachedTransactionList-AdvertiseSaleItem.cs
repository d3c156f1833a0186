/*
 * Serializes and deserializes seven message types to and from the protobuf wire format, through
 * paired static Write and Read overloads on the partial GarnoLor type model. Each Write rejects
 * derived instances, then emits fields in ascending field number and hands nested messages to the
 * matching Write overload inside a length-prefixed sub-item. Each Read loops over field headers
 * until the reader reports none left, dispatching on field number and skipping unknown fields.
 * Each Read creates its target lazily, registers it with NoteObject, and never returns null.
 * Reading into an existing instance merges nested messages into the children already there, and
 * most repeated fields append to existing contents rather than resetting them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        
        /// <summary>
        /// Writes each entry of the transactions list as its own field-1 record, in list order. A
        /// null list and an empty list both emit no bytes, so the two cases cannot be told apart on
        /// the wire.
        /// </summary>
        private static void Write(Belsavel.Shop.CachedTransactionListMessage message, ProtoWriter writer) {
            // Exact type comparison: a derived instance throws through ThrowUnexpectedSubtype
            // instead of being written with only the fields this method knows about.
            if ((message.GetType() != typeof(global::Belsavel.Shop.CachedTransactionListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.CachedTransactionListMessage), message.GetType());
            }
            if ((message.transactions != null)) {
                System.Collections.Generic.IList<Belsavel.Shop.CachedTransactionMessage> items = message.transactions;
                int index = 0;
                int count = items.Count;
                while ((index < count)) {
                    Belsavel.Shop.CachedTransactionMessage item = items[index];
                    // Embedded messages are length-delimited, hence WireType.String. The
                    // StartSubItem and EndSubItem pair brackets the nested Write so the writer can
                    // produce the length prefix for that element's bytes.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                    index = (index + 1);
                }
            }
        }
        
        /// <summary>
        /// Reads field headers until ReadFieldHeader returns zero at the end of the current
        /// message. The message argument may be null; an instance is then created on the first
        /// field, or after the loop if there were no fields, so callers always get a non-null
        /// result.
        /// </summary>
        private static global::Belsavel.Shop.CachedTransactionListMessage Read(global::Belsavel.Shop.CachedTransactionListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> list;
            Belsavel.Shop.CachedTransactionMessage item;
            System.Collections.Generic.List<Belsavel.Shop.CachedTransactionMessage> result;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    // Creation waits until a field is actually seen. NoteObject registers the new
                    // instance with the reader before any child is read into it, and the same
                    // create-and-note step repeats in every branch below.
                    if ((message == null)) {
                        global::Belsavel.Shop.CachedTransactionListMessage created = new global::Belsavel.Shop.CachedTransactionListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The existing list is reused so that field-1 records append to it. result
                    // keeps the original reference, which later shows whether a new list had to be
                    // created here.
                    list = message.transactions;
                    result = list;
                    if ((list == null)) {
                        list = new System.Collections.Generic.List<global::Belsavel.Shop.CachedTransactionMessage>();
                    }
                    // A do-while is used because the header of the first element is already
                    // consumed. TryReadFieldHeader consumes further headers only while they carry
                    // the same field number, so a run of consecutive field-1 records is read in
                    // one pass. A later, non-adjacent field 1 re-enters this branch and appends to
                    // the same list.
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance (null target), so incoming
                        // elements never merge with entries already in the list.
                        item = Read((Belsavel.Shop.CachedTransactionMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // If the list already existed, it was filled in place: result equals list,
                    // becomes null, and the assignment is skipped. For example, when transactions
                    // is null on entry, result starts null, list is new, result becomes list, and
                    // it is stored on the message.
                    result = ((result == list) 
                                ? null : list);
                    if ((result != null)) {
                        message.transactions = result;
                    }
                    continue;
                }
                // An unknown field number still causes the instance to be created. Its payload is
                // then skipped whole so the next header is read from the right position.
                if ((message == null)) {
                    global::Belsavel.Shop.CachedTransactionListMessage created = new global::Belsavel.Shop.CachedTransactionListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            // Empty input reaches this point with message still null and yields a new default
            // instance.
            if ((message == null)) {
                global::Belsavel.Shop.CachedTransactionListMessage created = new global::Belsavel.Shop.CachedTransactionListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes the nested request as field 1 and nothing else; a null request produces an empty
        /// message body.
        /// </summary>
        private static void Write(Belsavel.Core.API.GetInstalledBinaryListMessage message, ProtoWriter writer) {
            SubItemToken token;
            Belsavel.Core.API.RequestMessage request;
            if ((message.GetType() != typeof(global::Belsavel.Core.API.GetInstalledBinaryListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetInstalledBinaryListMessage), message.GetType());
            }
            request = message.RequestMessage;
            if ((request != null)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(request, writer);
                Write(request, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Uses the same loop shape as the other readers, with field 1 as its only known field.
        /// </summary>
        private static global::Belsavel.Core.API.GetInstalledBinaryListMessage Read(global::Belsavel.Core.API.GetInstalledBinaryListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            Belsavel.Core.API.RequestMessage existingRequest;
            Belsavel.Core.API.RequestMessage readRequest;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.Core.API.GetInstalledBinaryListMessage created = new global::Belsavel.Core.API.GetInstalledBinaryListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Passing the current request to Read merges the incoming fields into that
                    // object instead of replacing it. The assignment below only changes anything
                    // when no request existed and Read had to create one.
                    existingRequest = message.RequestMessage;
                    token = ProtoReader.StartSubItem(reader);
                    readRequest = Read(existingRequest, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readRequest != null)) {
                        message.RequestMessage = readRequest;
                    }
                    continue;
                }
                if ((message == null)) {
                    global::Belsavel.Core.API.GetInstalledBinaryListMessage created = new global::Belsavel.Core.API.GetInstalledBinaryListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.Core.API.GetInstalledBinaryListMessage created = new global::Belsavel.Core.API.GetInstalledBinaryListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes ids unpacked, one varint field-1 record per element, and then the id-to-level map
        /// as nested field 2 when it is non-null.
        /// </summary>
        private static void Write(Belsavel.Core.GameContext.InstalledBinaryListMessage message, ProtoWriter writer) {
            SubItemToken token;
            IntToIntDictionaryMessage levelMap;
            if ((message.GetType() != typeof(global::Belsavel.Core.GameContext.InstalledBinaryListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.InstalledBinaryListMessage), message.GetType());
            }
            if ((message.ids != null)) {
                int[] ids = message.ids;
                int index = 0;
                int count = ids.Length;
                while ((index < count)) {
                    int id = ids[index];
                    // Each id gets its own header, so ids [3, 5] produce two separate field-1
                    // varint records. The reader below also accepts the packed form of the same
                    // field.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(id, writer);
                    index = (index + 1);
                }
            }
            levelMap = message.idToUserLevelMap;
            if ((levelMap != null)) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(levelMap, writer);
                Write(levelMap, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads ids and the level map. Repeated ids from the stream are appended to any ids
        /// already on the instance, and the map is merged into an existing map.
        /// </summary>
        private static global::Belsavel.Core.GameContext.InstalledBinaryListMessage Read(global::Belsavel.Core.GameContext.InstalledBinaryListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            IntToIntDictionaryMessage existingMap;
            IntToIntDictionaryMessage readMap;
            int[] existingIds;
            int[] ids;
            System.Collections.Generic.List<int> values;
            int number;
            SubItemToken packedToken;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.Core.GameContext.InstalledBinaryListMessage created = new global::Belsavel.Core.GameContext.InstalledBinaryListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    existingIds = message.ids;
                    values = new System.Collections.Generic.List<int>();
                    // Field 1 may arrive unpacked, with each value under its own varint header, or
                    // packed, as one length-delimited block of varints. The wire type of the
                    // header just read picks the path.
                    if ((reader.WireType != WireType.String)) {
                        // The field number is captured so that TryReadFieldHeader swallows only
                        // further field-1 headers and stops at anything else.
                        number = reader.FieldNumber;
                        do {
                            values.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(number));
                    }
                    else {
                        // Packed block: varints are read until the sub-item's declared length is
                        // used up. EndSubItem then returns the reader to the enclosing message.
                        packedToken = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                            values.Add(reader.ReadInt32());
                        }
                        ProtoReader.EndSubItem(packedToken, reader);
                    }
                    // The new values go after any ids already on the message, in a freshly
                    // allocated array. For example, existing [4, 7] and values [9] give
                    // previousLength 2 and a 3-slot array; [4, 7] is copied at 0 and 9 at index 2,
                    // giving [4, 7, 9].
                    int[] previous = existingIds;
                    int previousLength;
                    if ((existingIds == null)) {
                        previousLength = 0;
                    }
                    else {
                        previousLength = previous.Length;
                    }
                    // number is reused here as the offset at which the newly read values start in
                    // the combined array.
                    number = previousLength;
                    ids = new int[(previousLength + values.Count)];
                    if ((number != 0)) {
                        existingIds.CopyTo(ids, 0);
                    }
                    values.CopyTo(ids, number);
                    if ((ids != null)) {
                        message.ids = ids;
                    }
                    continue;
                }
                if ((fieldNumber == 2)) {
                    if ((message == null)) {
                        global::Belsavel.Core.GameContext.InstalledBinaryListMessage created = new global::Belsavel.Core.GameContext.InstalledBinaryListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 2 is merged into the existing map when one is present. Otherwise Read
                    // creates a map and it is assigned below.
                    existingMap = message.idToUserLevelMap;
                    token = ProtoReader.StartSubItem(reader);
                    readMap = Read(existingMap, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readMap != null)) {
                        message.idToUserLevelMap = readMap;
                    }
                    continue;
                }
                if ((message == null)) {
                    global::Belsavel.Core.GameContext.InstalledBinaryListMessage created = new global::Belsavel.Core.GameContext.InstalledBinaryListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.Core.GameContext.InstalledBinaryListMessage created = new global::Belsavel.Core.GameContext.InstalledBinaryListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes each non-null slot as a nested field-1 record, in array order.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.OrderSlotListMessage message, ProtoWriter writer) {
            if ((message.GetType() != typeof(global::Belsavel.OrderBoard.OrderSlotListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.OrderSlotListMessage), message.GetType());
            }
            if ((message.slots != null)) {
                Belsavel.OrderBoard.SingleOrderSlotMessage[] slots = message.slots;
                int index = 0;
                int count = slots.Length;
                while ((index < count)) {
                    Belsavel.OrderBoard.SingleOrderSlotMessage slot = slots[index];
                    // Null slots emit nothing, so later slots move up after a round trip. For
                    // example, [a, null, b] reads back as [a, b].
                    if ((slot != null)) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(slot, writer);
                        Write(slot, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                    index = (index + 1);
                }
            }
        }
        
        /// <summary>
        /// Reads slot records and appends them after any slots already held by the instance.
        /// </summary>
        private static global::Belsavel.OrderBoard.OrderSlotListMessage Read(global::Belsavel.OrderBoard.OrderSlotListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            Belsavel.OrderBoard.SingleOrderSlotMessage slot;
            Belsavel.OrderBoard.SingleOrderSlotMessage[] existingSlots;
            Belsavel.OrderBoard.SingleOrderSlotMessage[] slots;
            System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderSlotMessage> list;
            int number;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.OrderBoard.OrderSlotListMessage created = new global::Belsavel.OrderBoard.OrderSlotListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    existingSlots = message.slots;
                    // Elements are gathered in a list first, because the number of slots is only
                    // known once the run of field-1 headers ends.
                    list = new System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderSlotMessage>();
                    number = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        slot = Read((Belsavel.OrderBoard.SingleOrderSlotMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(slot);
                    }
                    while (reader.TryReadFieldHeader(number));
                    // As with the ids array, new slots are appended after existing ones in a
                    // freshly sized array. For example, one existing slot plus two read slots give
                    // a 3-slot array with the old slot at index 0 and the new ones at 1 and 2.
                    Belsavel.OrderBoard.SingleOrderSlotMessage[] previous = existingSlots;
                    int previousLength;
                    if ((existingSlots == null)) {
                        previousLength = 0;
                    }
                    else {
                        previousLength = previous.Length;
                    }
                    number = previousLength;
                    slots = new Belsavel.OrderBoard.SingleOrderSlotMessage[(previousLength + list.Count)];
                    if ((number != 0)) {
                        existingSlots.CopyTo(slots, 0);
                    }
                    list.CopyTo(slots, number);
                    if ((slots != null)) {
                        message.slots = slots;
                    }
                    continue;
                }
                if ((message == null)) {
                    global::Belsavel.OrderBoard.OrderSlotListMessage created = new global::Belsavel.OrderBoard.OrderSlotListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.OrderBoard.OrderSlotListMessage created = new global::Belsavel.OrderBoard.OrderSlotListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes the tickets as nested field-1 records, then minTickets and maxTickets as varint
        /// fields 2 and 3.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.OrderTicketListMessage message, ProtoWriter writer) {
            if ((message.GetType() != typeof(global::Belsavel.OrderBoard.OrderTicketListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.OrderTicketListMessage), message.GetType());
            }
            if ((message.tickets != null)) {
                System.Collections.Generic.IList<Belsavel.OrderBoard.SingleOrderTicketMessage> tickets = message.tickets;
                int index = 0;
                int count = tickets.Count;
                while ((index < count)) {
                    Belsavel.OrderBoard.SingleOrderTicketMessage ticket = tickets[index];
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(ticket, writer);
                    Write(ticket, writer);
                    ProtoWriter.EndSubItem(token, writer);
                    index = (index + 1);
                }
            }
            // minTickets and maxTickets are written unconditionally, even when zero, so both
            // always appear in the output, unlike the list, which is omitted when null.
            int minTickets = message.minTickets;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(minTickets, writer);
            int maxTickets = message.maxTickets;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxTickets, writer);
        }
        
        private static global::Belsavel.OrderBoard.OrderTicketListMessage Read(global::Belsavel.OrderBoard.OrderTicketListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> list;
            Belsavel.OrderBoard.SingleOrderTicketMessage ticket;
            System.Collections.Generic.List<Belsavel.OrderBoard.SingleOrderTicketMessage> result;
            int number;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.OrderBoard.OrderTicketListMessage created = new global::Belsavel.OrderBoard.OrderTicketListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Uses the same in-place append pattern as the transactions reader: an
                    // existing list is extended and not reassigned, and only a newly created list
                    // is stored on the message.
                    list = message.tickets;
                    result = list;
                    if ((list == null)) {
                        list = new System.Collections.Generic.List<global::Belsavel.OrderBoard.SingleOrderTicketMessage>();
                    }
                    number = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        ticket = Read((Belsavel.OrderBoard.SingleOrderTicketMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(ticket);
                    }
                    while (reader.TryReadFieldHeader(number));
                    result = ((result == list) 
                                ? null : list);
                    if ((result != null)) {
                        message.tickets = result;
                    }
                    continue;
                }
                if ((fieldNumber == 2)) {
                    if ((message == null)) {
                        global::Belsavel.OrderBoard.OrderTicketListMessage created = new global::Belsavel.OrderBoard.OrderTicketListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // If field 2 appears more than once, each occurrence overwrites the last, so
                    // the final value in the stream wins.
                    number = reader.ReadInt32();
                    message.minTickets = number;
                    continue;
                }
                if ((fieldNumber == 3)) {
                    if ((message == null)) {
                        global::Belsavel.OrderBoard.OrderTicketListMessage created = new global::Belsavel.OrderBoard.OrderTicketListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Same last-one-wins rule as field 2; a stream without field 3 leaves
                    // maxTickets as it was on the passed-in or newly created instance.
                    number = reader.ReadInt32();
                    message.maxTickets = number;
                    continue;
                }
                if ((message == null)) {
                    global::Belsavel.OrderBoard.OrderTicketListMessage created = new global::Belsavel.OrderBoard.OrderTicketListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.OrderBoard.OrderTicketListMessage created = new global::Belsavel.OrderBoard.OrderTicketListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes non-null products as field-1 records, then the by-type map as field 2 when
        /// present. Null array entries are dropped, so the array can come back shorter.
        /// </summary>
        private static void Write(Belsavel.Shop.StoreProductListMessage message, ProtoWriter writer) {
            SubItemToken token;
            Belsavel.Shop.StoreProductTypeToMapMessage productsByType;
            if ((message.GetType() != typeof(global::Belsavel.Shop.StoreProductListMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.StoreProductListMessage), message.GetType());
            }
            if ((message.products != null)) {
                Belsavel.Shop.StoreProductMessage[] products = message.products;
                int index = 0;
                int count = products.Length;
                while ((index < count)) {
                    Belsavel.Shop.StoreProductMessage product = products[index];
                    if ((product != null)) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(product, writer);
                        Write(product, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                    index = (index + 1);
                }
            }
            productsByType = message.productsByType;
            if ((productsByType != null)) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(productsByType, writer);
                Write(productsByType, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        
        /// <summary>
        /// Reads products and the by-type map. The map merges into an existing one, but the
        /// products array is rebuilt from the current run of records.
        /// </summary>
        private static global::Belsavel.Shop.StoreProductListMessage Read(global::Belsavel.Shop.StoreProductListMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            Belsavel.Shop.StoreProductMessage product;
            Belsavel.Shop.StoreProductMessage[] products;
            System.Collections.Generic.List<Belsavel.Shop.StoreProductMessage> list;
            int number;
            Belsavel.Shop.StoreProductTypeToMapMessage existingByType;
            Belsavel.Shop.StoreProductTypeToMapMessage readByType;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.Shop.StoreProductListMessage created = new global::Belsavel.Shop.StoreProductListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unlike the other array readers here, this branch never reads the existing
                    // products array. Each run of field-1 records builds a new array that replaces
                    // it, so if another field splits the records into two runs, only the last run
                    // is kept.
                    list = new System.Collections.Generic.List<Belsavel.Shop.StoreProductMessage>();
                    number = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        product = Read((Belsavel.Shop.StoreProductMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        list.Add(product);
                    }
                    while (reader.TryReadFieldHeader(number));
                    // The array is sized exactly to the records just read; an existing array on
                    // the message is not copied into it.
                    products = new Belsavel.Shop.StoreProductMessage[list.Count];
                    list.CopyTo(products, 0);
                    if ((products != null)) {
                        message.products = products;
                    }
                    continue;
                }
                if ((fieldNumber == 2)) {
                    if ((message == null)) {
                        global::Belsavel.Shop.StoreProductListMessage created = new global::Belsavel.Shop.StoreProductListMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 2 merges into the existing by-type map when there is one; a null
                    // existing map makes Read create one, which is then assigned.
                    existingByType = message.productsByType;
                    token = ProtoReader.StartSubItem(reader);
                    readByType = Read(existingByType, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readByType != null)) {
                        message.productsByType = readByType;
                    }
                    continue;
                }
                if ((message == null)) {
                    global::Belsavel.Shop.StoreProductListMessage created = new global::Belsavel.Shop.StoreProductListMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.Shop.StoreProductListMessage created = new global::Belsavel.Shop.StoreProductListMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Writes, in order, the change-event data (field 1) and the item quantity (field 2), each
        /// nested and omitted when null. Then slotIndex (field 3) and price (field 4) are written
        /// as varints, always present even when zero.
        /// </summary>
        private static void Write(Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage message, ProtoWriter writer) {
            SubItemToken token;
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent;
            Belsavel.Items.ItemQuantityMessage itemQuantity;
            int slotIndex;
            int price;
            if ((message.GetType() != typeof(global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage), message.GetType());
            }
            // The common change-event data travels as nested field 1 and is written by its own
            // Write overload.
            changeEvent = message.ChangeEventMessage;
            if ((changeEvent != null)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            itemQuantity = message.itemQuantity;
            if ((itemQuantity != null)) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(itemQuantity, writer);
                Write(itemQuantity, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // WriteInt32 writes a varint. A negative value such as -1 takes ten bytes under
            // standard protobuf int32 encoding, but it still round-trips exactly through
            // ReadInt32.
            slotIndex = message.slotIndex;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(slotIndex, writer);
            price = message.price;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(price, writer);
        }
        
        /// <summary>
        /// Reads the four add-sale fields. The nested change event and item quantity are merged
        /// into any existing children, while the scalar fields take the last value seen.
        /// </summary>
        private static global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage Read(global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            Belsavel.Core.ChangeEvents.ChangeEventMessage existingChangeEvent;
            Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent;
            Belsavel.Items.ItemQuantityMessage existingQuantity;
            Belsavel.Items.ItemQuantityMessage readQuantity;
            int value;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Passing the current change event lets Read merge into it; the assignment
                    // only matters when Read had to create a new one.
                    existingChangeEvent = message.ChangeEventMessage;
                    token = ProtoReader.StartSubItem(reader);
                    readChangeEvent = Read(existingChangeEvent, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readChangeEvent != null)) {
                        message.ChangeEventMessage = readChangeEvent;
                    }
                    continue;
                }
                if ((fieldNumber == 2)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The item quantity follows the same merge rule as the change event in field
                    // 1.
                    existingQuantity = message.itemQuantity;
                    token = ProtoReader.StartSubItem(reader);
                    readQuantity = Read(existingQuantity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readQuantity != null)) {
                        message.itemQuantity = readQuantity;
                    }
                    continue;
                }
                if ((fieldNumber == 3)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Reads the varint as a 32-bit int. If field 3 is absent from the stream,
                    // slotIndex keeps whatever the instance already held, or the initial value for
                    // a new instance.
                    value = reader.ReadInt32();
                    message.slotIndex = value;
                    continue;
                }
                if ((fieldNumber == 4)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // price uses the same last-value-wins rule as slotIndex.
                    value = reader.ReadInt32();
                    message.price = value;
                    continue;
                }
                // Fields other than 1 to 4 are skipped, but their presence still forces the
                // instance into existence.
                if ((message == null)) {
                    global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if ((message == null)) {
                global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        
        /// <summary>
        /// Uses the add-sale layout without the item quantity: change event as field 1, then
        /// slotIndex and cost as varint fields 2 and 3. slotIndex is field 2 here but field 3 in
        /// the add-sale message, and it must match the Read below.
        /// </summary>
        private static void Write(Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage message, ProtoWriter writer) {
            SubItemToken token;
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent;
            int slotIndex;
            int cost;
            if ((message.GetType() != typeof(global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage), message.GetType());
            }
            changeEvent = message.ChangeEventMessage;
            if ((changeEvent != null)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                token = ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // slotIndex and cost are written even when zero, so both fields always appear after
            // the optional change event.
            slotIndex = message.slotIndex;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(slotIndex, writer);
            cost = message.cost;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cost, writer);
        }
        
        /// <summary>
        /// Reads the change event, slotIndex and cost. The field numbers mirror the Write above and
        /// differ from the add-sale reader.
        /// </summary>
        private static global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage Read(global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage message, ProtoReader reader) {
            int fieldNumber;
            SubItemToken token;
            Belsavel.Core.ChangeEvents.ChangeEventMessage existingChangeEvent;
            Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent;
            int value;
            while (((fieldNumber = reader.ReadFieldHeader()) > 0)) {
                if ((fieldNumber == 1)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    existingChangeEvent = message.ChangeEventMessage;
                    token = ProtoReader.StartSubItem(reader);
                    // Merges into the existing change event when present; otherwise Read builds a
                    // new one, which is assigned below.
                    readChangeEvent = Read(existingChangeEvent, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((readChangeEvent != null)) {
                        message.ChangeEventMessage = readChangeEvent;
                    }
                    continue;
                }
                if ((fieldNumber == 2)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.slotIndex = value;
                    continue;
                }
                if ((fieldNumber == 3)) {
                    if ((message == null)) {
                        global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // cost is overwritten by each field-3 occurrence, so the last one in the
                    // stream is kept.
                    value = reader.ReadInt32();
                    message.cost = value;
                    continue;
                }
                // Unknown fields create the instance if needed and are then skipped, so a newer
                // sender's extra fields do not stop the read.
                if ((message == null)) {
                    global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage();
                    ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            // A stream with no fields at all still returns a new default instance rather than
            // null.
            if ((message == null)) {
                global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage created = new global::Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
    }
}
