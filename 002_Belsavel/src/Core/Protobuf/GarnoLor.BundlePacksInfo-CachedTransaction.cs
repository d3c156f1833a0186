/*
 * Converts several shop, bundle-pack and change-event messages to and from the protobuf wire
 * format using protobuf-net's ProtoWriter and ProtoReader, as overloads on the GarnoLor type
 * model. Each Write method first checks that the object is exactly the expected type, then emits
 * fields in field-number order: nested messages as length-prefixed sub-items through the matching
 * overload, and scalars as varints. Each Read method loops over field headers until its scope
 * ends, creating the instance on the first header it sees, merging nested messages into objects
 * already present, and skipping field numbers it does not know. Nested calls rely on C# overload
 * resolution among these private static methods, so the argument's static type decides which
 * layout is used. Every StartSubItem must be matched by its EndSubItem around the nested call, or
 * the reader and writer lose their place in the outer message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.ChangeEvents;
using Belsavel.BundlePacks;
using Belsavel.Items;
using Belsavel.Shop;
using Belsavel.WorldEvent.ChangeEvents;


namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Decodes a BundlePacksInfoMessage from the reader's current scope; instance may be null
        /// or an existing object to merge into, and the caller must keep the returned reference
        /// because a new object is created when none was passed.
        /// </summary>
        private static global::Belsavel.BundlePacks.BundlePacksInfoMessage Read(global::Belsavel.BundlePacks.BundlePacksInfoMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the field number of the next tag, or 0 once the current
            // sub-item or stream has no more bytes, which is what ends this loop.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // The token is declared once and reused by both sub-message cases; each use is
                // closed before the next field is read.
                ProtoBuf.SubItemToken value_token;
                switch (num)
                {
                    case 1:
                        {
                            // Every case repeats this lazy creation, so the object exists before
                            // any field is stored, and NoteObject registers it with the reader
                            // right after it is constructed.
                            if (instance == null)
                            {
                                instance = new global::Belsavel.BundlePacks.BundlePacksInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The current userBundlePack is passed in so that a second occurrence
                            // of field 1 merges into the object built by the first instead of
                            // discarding it, as protobuf requires for embedded messages.
                            global::Belsavel.BundlePacks.UserBundlePackMessage local_userBundlePack = instance.userBundlePack;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read's header loop stops at the end of the
                            // sub-message instead of consuming fields of this outer message.
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.BundlePacks.UserBundlePackMessage single_0 = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_userBundlePack, source);
                            // EndSubItem lifts the limit set above so the outer loop can continue
                            // with the bytes after the sub-message; leaving it out would keep the
                            // reader confined to the nested scope.
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.BundlePacks.UserBundlePackMessage nonnull_userBundlePack = single_0;
                            // A null result leaves whatever userBundlePack already held in place.
                            if (nonnull_userBundlePack != null) {
                                instance.userBundlePack = nonnull_userBundlePack;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.BundlePacks.BundlePacksInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Same merge pattern as field 1, with the dictionary message passed to
                            // its own Read overload.
                            global::Belsavel.BundlePacks.BundlePacksDictionaryMessage local_bundlePacks = instance.bundlePacks;
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.BundlePacks.BundlePacksDictionaryMessage single_1 = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_bundlePacks, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.BundlePacks.BundlePacksDictionaryMessage nonnull_bundlePacks = single_1;
                            if (nonnull_bundlePacks != null) {
                                instance.bundlePacks = nonnull_bundlePacks;
                            }
                            continue;
                        }
                    // An unknown field number still forces the instance to exist, so a payload
                    // made only of unknown fields yields an empty object rather than null.
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.BundlePacks.BundlePacksInfoMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // SkipField uses the wire type from the header just read to step over
                            // the payload, for example one varint or one whole length-delimited
                            // block, so newer senders can add fields without breaking this reader.
                            source.SkipField();
                            // This break leaves only the switch; the while loop goes on to the
                            // next header, which is the same effect as the continue statements in
                            // the other cases.
                            break;
                        }
                }
            }
            // Reached when the input holds no headers at all, such as a zero-length sub-message,
            // so the result is a default object and never null.
            if (instance == null)
            {
                instance = new global::Belsavel.BundlePacks.BundlePacksInfoMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a BuyAllConstructablePartsChangeEventMessage as field 1 for its nested
        /// ChangeEventMessage and field 2 for itemId.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            // The exact type check makes a subclass instance throw instead of being written with
            // this layout, because this method only knows the two fields listed below.
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nested_ChangeEventMessage = instance.ChangeEventMessage;
            // A null nested message writes nothing at all, not even a header, so the reader leaves
            // its ChangeEventMessage as it was on construction.
            if (nested_ChangeEventMessage != null)
            {
                // Field 1 with wire type String gives the tag byte (1 << 3) | 2 = 0x0A, followed
                // by the length and bytes of the sub-message.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // The writer's StartSubItem reserves room for the length prefix, and EndSubItem
                // fills it in once the nested Write has produced its bytes.
                ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_ChangeEventMessage, dest);
                // Overload resolution on the static type ChangeEventMessage selects that type's
                // Write method in this class.
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_ChangeEventMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // itemId is written even when it is 0, so the field is always present on the wire; for
            // itemId 150 the bytes are 0x10 (field 2, varint) then 0x96 0x01.
            int num_itemId = instance.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // WriteInt32 with a varint sign-extends negative values, so a negative itemId takes
            // ten bytes instead of one to five.
            ProtoBuf.ProtoWriter.WriteInt32(num_itemId, dest);
        }
        /// <summary>
        /// Decodes a BuyAllConstructablePartsChangeEventMessage with the same loop shape as the
        /// BundlePacksInfoMessage reader: lazy creation, merge of the nested message, skip of
        /// unknown fields.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value_token;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Passing the existing ChangeEventMessage lets repeated occurrences of
                            // field 1 merge into one object.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local_ChangeEventMessage = instance.ChangeEventMessage;
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_ChangeEventMessage, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nonnull_ChangeEventMessage = singlenested;
                            if (nonnull_ChangeEventMessage != null) {
                                instance.ChangeEventMessage = nonnull_ChangeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // If field 2 appears more than once, each read overwrites itemId, so
                            // the last value on the wire wins.
                            int num_itemId = source.ReadInt32();
                            instance.itemId = num_itemId;
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unknown fields are skipped by wire type so the remaining known
                            // fields still decode.
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty payload still yields a new object with default field values.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a BuyAllItemsChangeEventMessage: nested ChangeEventMessage as field 1, itemIds
        /// and quantities as repeated fields 2 and 3, then trackingSource and targetItemId as
        /// fields 4 and 5. The code keeps no link between the lengths of the two lists.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nested_ChangeEventMessage = instance.ChangeEventMessage;
            // Omitted entirely when null, as in the other writers.
            if (nested_ChangeEventMessage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_ChangeEventMessage, dest);
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_ChangeEventMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            global::System.Collections.Generic.List<int> orig_itemIds = instance.itemIds;
            // A null list and an empty list both write nothing, so after a round trip the reader
            // cannot tell them apart and leaves the list field as construction set it.
            if (orig_itemIds != null)
            {
                foreach (int current in orig_itemIds)
                {
                    // Elements are written unpacked, one header per element; for itemIds [7, 9]
                    // the bytes are 10 07 10 09.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(current, dest);
                }
            }
            // Same as itemIds but under field 3, whose varint tag byte is 0x18.
            global::System.Collections.Generic.List<int> orig_quantities = instance.quantities;
            if (orig_quantities != null)
            {
                foreach (int current2 in orig_quantities)
                {
                    // Each quantity gets its own header, so the order of values in the list is
                    // kept on the wire.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(current2, dest);
                }
            }
            // trackingSource and targetItemId are written unconditionally, including when they are
            // 0.
            int num_trackingSource = instance.trackingSource;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_trackingSource, dest);
            // Field 5 with a varint gives the tag byte 0x28; for targetItemId 3 the bytes are 28
            // 03.
            int num_targetItemId = instance.targetItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_targetItemId, dest);
        }
        /// <summary>
        /// Decodes a BuyAllItemsChangeEventMessage, accepting both packed and unpacked forms of the
        /// two repeated int fields.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value_token;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The existing base message is handed on so repeated occurrences of
                            // field 1 merge.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local_ChangeEventMessage = instance.ChangeEventMessage;
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_ChangeEventMessage, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nonnull_ChangeEventMessage = singlenested;
                            if (nonnull_ChangeEventMessage != null)
                            {
                                instance.ChangeEventMessage = nonnull_ChangeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // A fresh list is built each time a run of field 2 starts and then
                            // assigned to itemIds, so a second run separated by other fields
                            // replaces the earlier values instead of adding to them.
                            List<int> local_itemIds = null;
                            if (local_itemIds == null)
                            {
                                local_itemIds = new global::System.Collections.Generic.List<int>();
                            }
                            // Any wire type other than String is read as unpacked varints; String
                            // means a packed block. Both are accepted even though the Write method
                            // above only emits the unpacked form.
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                // Remembers the field number so the loop below only keeps
                                // consuming headers for this same field.
                                int num2 = source.FieldNumber;
                                do
                                {
                                    // The first value's header was already read by the outer loop,
                                    // which is why this is a do-while that reads a value before
                                    // checking for another header.
                                    local_itemIds.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                // In the packed form a single length prefix covers all values; for
                                // 12 02 07 09 the sub-item spans two bytes and yields [7, 9].
                                ProtoBuf.SubItemToken value_token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                                // HasSubValue stays true while bytes remain inside the packed
                                // block, so a zero-length block adds nothing and still produces an
                                // empty list.
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    local_itemIds.Add(source.ReadInt32());
                                }
                                // Closing the packed block returns the reader to the outer
                                // message's limits.
                                ProtoBuf.ProtoReader.EndSubItem(value_token2, source);
                            }
                            List<int> nonnull_itemIds = local_itemIds;
                            if (nonnull_itemIds != null)
                            {
                                // The list reference itself is stored, so itemIds becomes the
                                // newly built list.
                                instance.itemIds = nonnull_itemIds;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Quantities follow exactly the same rules as itemIds, including
                            // replacement of earlier values when field 3 appears in separate runs.
                            List<int> local_quantities = null;
                            if (local_quantities == null)
                            {
                                local_quantities = new global::System.Collections.Generic.List<int>();
                            }
                            if (source.WireType != ProtoBuf.WireType.String)
                            {
                                // Keeps the field number so only consecutive field-3 headers are
                                // folded into this list.
                                int num2 = source.FieldNumber;
                                do
                                {
                                    // As with itemIds, the first quantity is read before looking
                                    // for the next header.
                                    local_quantities.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                // Packed quantities are read as varints until the length-delimited
                                // block is used up.
                                ProtoBuf.SubItemToken value_token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                                while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                                {
                                    local_quantities.Add(source.ReadInt32());
                                }
                                ProtoBuf.ProtoReader.EndSubItem(value_token2, source);
                            }
                            List<int> nonnull_quantities = local_quantities;
                            if (nonnull_quantities != null)
                            {
                                // The newly built list replaces any list the instance held before.
                                instance.quantities = nonnull_quantities;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // A repeated field 4 overwrites trackingSource, so the last value read
                            // is kept.
                            int num_trackingSource = source.ReadInt32();
                            instance.trackingSource = num_trackingSource;
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // targetItemId follows the same last-one-wins rule.
                            int num_targetItemId = source.ReadInt32();
                            instance.targetItemId = num_targetItemId;
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unknown fields, including ones a newer sender might add, are stepped
                            // over.
                            source.SkipField();
                            break;
                        }
                }
            }
            // Guarantees a non-null result for an empty payload.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a BuyAndStoreItemChangeEventMessage, whose only field is its nested
        /// BuyItemChangeEventMessage under field 1; it has no scalar fields of its own.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage nested_BuyItemChangeEventMessage = instance.BuyItemChangeEventMessage;
            if (nested_BuyItemChangeEventMessage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_BuyItemChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_BuyItemChangeEventMessage, dest);
                // This calls the BuyItemChangeEventMessage writer, which in turn writes its own
                // ChangeEventMessage as field 1 of the inner sub-item, so the base message sits
                // two length-prefixed levels deep.
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_BuyItemChangeEventMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_BuyItemChangeEventMessage, dest);
            }
        }
        /// <summary>
        /// Decodes a BuyAndStoreItemChangeEventMessage; here the token is declared inside the case
        /// because only one case reads a sub-message.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Merging into the existing BuyItemChangeEventMessage keeps its itemId
                            // and quantity when a later occurrence of field 1 carries only some
                            // fields.
                            global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage local_BuyItemChangeEventMessage = instance.BuyItemChangeEventMessage;
                            ProtoBuf.SubItemToken value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_BuyItemChangeEventMessage, source);
                            // The nested reader stops at the sub-item's end, and this call
                            // restores the outer limit before the next header is read.
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage nonnull_BuyItemChangeEventMessage = singlenested;
                            if (nonnull_BuyItemChangeEventMessage != null)
                            {
                                instance.BuyItemChangeEventMessage = nonnull_BuyItemChangeEventMessage;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unknown fields are skipped so the nested message can still be found.
                            source.SkipField();
                            break;
                        }
                }
            }
            // Empty input yields an object whose BuyItemChangeEventMessage is left as construction
            // set it.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a BuyItemChangeEventMessage as the nested ChangeEventMessage in field 1, itemId
        /// in field 2 and quantity in field 3.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nested_ChangeEventMessage = instance.ChangeEventMessage;
            if (nested_ChangeEventMessage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_ChangeEventMessage, dest);
                // Selected by overload on ChangeEventMessage, the same base writer the other
                // change events use.
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_ChangeEventMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // itemId is always emitted, even when 0.
            int num_itemId = instance.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_itemId, dest);
            // quantity is always emitted as well; quantity 2 gives the bytes 18 02.
            int num_quantity = instance.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_quantity, dest);
        }
        /// <summary>
        /// Decodes a BuyItemChangeEventMessage; it is reached both directly and through the
        /// BuyAndStoreItemChangeEventMessage reader.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value_token;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The existing base message is handed on so repeated occurrences of
                            // field 1 merge.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local_ChangeEventMessage = instance.ChangeEventMessage;
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_ChangeEventMessage, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nonnull_ChangeEventMessage = singlenested;
                            if (nonnull_ChangeEventMessage != null)
                            {
                                instance.ChangeEventMessage = nonnull_ChangeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Last occurrence of field 2 wins.
                            int num_itemId = source.ReadInt32();
                            instance.itemId = num_itemId;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Last occurrence of field 3 wins; values are read as signed 32-bit
                            // varints, matching WriteInt32 on the writer side.
                            int num_quantity = source.ReadInt32();
                            instance.quantity = num_quantity;
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unrecognised fields are stepped over by wire type.
                            source.SkipField();
                            break;
                        }
                }
            }
            // Guarantees a non-null result for an empty sub-message.
            if (instance == null)
            {
                instance = new global::Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a BuyWorldEventResourceChangeEventMessage: the base message, worldEventId, a
        /// nested ItemQuantityMessage, threshold, favorCost and the isBuyThreshold flag as fields 1
        /// to 6 in order.
        /// </summary>
        private static void Write(global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nested_ChangeEventMessage = instance.ChangeEventMessage;
            if (nested_ChangeEventMessage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_ChangeEventMessage, dest);
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_ChangeEventMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // worldEventId is written even when 0.
            int num_worldEventId = instance.worldEventId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_worldEventId, dest);
            global::Belsavel.Items.ItemQuantityMessage nested_itemQuantity = instance.itemQuantity;
            // itemQuantity is optional on the wire: a null value writes no field 3, unlike the int
            // fields, which are always present.
            if (nested_itemQuantity != null)
            {
                // Field 3 as a length-delimited sub-item has the tag byte 0x1A.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_itemQuantity = ProtoBuf.ProtoWriter.StartSubItem(nested_itemQuantity, dest);
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_itemQuantity, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_itemQuantity, dest);
            }
            // threshold and favorCost are always written as signed varints under fields 4 and 5.
            int num_threshold = instance.threshold;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_threshold, dest);
            int num_favorCost = instance.favorCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num_favorCost, dest);
            // The flag is always written; WriteBoolean emits a varint 0 or 1, so true under field
            // 6 becomes 30 01.
            bool num_isBuyThreshold = instance.isBuyThreshold;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(num_isBuyThreshold, dest);
        }
        /// <summary>
        /// Decodes a BuyWorldEventResourceChangeEventMessage with one case per field and a skip for
        /// anything else.
        /// </summary>
        private static global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage Read(global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value_token;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The existing base message is handed on so repeated occurrences of
                            // field 1 merge.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage local_ChangeEventMessage = instance.ChangeEventMessage;
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_ChangeEventMessage, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage nonnull_ChangeEventMessage = singlenested;
                            if (nonnull_ChangeEventMessage != null)
                            {
                                instance.ChangeEventMessage = nonnull_ChangeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            int num_worldEventId = source.ReadInt32();
                            // Last occurrence of field 2 wins.
                            instance.worldEventId = num_worldEventId;
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Passing the current itemQuantity lets a repeated field 3 merge into
                            // it instead of replacing it.
                            global::Belsavel.Items.ItemQuantityMessage local_itemQuantity = instance.itemQuantity;
                            // Limits the reader to the ItemQuantityMessage bytes so its nested
                            // header loop cannot read threshold or later fields.
                            value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Items.ItemQuantityMessage singlenested_5 = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_itemQuantity, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            global::Belsavel.Items.ItemQuantityMessage nonnull_itemQuantity = singlenested_5;
                            if (nonnull_itemQuantity != null)
                            {
                                instance.itemQuantity = nonnull_itemQuantity;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            int num_threshold = source.ReadInt32();
                            // Last occurrence of field 4 wins.
                            instance.threshold = num_threshold;
                            continue;
                        }
                    case 5:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            int num_favorCost = source.ReadInt32();
                            // Last occurrence of field 5 wins.
                            instance.favorCost = num_favorCost;
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // ReadBoolean turns the varint into a bool, so 30 01 sets
                            // isBuyThreshold to true.
                            bool num_isBuyThreshold = source.ReadBoolean();
                            instance.isBuyThreshold = num_isBuyThreshold;
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unknown fields are skipped so the rest of the event still decodes.
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty payload gives an object with default values and no itemQuantity assigned by
            // this method.
            if (instance == null)
            {
                instance = new global::Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a CachedTransactionMessage as productId and transactionId strings in fields 1 and
        /// 2 and a nested SelfDescribingProtobufMessage in field 3. Every field is optional on the
        /// wire.
        /// </summary>
        private static void Write(global::Belsavel.Shop.CachedTransactionMessage instance, ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Shop.CachedTransactionMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.CachedTransactionMessage), instance.GetType());
            }
            string orig_productId = instance.productId;
            // A null productId writes nothing, while an empty string is written as a zero-length
            // field, so the reader can tell null from empty.
            if (orig_productId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // Strings are written UTF-8 encoded with a length prefix; productId "ab" becomes
                // 0A 02 61 62.
                ProtoBuf.ProtoWriter.WriteString(orig_productId, dest);
            }
            string orig_transactionId = instance.transactionId;
            // transactionId follows the same rule under field 2, tag byte 0x12.
            if (orig_transactionId != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(orig_transactionId, dest);
            }
            SelfDescribingProtobufMessage nested_apiRequestMessage = instance.apiRequestMessage;
            // The nested request is written through the GarnoLor overload for
            // SelfDescribingProtobufMessage, inside its own length-prefixed block under field 3.
            if (nested_apiRequestMessage != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token_apiRequestMessage = ProtoBuf.ProtoWriter.StartSubItem(nested_apiRequestMessage, dest);
                global::Belsavel.Core.Protobuf.GarnoLor.Write(nested_apiRequestMessage, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_apiRequestMessage, dest);
            }
        }
        /// <summary>
        /// Decodes a CachedTransactionMessage; the two string cases share one local, and field 3
        /// merges into any existing apiRequestMessage.
        /// </summary>
        private static global::Belsavel.Shop.CachedTransactionMessage Read(global::Belsavel.Shop.CachedTransactionMessage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Shared by both string cases; each case stores its own value before the next
                // header overwrites it.
                string value_string;
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Shop.CachedTransactionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // A repeated field 1 overwrites productId, so the last string on the
                            // wire is kept.
                            value_string = source.ReadString();
                            // Only a non-null result is stored, so productId is never set to null
                            // by this reader.
                            if (value_string != null)
                            {
                                instance.productId = value_string;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Shop.CachedTransactionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // transactionId follows the same last-one-wins, non-null-only rule.
                            value_string = source.ReadString();
                            if (value_string != null)
                            {
                                instance.transactionId = value_string;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Shop.CachedTransactionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // The existing request message is passed in so repeated occurrences of
                            // field 3 merge.
                            SelfDescribingProtobufMessage local_apiRequestMessage = instance.apiRequestMessage;
                            // Limits the reader to the nested request's bytes so its header loop
                            // ends at the sub-item boundary.
                            ProtoBuf.SubItemToken value_token = ProtoBuf.ProtoReader.StartSubItem(source);
                            SelfDescribingProtobufMessage singlenested = global::Belsavel.Core.Protobuf.GarnoLor.Read(local_apiRequestMessage, source);
                            ProtoBuf.ProtoReader.EndSubItem(value_token, source);
                            SelfDescribingProtobufMessage nonnull_apiRequestMessage = singlenested;
                            if (nonnull_apiRequestMessage != null)
                            {
                                instance.apiRequestMessage = nonnull_apiRequestMessage;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null)
                            {
                                instance = new global::Belsavel.Shop.CachedTransactionMessage();
                                ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            // Unknown fields are skipped by wire type, so payloads with extra
                            // fields still decode.
                            source.SkipField();
                            break;
                        }
                }
            }
            // An empty payload still returns a new CachedTransactionMessage whose fields are left
            // as construction set them.
            if (instance == null)
            {
                instance = new global::Belsavel.Shop.CachedTransactionMessage();
                ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
    }
}
