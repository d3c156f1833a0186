/*
 * Converts a set of shop, change-event, puzzle, tracking and tutorial message classes to and from
 * the protocol buffer wire format, using hand-written routines on a TypeModel subclass. Each Write
 * method first rejects any runtime type other than the exact declared class, then emits the fields
 * in ascending field-number order. Each Read method loops over field headers, creates the target
 * instance on first need, dispatches on the field number, skips unknown fields, and returns the
 * merged-into or newly created instance. Nested messages are framed with StartSubItem and
 * EndSubItem around a call to the overload for the nested type. Repeated fields are gathered with
 * TryReadFieldHeader. No state is shared between calls beyond the reader or writer passed in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf{
    /// <summary>Has methods for serializing and deserializing protocol buffer messages.</summary>
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Shop.StoreProductMessage Read(global::Belsavel.Shop.StoreProductMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a StoreProductMessage from the reader into the instance passed in, or into a
            // new one when null is passed. Fields 1, 8 and 9 are strings, and fields 2 to 7 and 10
            // are int32 varints. Every case assigns instead of accumulating, so a field that
            // appears twice on the wire keeps its last value. Example: productId "a" followed
            // later by productId "b" leaves "b".
            int field_number;
            // ReadFieldHeader yields the next field number, and 0 once the current message or
            // enclosing sub-item is exhausted, which is the only exit from this loop.
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        // The target is created lazily inside whichever case runs first, which is
                        // why this block repeats in every branch. NoteObject registers the fresh
                        // instance with the reader before any field is set, so reference-tracked
                        // reads can point back to it.
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The null check means a null from ReadString leaves any existing
                        // productId untouched instead of clearing it.
                        var value = stream.ReadString();
                        if ((value != null)) {
                            object_being_merged_into.productId = value;
                        }
                        break;
                    }
                    case 2: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The raw int32 is stored with no range check, so any value on the wire,
                        // including negatives, becomes productType.
                        var value = stream.ReadInt32();
                        object_being_merged_into.productType = value;
                        break;
                    }
                    case 3: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // amount is taken as sent, with no lower or upper bound enforced here.
                        object_being_merged_into.amount = value;
                        break;
                    }
                    case 4: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // priceTier and costPriceTier in the next case are independent plain ints,
                        // and this reader does not relate them to each other.
                        object_being_merged_into.priceTier = value;
                        break;
                    }
                    case 5: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        object_being_merged_into.costPriceTier = value;
                        break;
                    }
                    case 6: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // discount is stored as the wire integer; no unit or scale is applied
                        // during reading.
                        object_being_merged_into.discount = value;
                        break;
                    }
                    case 7: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // flags arrives as a single int32; this reader does not interpret
                        // individual bits.
                        object_being_merged_into.flags = value;
                        break;
                    }
                    case 8: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadString();
                        // displayName follows the same rule as productId: a null read keeps the
                        // previous value.
                        if ((value != null)) {
                            object_being_merged_into.displayName = value;
                        }
                        break;
                    }
                    case 9: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadString();
                        if ((value != null)) {
                            // productImage is stored as whatever string the stream holds.
                            object_being_merged_into.productImage = value;
                        }
                        break;
                    }
                    case 10: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // bannerType is the last known field; any number above 10, or any field
                        // number not listed, falls through to the default branch.
                        object_being_merged_into.bannerType = value;
                        break;
                    }
                    // Unknown field numbers still cause the instance to be created. SkipField then
                    // consumes the payload according to its wire type, so data written with extra
                    // fields can still be read.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // Skipping must consume the whole payload; otherwise the next
                        // ReadFieldHeader would start in the middle of a value.
                        stream.SkipField();
                        break;
                    }
                }
            }
            // When the input holds no fields, the loop body never runs and this block supplies the
            // result. As a result, a zero-length message still yields a default
            // StoreProductMessage and never null.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Shop.StoreProductMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreProductMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            // When a non-null instance was passed in, the same reference comes back with its
            // fields overwritten in place.
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Shop.StoreTransactionResponseMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Only the exact StoreTransactionResponseMessage type is accepted. An instance of a
            // subclass is handed to ThrowUnexpectedSubtype, because this method knows only the
            // base fields and would drop the rest.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Shop.StoreTransactionResponseMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.StoreTransactionResponseMessage), object_being_serialized.GetType());
            }
            // These two locals are shared by both list fields below. The second block reuses them
            // for processedProductIds despite their names.
            System.Collections.Generic.List<string> local_processedIds_getvalue;
            System.Collections.Generic.List<string> local_item;
            {
                // A null list and an empty list both write nothing, so a reader cannot tell them
                // apart. Both come back as an unset field.
                local_processedIds_getvalue = object_being_serialized.processedIds;
                if (!((local_processedIds_getvalue == null))) {
                    local_item = local_processedIds_getvalue;
                    // Items are written unpacked: each string gets its own field-1 header with the
                    // length-delimited wire type. Example: ["a","b"] produces two separate field-1
                    // entries in list order.
                    foreach (string local_item_itemrow in local_item) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, stream);
                        ProtoBuf.ProtoWriter.WriteString(local_item_itemrow, stream);
                    }
                }
            }
            {
                // processedProductIds goes out as field 2 in the same unpacked form, after all of
                // field 1, so order within each list is kept.
                local_processedIds_getvalue = object_being_serialized.processedProductIds;
                if (!((local_processedIds_getvalue == null))) {
                    local_item = local_processedIds_getvalue;
                    foreach (string local_item_itemrow in local_item) {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, stream);
                        ProtoBuf.ProtoWriter.WriteString(local_item_itemrow, stream);
                    }
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Shop.StoreTransactionResponseMessage Read(global::Belsavel.Shop.StoreTransactionResponseMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a StoreTransactionResponseMessage. Both repeated string fields append to any
            // lists already on the target instead of replacing them.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreTransactionResponseMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreTransactionResponseMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The existing list is fetched first so new items extend it, which keeps
                        // merge semantics when an instance is passed in.
                        var local_processedIds_getvalue = object_being_merged_into.processedIds;
                        System.Collections.Generic.List<string> local_processedIds = local_processedIds_getvalue;
                        // A new list is allocated only when the target has none. That difference
                        // decides below whether an assignment is needed.
                        if ((local_processedIds_getvalue == null)) {
                            local_processedIds_getvalue = new System.Collections.Generic.List<string>();
                        }
                        // The field number is saved so the following loop keeps consuming only
                        // consecutive entries of this same field.
                        int this_fieldNumber = stream.FieldNumber;
                        // A do-while is needed because the first header has already been read by
                        // the outer loop, so at least one string is pending. TryReadFieldHeader
                        // consumes the next header only when it matches this field; otherwise it
                        // leaves the header for the outer loop. Entries separated by another field
                        // re-enter this case and append to the same list.
                        do {
                            local_processedIds_getvalue.Add(stream.ReadString());
                        } while (stream.TryReadFieldHeader(this_fieldNumber));
                        // A reference comparison decides whether to store the list. If the
                        // existing list was used, the items were added in place, so no assignment
                        // is needed. If a new list was created, it must be attached. Example: with
                        // processedIds null and "a","b" on the wire, a new list [a,b] is assigned.
                        // With an existing [x], that list becomes [x,a,b] in place.
                        local_processedIds = ((object)(local_processedIds) == (object)(local_processedIds_getvalue)
                                    ? null
                                    : local_processedIds_getvalue);
                        if ((local_processedIds != null)) {
                            object_being_merged_into.processedIds = local_processedIds;
                        }
                        break;
                    }
                    case 2: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreTransactionResponseMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreTransactionResponseMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // This case repeats field 1's logic for processedProductIds; the locals
                        // keep the processedIds names but hold the other list.
                        var local_processedIds_getvalue = object_being_merged_into.processedProductIds;
                        System.Collections.Generic.List<string> local_processedIds = local_processedIds_getvalue;
                        if ((local_processedIds_getvalue == null)) {
                            local_processedIds_getvalue = new System.Collections.Generic.List<string>();
                        }
                        // As in field 1, only an unbroken run of field-2 headers is read here. A
                        // later field-2 entry comes back through this case and appends.
                        int this_fieldNumber = stream.FieldNumber;
                        do {
                            local_processedIds_getvalue.Add(stream.ReadString());
                        } while (stream.TryReadFieldHeader(this_fieldNumber));
                        // The same reference test applies: a pre-existing processedProductIds list
                        // is filled in place, and only a newly made list is assigned.
                        local_processedIds = ((object)(local_processedIds) == (object)(local_processedIds_getvalue)
                                    ? null
                                    : local_processedIds_getvalue);
                        if ((local_processedIds != null)) {
                            object_being_merged_into.processedProductIds = local_processedIds;
                        }
                        break;
                    }
                    // Unknown fields are skipped after the instance exists, so the result reflects
                    // only fields 1 and 2.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Shop.StoreTransactionResponseMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreTransactionResponseMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // With an empty stream, the result is a fresh instance whose two lists keep whatever
            // its constructor gives them.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Shop.StoreTransactionResponseMessage local_object_being_merged_into = new global::Belsavel.Shop.StoreTransactionResponseMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a StoreWallDecoChangeEventMessage: a nested ChangeEventMessage as field 1,
            // the ints x, z and itemId as fields 2 to 4, and orientation as field 5.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage), object_being_serialized.GetType());
            }
            {
                // The nested message is written only when present. A null ChangeEventMessage
                // leaves field 1 out entirely.
                var local_ChangeEventMessage_getvalue = object_being_serialized.ChangeEventMessage;
                if (!((local_ChangeEventMessage_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, stream);
                    // StartSubItem opens a length-delimited frame, the overload for the nested
                    // type writes its body, and EndSubItem closes the frame and records its
                    // length. The two calls must stay paired around the nested Write.
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(local_ChangeEventMessage_getvalue, stream);
                    Write(local_ChangeEventMessage_getvalue, stream);
                    ProtoBuf.ProtoWriter.EndSubItem(token, stream);
                }
            }
            {
                // x, z and itemId are written unconditionally, so zero values still take space on
                // the wire and come back as explicit zeros.
                var local_value = object_being_serialized.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                var local_value = object_being_serialized.z;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                var local_value = object_being_serialized.itemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                // orientation is mapped to fixed wire numbers, 0 for Horizontal, 1 for Vertical
                // and 2 for Verthoriz, instead of being cast. The wire format therefore does not
                // depend on the enum's underlying values.
                var local_value = object_being_serialized.orientation;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, stream);
                switch (local_value) {
                    case global::Belsavel.CellBoard.WallOrientation.Horizontal:
                        ProtoBuf.ProtoWriter.WriteInt32(0, stream);
                        break;
                    case global::Belsavel.CellBoard.WallOrientation.Vertical:
                        ProtoBuf.ProtoWriter.WriteInt32(1, stream);
                        break;
                    case global::Belsavel.CellBoard.WallOrientation.Verthoriz:
                        ProtoBuf.ProtoWriter.WriteInt32(2, stream);
                        break;
                    // Any value that is not one of the three named members, for example an integer
                    // cast to WallOrientation, is passed to ThrowEnumException.
                    default:
                        ProtoBuf.ProtoWriter.ThrowEnumException(stream, local_value);
                        break;
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // val_value is declared once before the loop and reused by the orientation case on
            // each pass.
            global::Belsavel.CellBoard.WallOrientation val_value = default(global::Belsavel.CellBoard.WallOrientation);
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The current nested value is passed down, so the nested read merges into
                        // an existing ChangeEventMessage or creates one when it is null.
                        var local_ChangeEventMessage_getvalue = object_being_merged_into.ChangeEventMessage;
                        // StartSubItem reads the length prefix and limits the nested read to it,
                        // so the inner loop stops at the end of the sub-message. EndSubItem then
                        // restores the outer limit, and both must stay paired around the Read
                        // call.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(stream);
                        var value = Read(local_ChangeEventMessage_getvalue, stream);
                        ProtoBuf.ProtoReader.EndSubItem(token, stream);
                        // The assignment runs only for a non-null result; an existing nested
                        // object that was filled in place is simply reassigned to itself.
                        if ((value != null)) {
                            object_being_merged_into.ChangeEventMessage = value;
                        }
                        break;
                    }
                    case 2: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // x, z and itemId are each read as plain int32 and overwrite the previous
                        // value.
                        var value = stream.ReadInt32();
                        object_being_merged_into.x = value;
                        break;
                    }
                    case 3: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        object_being_merged_into.z = value;
                        break;
                    }
                    case 4: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        object_being_merged_into.itemId = value;
                        break;
                    }
                    case 5: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // This is the inverse of the Write mapping: 0 becomes Horizontal, 1
                        // becomes Vertical and 2 becomes Verthoriz. Any other number is reported
                        // through ThrowEnumException with the enum type.
                        switch (value) {
                            case 0:
                                val_value = global::Belsavel.CellBoard.WallOrientation.Horizontal;
                                break;
                            case 1:
                                val_value = global::Belsavel.CellBoard.WallOrientation.Vertical;
                                break;
                            case 2:
                                val_value = global::Belsavel.CellBoard.WallOrientation.Verthoriz;
                                break;
                            default:
                                stream.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), value);
                                break;
                        }
                        // The mapped enum is stored on the message; this is the only place
                        // val_value reaches the target.
                        object_being_merged_into.orientation = val_value;
                        break;
                    }
                    // Unknown field numbers are skipped, including any beyond 5 added by a newer
                    // writer.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty stream yields a new StoreWallDecoChangeEventMessage with default
            // coordinates and orientation.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(StringArrayMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a StringArrayMessage as an unpacked repeated string field 1, one entry per
            // element of the data array.
            if ((object)object_being_serialized.GetType() != (object)typeof(StringArrayMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringArrayMessage), object_being_serialized.GetType());
            }
            {
                // A null array writes nothing, and so does an empty array.
                string[] local_data_getvalue = object_being_serialized.data;
                if (!((local_data_getvalue == null))) {
                    foreach (string local_item in local_data_getvalue) {
                        // Null elements are skipped instead of written. Example: writing
                        // ["a",null,"b"] and reading it back gives ["a","b"], so indexes after a
                        // null shift down.
                        if (((local_item == null))) {
                            continue;
                        }
                        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, stream);
                        ProtoBuf.ProtoWriter.WriteString(local_item, stream);
                    }
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static StringArrayMessage Read(StringArrayMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a StringArrayMessage. New strings are appended after any existing data
            // elements by building a new, larger array.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            StringArrayMessage local_object_being_merged_into = new StringArrayMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The current array is captured before reading so its contents can be kept
                        // at the front of the result.
                        var local_data_getvalue = object_being_merged_into.data;
                        string[] local_data;
                        System.Collections.Generic.List<string> local_data_list;
                        // A fresh list collects just this run of field-1 values; the array is
                        // rebuilt from it afterwards because arrays cannot grow.
                        local_data_list = new System.Collections.Generic.List<string>();
                        // Saving the field number lets TryReadFieldHeader keep taking only
                        // back-to-back field-1 entries.
                        int this_fieldNumber = stream.FieldNumber;
                        // At least one string is read because the outer loop has already consumed
                        // its header.
                        do {
                            local_data_list.Add(stream.ReadString());
                        } while (stream.TryReadFieldHeader(this_fieldNumber));
                        // A missing array counts as length 0, so the copy below starts the new
                        // items at index 0.
                        int local_original_field_length = (((local_data_getvalue == null))
                                    ? 0
                                    : local_data_getvalue.Length);
                        int local_adding_length = local_data_list.Count;
                        // The new array is sized as old length plus new count. Example: existing
                        // ["x","y"] and three read values give a 5-element array, with old items
                        // at indexes 0 and 1 and new ones at 2 to 4.
                        local_data = new string[local_original_field_length + local_adding_length];
                        if ((local_original_field_length != 0)) {
                            // Old elements are copied only when there are any, which also avoids
                            // dereferencing a null array.
                            local_data_getvalue.CopyTo(local_data, 0);
                        }
                        // New elements go immediately after the old ones, preserving wire order.
                        local_data_list.CopyTo(local_data, local_original_field_length);
                        if ((local_data != null)) {
                            // The combined array replaces the field. Each separate run of field-1
                            // entries repeats this reallocation and copy.
                            object_being_merged_into.data = local_data;
                        }
                        break;
                    }
                    // Other field numbers are skipped after the instance has been created.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            StringArrayMessage local_object_being_merged_into = new StringArrayMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // With no fields in the stream, a default StringArrayMessage is returned.
            if ((object)object_being_merged_into == null) {
                StringArrayMessage local_object_being_merged_into = new StringArrayMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TapOnCellChangeEventMessage, whose only content is the nested
            // cellChangeEventMessage as field 1.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage), object_being_serialized.GetType());
            }
            {
                // When cellChangeEventMessage is null, no field is written and the serialized
                // message is empty.
                var local_cellChangeEventMessage_getvalue = object_being_serialized.cellChangeEventMessage;
                if (!((local_cellChangeEventMessage_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, stream);
                    // The nested body is framed by StartSubItem and EndSubItem so the reader can
                    // bound its read by the recorded length.
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(local_cellChangeEventMessage_getvalue, stream);
                    Write(local_cellChangeEventMessage_getvalue, stream);
                    ProtoBuf.ProtoWriter.EndSubItem(token, stream);
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a TapOnCellChangeEventMessage, delegating the nested field to the overload
            // for its type.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The existing nested object is passed down so repeated field-1 entries
                        // merge into one object instead of replacing it.
                        var local_cellChangeEventMessage_getvalue = object_being_merged_into.cellChangeEventMessage;
                        // The sub-item token marks the nested message's extent; the nested Read
                        // stops at its end and EndSubItem resumes the outer message.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(stream);
                        var value = Read(local_cellChangeEventMessage_getvalue, stream);
                        ProtoBuf.ProtoReader.EndSubItem(token, stream);
                        // A non-null nested result is attached; a null result leaves the field
                        // unchanged.
                        if ((value != null)) {
                            object_being_merged_into.cellChangeEventMessage = value;
                        }
                        break;
                    }
                    // Any field other than 1 is skipped.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty input yields a new TapOnCellChangeEventMessage with no nested message set.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Puzzle.TileMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TileMessage as a single int32 field 1 holding type, emitted even when it is
            // zero.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Puzzle.TileMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Puzzle.TileMessage), object_being_serialized.GetType());
            }
            {
                var local_value = object_being_serialized.type;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Puzzle.TileMessage Read(global::Belsavel.Puzzle.TileMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a TileMessage. Only field 1 is understood; later occurrences overwrite
            // earlier ones.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // The int32 is stored as type with no range check.
                        object_being_merged_into.type = value;
                        break;
                    }
                    // Unknown fields are skipped so that extra data does not block reading type.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty message still produces a TileMessage instance.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Puzzle.TileMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Puzzle.TileSlotMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TileSlotMessage: integer coordinates x and y as fields 1 and 2, and the
            // tile object as field 3.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Puzzle.TileSlotMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Puzzle.TileSlotMessage), object_being_serialized.GetType());
            }
            {
                // x and y are written unconditionally, so a slot at 0,0 still carries both fields.
                var local_value = object_being_serialized.x;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                var local_value = object_being_serialized.y;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                // tile is held as object here, so its concrete type is known only at run time.
                object local_tile_getvalue = object_being_serialized.tile;
                if (!((local_tile_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, stream);
                    // WriteNetObject with the DynamicType option writes type information along
                    // with the value, so the reader can rebuild the concrete type. The key -1
                    // passes no fixed model key. Nothing is written for a null tile.
                    ProtoBuf.BclHelpers.WriteNetObject(local_tile_getvalue, stream, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Puzzle.TileSlotMessage Read(global::Belsavel.Puzzle.TileSlotMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a TileSlotMessage, reading x and y as int32 and tile as a dynamically typed
            // object.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileSlotMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileSlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // x and y simply overwrite any existing coordinates.
                        object_being_merged_into.x = value;
                        break;
                    }
                    case 2: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileSlotMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileSlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        object_being_merged_into.y = value;
                        break;
                    }
                    case 3: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileSlotMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileSlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // ReadNetObject gets the current tile and a null expected type, and relies
                        // on DynamicType to take the concrete type from the stream, matching how
                        // Write framed the value.
                        var value = ProtoBuf.BclHelpers.ReadNetObject(object_being_merged_into.tile, stream, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                        // A null result leaves the current tile in place instead of clearing it.
                        if ((value != null)) {
                            object_being_merged_into.tile = value;
                        }
                        break;
                    }
                    // Unknown fields are skipped.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Puzzle.TileSlotMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileSlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty stream returns a TileSlotMessage with no fields assigned by this method.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Puzzle.TileSlotMessage local_object_being_merged_into = new global::Belsavel.Puzzle.TileSlotMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TrackerChangeEventMessage: a nested ChangeEventMessage as field 1, then the
            // key and value strings as fields 2 and 3.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage), object_being_serialized.GetType());
            }
            {
                // The nested message is framed as a sub-item and omitted when null.
                var local_ChangeEventMessage_getvalue = object_being_serialized.ChangeEventMessage;
                if (!((local_ChangeEventMessage_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, stream);
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(local_ChangeEventMessage_getvalue, stream);
                    Write(local_ChangeEventMessage_getvalue, stream);
                    ProtoBuf.ProtoWriter.EndSubItem(token, stream);
                }
            }
            {
                // key is written only when non-null, so a null key and a missing field look the
                // same to a reader.
                string local_key_getvalue = object_being_serialized.key;
                if (!((local_key_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, stream);
                    ProtoBuf.ProtoWriter.WriteString(local_key_getvalue, stream);
                }
            }
            {
                // value follows the same rule and becomes field 3 only when non-null.
                string local_value_getvalue = object_being_serialized.value;
                if (!((local_value_getvalue == null))) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, stream);
                    ProtoBuf.ProtoWriter.WriteString(local_value_getvalue, stream);
                }
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a TrackerChangeEventMessage. The nested field is merged, and the two strings
            // are overwritten by the last occurrence on the wire.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // The current ChangeEventMessage is passed to the nested Read so several
                        // field-1 entries combine into one object.
                        var local_ChangeEventMessage_getvalue = object_being_merged_into.ChangeEventMessage;
                        // StartSubItem and EndSubItem bound the nested read to its length prefix
                        // and must stay paired.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(stream);
                        var value = Read(local_ChangeEventMessage_getvalue, stream);
                        ProtoBuf.ProtoReader.EndSubItem(token, stream);
                        if ((value != null)) {
                            object_being_merged_into.ChangeEventMessage = value;
                        }
                        break;
                    }
                    case 2: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // A null string read leaves key unchanged.
                        var value = stream.ReadString();
                        if ((value != null)) {
                            object_being_merged_into.key = value;
                        }
                        break;
                    }
                    case 3: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        // value is handled the same way as key.
                        var value = stream.ReadString();
                        if ((value != null)) {
                            object_being_merged_into.value = value;
                        }
                        break;
                    }
                    // Field numbers other than 1 to 3 are skipped.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty stream yields a default TrackerChangeEventMessage.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage local_object_being_merged_into = new global::Belsavel.Core.ChangeEvents.TrackerChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TrackingPreferenceDetailsMessage as a single int32 field 1 holding
            // priority, written even when it is zero.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage), object_being_serialized.GetType());
            }
            {
                var local_value = object_being_serialized.priority;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
        }
        /// <summary>Reads an object's fields from an ProtoBuf.ProtoReaderinstance.</summary>
        private static global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage Read(global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage object_being_merged_into, ProtoBuf.ProtoReader stream) {
            // Merges a TrackingPreferenceDetailsMessage; only field 1 is read and the last
            // occurrence wins.
            int field_number;
            while ((field_number = stream.ReadFieldHeader()) > 0) {
                switch (field_number) {
                    case 1: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage local_object_being_merged_into = new global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        var value = stream.ReadInt32();
                        // priority takes any int32 from the wire, with no range applied.
                        object_being_merged_into.priority = value;
                        break;
                    }
                    // Unknown fields are skipped.
                    default: {
                        if ((object)object_being_merged_into == null) {
                            global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage local_object_being_merged_into = new global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                            ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                            object_being_merged_into = local_object_being_merged_into;
                        }
                        stream.SkipField();
                        break;
                    }
                }
            }
            // An empty stream still returns an instance.
            if ((object)object_being_merged_into == null) {
                global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage local_object_being_merged_into = new global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage();
                ProtoBuf.ProtoReader.NoteObject(local_object_being_merged_into, stream);
                object_being_merged_into = local_object_being_merged_into;
            }
            return object_being_merged_into;
        }
        /// <summary>Writes the given object to an ProtoBuf.ProtoWriterinstance.</summary>
        private static void Write(global::Belsavel.Tutorials.TutorialActionCellInfoMessage object_being_serialized, ProtoBuf.ProtoWriter stream) {
            // Writes a TutorialActionCellInfoMessage: an unsigned 64-bit cellId as field 1, then
            // the int32 values itemId, category and subcategory as fields 2 to 4.
            if ((object)object_being_serialized.GetType() != (object)typeof(global::Belsavel.Tutorials.TutorialActionCellInfoMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionCellInfoMessage), object_being_serialized.GetType());
            }
            {
                // cellId is written with WriteUInt64 as a base-128 varint, so small ids are short
                // and large ones grow. Example: 300 takes two bytes, and values near the 64-bit
                // maximum take ten.
                var local_value = object_being_serialized.cellId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteUInt64(local_value, stream);
            }
            {
                // itemId is written as an int32 varint. A negative value is sign-extended to 64
                // bits and always takes ten bytes.
                var local_value = object_being_serialized.itemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                // category is written unconditionally, so a zero category still appears on the
                // wire.
                var local_value = object_being_serialized.category;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
            {
                // subcategory is the last field, written as an int32 varint with field number 4.
                var local_value = object_being_serialized.subcategory;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, stream);
                ProtoBuf.ProtoWriter.WriteInt32(local_value, stream);
            }
        }
    }
}
