/*
 * Converts a handful of game and API message types to and from the protobuf wire format by hand.
 * Each type gets a static Write that emits its members in ascending field-number order and a
 * static Read that rebuilds an instance, or merges into an existing one, from a field loop. Nested
 * and repeated members are framed with StartSubItem and EndSubItem around a call to the Write or
 * Read overload chosen by the member's declared type. Every Read here creates its instance lazily
 * on the first field it meets and returns a non-null result. The methods share no state beyond the
 * ProtoWriter or ProtoReader passed to them.
 */
using System;
using System.Collections.Generic;

using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Writes CallResultMessage: 1 returnMessage, 2 clearLocalData, 3 errorMessage. The two
        /// nested messages go out only when they are not null; clearLocalData is always written,
        /// even when false.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.CallResultMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact-type test rejects subclasses through ThrowUnexpectedSubtype, so a derived
            // instance is never written as if it were the base message with its extra members
            // lost. Calling GetType on a null value throws before any bytes go out, so callers
            // must pass a non-null message. The shown callers do this by testing every member for
            // null before calling a nested Write.
            if (value.GetType() != typeof(global::Belsavel.Core.API.CallResultMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.CallResultMessage), value.GetType());
            }
            // returnMessage is declared as SelfDescribingProtobufMessage, so the Write call below
            // binds at compile time to the SelfDescribingProtobufMessage overload, whatever the
            // runtime type of the object is.
            SelfDescribingProtobufMessage returnMessage = value.returnMessage;
            if (returnMessage != null)
            {
                // Field 1 with wire type String is the length-delimited form, whose key byte is (1
                // << 3) | 2 = 10. The nested message's bytes follow behind a length prefix that
                // the StartSubItem and EndSubItem pair produces.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // The token ties this StartSubItem to the EndSubItem two lines down. The nested
                // Write must run between them, and sub-items must nest rather than interleave,
                // because EndSubItem completes the length for exactly the span opened here.
                global::ProtoBuf.SubItemToken token_returnMessage = global::ProtoBuf.ProtoWriter.StartSubItem(returnMessage, dest);
                Write(returnMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_returnMessage, dest);
            }
            // Because clearLocalData is never omitted, a reader merging this message over an
            // existing one always overwrites its clearLocalData with the sender's value, even when
            // that value is false. A false value still costs two bytes: key (2 << 3) | 0 = 16,
            // then the varint 0.
            bool clearLocalData = value.clearLocalData;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(clearLocalData, dest);
            // errorMessage uses the same null-guarded, length-delimited pattern as returnMessage,
            // with key byte (3 << 3) | 2 = 26. When both nested messages are null, the whole
            // CallResultMessage body is just the two bytes of field 2.
            global::Belsavel.Core.API.ErrorMessage errorMessage = value.errorMessage;
            if (errorMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_errorMessage = global::ProtoBuf.ProtoWriter.StartSubItem(errorMessage, dest);
                Write(errorMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_errorMessage, dest);
            }
        }
        /// <summary>
        /// Reads CallResultMessage. The nested returnMessage and errorMessage are merged into the
        /// ones value already holds, and a missing field leaves its member as it was.
        /// </summary>
        private static global::Belsavel.Core.API.CallResultMessage Read(global::Belsavel.Core.API.CallResultMessage value, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // The loop runs until ReadFieldHeader returns 0, which happens at the end of the
            // enclosing sub-item or of the stream. This method therefore consumes exactly one
            // message body and leaves the reader positioned after it.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The instance is created only when a field actually arrives. Every
                            // case repeats the same null check because any field may be the first
                            // one on the wire.
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.API.CallResultMessage();
                                // NoteObject registers the fresh instance with the reader right
                                // after construction and before any of its fields are read, so the
                                // reader knows the object from the moment it exists.
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The current returnMessage is handed to the nested Read so that
                            // incoming fields are read on top of it rather than into a blank
                            // object. When returnMessage is null, the nested Read decides what
                            // instance to produce.
                            SelfDescribingProtobufMessage existing = value.returnMessage;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read's field loop stops at the end of the
                            // sub-message. EndSubItem then restores the outer limit. Leaving it
                            // out would make the outer loop keep reading inside the wrong bounds.
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            SelfDescribingProtobufMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            // A null result keeps whatever returnMessage already held, so a
                            // sub-message that yields nothing never clears an existing member.
                            if (read != null)
                            {
                                value.returnMessage = read;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.API.CallResultMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // If field 2 appears more than once, each occurrence overwrites the
                            // previous one, so the last value read wins.
                            bool clearLocalData = source.ReadBoolean();
                            value.clearLocalData = clearLocalData;
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.API.CallResultMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // As with field 1, the existing errorMessage is passed into the nested
                            // Read, so a second occurrence of field 3 in one stream is read on top
                            // of the instance produced by the first.
                            global::Belsavel.Core.API.ErrorMessage existing = value.errorMessage;
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.API.ErrorMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (read != null)
                            {
                                value.errorMessage = read;
                            }
                            continue;
                        }
                    // An unknown field number still creates the message, so a body holding only
                    // unknown fields yields an instance rather than null.
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.API.CallResultMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // SkipField steps over the field's data according to its wire type.
                        // Nothing of it is stored, so writing the object back out drops any
                        // unknown fields it arrived with.
                        source.SkipField();
                        continue;
                }
            }
            // This branch is reached when the body had no fields at all, for example a zero-length
            // sub-message. The method then returns a new CallResultMessage with clearLocalData
            // false and with whatever nested members its constructor sets.
            if (value == null)
            {
                value = new global::Belsavel.Core.API.CallResultMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes CategorySlotMessage: 1 name, 2 image, 3 the category/subcategory pairs, one
        /// length-prefixed entry per pair in array order. Null strings and null pairs are left out.
        /// </summary>
        private static void Write(global::Belsavel.Market.CategorySlotMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // The same exact-type rule applies here as in every writer in this class. A null value
            // throws when GetType is called, before any bytes are written.
            if (value.GetType() != typeof(global::Belsavel.Market.CategorySlotMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Market.CategorySlotMessage), value.GetType());
            }
            // name and image are left out when null, so a reader merging this slot keeps whatever
            // strings it already held. A non-null string goes out as UTF-8 bytes behind a length
            // prefix, with key byte 10 for name and 18 for image.
            string name = value.name;
            if (name != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(name, dest);
            }
            string image = value.image;
            if (image != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(image, dest);
            }
            global::Belsavel.Market.CategorySubcategoryPairMessage[] categorySubcategoryPairs = value.categorySubcategoryPairs;
            // A null array writes nothing for field 3, and so does an empty array. The two cannot
            // be told apart after a round trip, and in both cases the reader leaves
            // categorySubcategoryPairs as it was.
            if (categorySubcategoryPairs != null)
            {
                foreach (global::Belsavel.Market.CategorySubcategoryPairMessage item in categorySubcategoryPairs)
                {
                    // Null entries are dropped rather than written as empty messages. Writing [p0,
                    // null, p1] produces two field 3 entries that read back as a two-element
                    // array, so every index after the null shifts down by one.
                    if (item == null)
                    {
                        continue;
                    }
                    // Each pair is its own length-delimited field 3 with key byte 26, not one
                    // packed block. A pair with category 3 and subcategory 7 goes out as 26, then
                    // length 4, then the pair bytes 8, 3, 16, 7.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        /// <summary>
        /// Reads CategorySlotMessage. Pairs read from the wire are appended after any pairs already
        /// in categorySubcategoryPairs, so two runs of field 3 add up instead of replacing each
        /// other.
        /// </summary>
        private static global::Belsavel.Market.CategorySlotMessage Read(global::Belsavel.Market.CategorySlotMessage value, global::ProtoBuf.ProtoReader source)
        {
            // value may be an existing slot being merged into, or null, in which case the slot is
            // created on the first field read. Fields 1 and 2 replace their strings, while field 3
            // grows the pair array.
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Market.CategorySlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // ReadString consumes the length prefix and the string bytes itself. A
                            // null result leaves the current name in place, and the same rule
                            // holds for image in the next case.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.name = text;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Market.CategorySlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.image = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Market.CategorySlotMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The existing array is captured before any entries are read, and a
                            // new merged array replaces it at the end. The old array object itself
                            // is never modified, so other code holding a reference to it sees no
                            // change.
                            global::Belsavel.Market.CategorySubcategoryPairMessage[] existing = value.categorySubcategoryPairs;
                            List<global::Belsavel.Market.CategorySubcategoryPairMessage> readItems = new List<global::Belsavel.Market.CategorySubcategoryPairMessage>();
                            // FieldNumber holds the number from the header just read, 3 here. It
                            // is saved so the loop below can recognise further entries of the same
                            // field.
                            int fieldNumber = source.FieldNumber;
                            // The do-while reads a whole run of consecutive field 3 entries in one
                            // pass. TryReadFieldHeader reads the next header only when it carries
                            // the same number, and otherwise leaves it for the outer loop. A
                            // later, non-adjacent field 3 re-enters this case and appends again.
                            do
                            {
                                global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes every entry a new
                                // CategorySubcategoryPairMessage. Incoming entries are never
                                // merged into the existing pairs at the same index.
                                global::Belsavel.Market.CategorySubcategoryPairMessage item = Read((global::Belsavel.Market.CategorySubcategoryPairMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                readItems.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // Worked example: with two existing pairs and three read in this run,
                            // count is 2 and the new array has 5 slots. The existing pairs fill
                            // indexes 0 and 1, and the new ones fill indexes 2 to 4 in wire order.
                            int count = existing == null ? 0 : existing.Length;
                            global::Belsavel.Market.CategorySubcategoryPairMessage[] array = new global::Belsavel.Market.CategorySubcategoryPairMessage[count + readItems.Count];
                            // Skipping the copy when count is 0 also covers a null existing array,
                            // because CopyTo cannot be called on a null array.
                            if (count != 0)
                            {
                                existing.CopyTo(array, 0);
                            }
                            readItems.CopyTo(array, count);
                            value.categorySubcategoryPairs = array;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Market.CategorySlotMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty slot body still yields an instance, with name, image and
            // categorySubcategoryPairs as its constructor leaves them.
            if (value == null)
            {
                value = new global::Belsavel.Market.CategorySlotMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes CategorySubcategoryPairMessage: category and subcategory always go out, even when
        /// zero.
        /// </summary>
        private static void Write(global::Belsavel.Market.CategorySubcategoryPairMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact-type guard again: a subclass of the pair message is refused before anything is
            // written.
            if (value.GetType() != typeof(global::Belsavel.Market.CategorySubcategoryPairMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Market.CategorySubcategoryPairMessage), value.GetType());
            }
            // Both ints are varints, with key bytes 8 and 16, so a pair of zeros is four bytes. A
            // negative category or subcategory is sign-extended by WriteInt32 and takes ten bytes
            // for its value.
            int category = value.category;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(category, dest);
            int subcategory = value.subcategory;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(subcategory, dest);
        }
        /// <summary>
        /// Fields may arrive in any order; for both ints the last value read wins.
        /// </summary>
        private static global::Belsavel.Market.CategorySubcategoryPairMessage Read(global::Belsavel.Market.CategorySubcategoryPairMessage value, global::ProtoBuf.ProtoReader source)
        {
            // Like the other readers, this one returns an instance even for an empty pair body,
            // with category and subcategory at 0, and unknown fields inside a pair are skipped.
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Market.CategorySubcategoryPairMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // A negative value written as ten bytes by WriteInt32 reads back here
                            // to the same int.
                            int category = source.ReadInt32();
                            value.category = category;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Market.CategorySubcategoryPairMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int subcategory = source.ReadInt32();
                            value.subcategory = subcategory;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Market.CategorySubcategoryPairMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Market.CategorySubcategoryPairMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes CellBoardItemMessage as fields 1 to 31. Every int, long and bool goes out even
        /// when it holds its default; strings, nested messages and array entries only when they are
        /// not null.
        /// </summary>
        private static void Write(global::Belsavel.Items.CellBoardItemMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Items.CellBoardItemMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.CellBoardItemMessage), value.GetType());
            }
            // Scalars are written unconditionally, so an item whose members all hold their
            // defaults still costs 55 bytes. There are 22 scalar fields: 11 numbered 15 or lower
            // with one-byte keys and 11 numbered 16 or higher with two-byte keys, each followed by
            // a one-byte zero.
            int itemId = value.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            int minLevel = value.minLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(minLevel, dest);
            // namePlural, prefabName and thumbnail are the only single string members. Each is
            // skipped when null and otherwise sent as a length-delimited field.
            string namePlural = value.namePlural;
            if (namePlural != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(namePlural, dest);
            }
            int category = value.category;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(category, dest);
            int subCategory = value.subCategory;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(subCategory, dest);
            int width = value.width;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(width, dest);
            int height = value.height;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(height, dest);
            string prefabName = value.prefabName;
            if (prefabName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(prefabName, dest);
            }
            // Each non-null behaviour is its own field 9 entry, in array order. Nulls are skipped,
            // so ["a", null, "b"] arrives as a two-element array.
            string[] behaviours = value.behaviours;
            if (behaviours != null)
            {
                foreach (string item in behaviours)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
            int maturity = value.maturity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maturity, dest);
            int income = value.income;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(income, dest);
            int flags = value.flags;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(flags, dest);
            string thumbnail = value.thumbnail;
            if (thumbnail != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(thumbnail, dest);
            }
            int sellingPrice = value.sellingPrice;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(sellingPrice, dest);
            int cost = value.cost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(cost, dest);
            // favorCost is field 16, the first whose key needs two bytes, because 16 << 3 is 128,
            // one more than the largest one-byte varint. Every later field pays the same extra key
            // byte.
            int favorCost = value.favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(favorCost, dest);
            int presaleCost = value.presaleCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(presaleCost, dest);
            // costCurrencyGroup, field 18, is the first nested message. When it is null the field
            // is left out entirely, and a merging reader keeps its current group.
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage costCurrencyGroup = value.costCurrencyGroup;
            if (costCurrencyGroup != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_costCurrencyGroup = global::ProtoBuf.ProtoWriter.StartSubItem(costCurrencyGroup, dest);
                Write(costCurrencyGroup, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_costCurrencyGroup, dest);
            }
            int requirementItemId = value.requirementItemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(requirementItemId, dest);
            int group = value.group;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(group, dest);
            int subgroup = value.subgroup;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(subgroup, dest);
            int buildMaturity = value.buildMaturity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(buildMaturity, dest);
            int maxAllowed = value.maxAllowed;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxAllowed, dest);
            int buildFertilizeCost = value.buildFertilizeCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(buildFertilizeCost, dest);
            int storageType = value.storageType;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(storageType, dest);
            // storageType, field 25, is always sent, but the storage message, field 26, only when
            // it is non-null. A reader can therefore receive a storage type with no storage body.
            global::Belsavel.Items.StorageItemMessage storage = value.storage;
            if (storage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_storage = global::ProtoBuf.ProtoWriter.StartSubItem(storage, dest);
                Write(storage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_storage, dest);
            }
            // releaseEndTime is a 64-bit varint. Values up to 127 take one byte and each further 7
            // bits of magnitude adds one more, so a positive value just under 2^40 takes six
            // bytes.
            long releaseEndTime = value.releaseEndTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(releaseEndTime, dest);
            // The bool goes out as varint 0 or 1 after a two-byte key, so it costs three bytes
            // whichever value it holds.
            bool isLimitedTimeItem = value.isLimitedTimeItem;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isLimitedTimeItem, dest);
            // parts and entities are repeated nested messages, with each non-null element written
            // as its own length-delimited field in array order. A null array and an array of only
            // nulls both produce no bytes for the field.
            global::Belsavel.Items.ItemPartMessage[] parts = value.parts;
            if (parts != null)
            {
                foreach (global::Belsavel.Items.ItemPartMessage item in parts)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            global::Belsavel.Items.EntityMessage[] entities = value.entities;
            if (entities != null)
            {
                foreach (global::Belsavel.Items.EntityMessage item in entities)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            // rewardItem, field 31, is the last field. Like the other nested members it is omitted
            // when null, so a reader merging the item leaves its rewardItem unchanged.
            global::Belsavel.Items.RewardItemMessage rewardItem = value.rewardItem;
            if (rewardItem != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_rewardItem = global::ProtoBuf.ProtoWriter.StartSubItem(rewardItem, dest);
                Write(rewardItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_rewardItem, dest);
            }
        }
        /// <summary>
        /// Reads CellBoardItemMessage. Scalars take the last value read, nested messages are merged
        /// into the current ones, and the repeated fields 9, 29 and 30 are appended to the existing
        /// arrays.
        /// </summary>
        private static global::Belsavel.Items.CellBoardItemMessage Read(global::Belsavel.Items.CellBoardItemMessage value, global::ProtoBuf.ProtoReader source)
        {
            // Fields are dispatched one at a time in whatever order they arrive. The switch covers
            // 1 to 31 and sends every other number to SkipField.
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int itemId = source.ReadInt32();
                            value.itemId = itemId;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int minLevel = source.ReadInt32();
                            value.minLevel = minLevel;
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // A string field replaces its member only when ReadString returns
                            // non-null. The same rule applies to prefabName in case 8 and
                            // thumbnail in case 13.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.namePlural = text;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int category = source.ReadInt32();
                            value.category = category;
                            continue;
                        }
                    case 5:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int subCategory = source.ReadInt32();
                            value.subCategory = subCategory;
                            continue;
                        }
                    case 6:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int width = source.ReadInt32();
                            value.width = width;
                            continue;
                        }
                    case 7:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int height = source.ReadInt32();
                            value.height = height;
                            continue;
                        }
                    case 8:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.prefabName = text;
                            }
                            continue;
                        }
                    case 9:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // Behaviours are read as plain strings, one per field 9 entry, and
                            // appended. With an existing ["a"] and a run of two entries, the
                            // result is a three-element array with "a" first.
                            string[] existing = value.behaviours;
                            List<string> readItems = new List<string>();
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                // There is no StartSubItem here because a string's length prefix
                                // is handled inside ReadString itself.
                                readItems.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            int count = existing == null ? 0 : existing.Length;
                            string[] array = new string[count + readItems.Count];
                            if (count != 0)
                            {
                                existing.CopyTo(array, 0);
                            }
                            readItems.CopyTo(array, count);
                            value.behaviours = array;
                            continue;
                        }
                    case 10:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int maturity = source.ReadInt32();
                            value.maturity = maturity;
                            continue;
                        }
                    case 11:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int income = source.ReadInt32();
                            value.income = income;
                            continue;
                        }
                    case 12:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int flags = source.ReadInt32();
                            value.flags = flags;
                            continue;
                        }
                    case 13:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.thumbnail = text;
                            }
                            continue;
                        }
                    case 14:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int sellingPrice = source.ReadInt32();
                            value.sellingPrice = sellingPrice;
                            continue;
                        }
                    case 15:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int cost = source.ReadInt32();
                            value.cost = cost;
                            continue;
                        }
                    case 16:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int favorCost = source.ReadInt32();
                            value.favorCost = favorCost;
                            continue;
                        }
                    case 17:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int presaleCost = source.ReadInt32();
                            value.presaleCost = presaleCost;
                            continue;
                        }
                    case 18:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The current costCurrencyGroup is passed into its Read so that an
                            // incoming group is layered onto it. The member is replaced only when
                            // that Read returns non-null.
                            global::Belsavel.Currency.GameCurrencyAmountGroupMessage existing = value.costCurrencyGroup;
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Currency.GameCurrencyAmountGroupMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (read != null)
                            {
                                value.costCurrencyGroup = read;
                            }
                            continue;
                        }
                    case 19:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int requirementItemId = source.ReadInt32();
                            value.requirementItemId = requirementItemId;
                            continue;
                        }
                    case 20:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int group = source.ReadInt32();
                            value.group = group;
                            continue;
                        }
                    case 21:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int subgroup = source.ReadInt32();
                            value.subgroup = subgroup;
                            continue;
                        }
                    case 22:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int buildMaturity = source.ReadInt32();
                            value.buildMaturity = buildMaturity;
                            continue;
                        }
                    case 23:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int maxAllowed = source.ReadInt32();
                            value.maxAllowed = maxAllowed;
                            continue;
                        }
                    case 24:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int buildFertilizeCost = source.ReadInt32();
                            value.buildFertilizeCost = buildFertilizeCost;
                            continue;
                        }
                    case 25:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int storageType = source.ReadInt32();
                            value.storageType = storageType;
                            continue;
                        }
                    case 26:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // Storage follows the same merge rule: the existing StorageItemMessage
                            // is read into, not discarded, before the result is stored back.
                            global::Belsavel.Items.StorageItemMessage existing = value.storage;
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Items.StorageItemMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (read != null)
                            {
                                value.storage = read;
                            }
                            continue;
                        }
                    case 27:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // This reads a signed 64-bit varint, matching the WriteInt64 used for
                            // field 27 by the writer.
                            long releaseEndTime = source.ReadInt64();
                            value.releaseEndTime = releaseEndTime;
                            continue;
                        }
                    case 28:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // As in every scalar case, a repeated field 28 leaves the last value
                            // read.
                            bool isLimitedTimeItem = source.ReadBoolean();
                            value.isLimitedTimeItem = isLimitedTimeItem;
                            continue;
                        }
                    case 29:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Items.ItemPartMessage[] existing = value.parts;
                            List<global::Belsavel.Items.ItemPartMessage> readItems = new List<global::Belsavel.Items.ItemPartMessage>();
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each part is read into a fresh instance and never merged with
                                // the part already stored at the same index.
                                global::Belsavel.Items.ItemPartMessage item = Read((global::Belsavel.Items.ItemPartMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                readItems.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // count treats a null parts array as empty. A run of 2 new parts after
                            // 3 existing ones yields a 5-element array, with the new parts at
                            // indexes 3 and 4.
                            int count = existing == null ? 0 : existing.Length;
                            global::Belsavel.Items.ItemPartMessage[] array = new global::Belsavel.Items.ItemPartMessage[count + readItems.Count];
                            if (count != 0)
                            {
                                existing.CopyTo(array, 0);
                            }
                            readItems.CopyTo(array, count);
                            value.parts = array;
                            continue;
                        }
                    case 30:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Items.EntityMessage[] existing = value.entities;
                            List<global::Belsavel.Items.EntityMessage> readItems = new List<global::Belsavel.Items.EntityMessage>();
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Entities follow the same pattern as parts: each is read into a
                                // fresh instance and appended after the existing array.
                                global::Belsavel.Items.EntityMessage item = Read((global::Belsavel.Items.EntityMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                readItems.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            int count = existing == null ? 0 : existing.Length;
                            global::Belsavel.Items.EntityMessage[] array = new global::Belsavel.Items.EntityMessage[count + readItems.Count];
                            if (count != 0)
                            {
                                existing.CopyTo(array, 0);
                            }
                            readItems.CopyTo(array, count);
                            value.entities = array;
                            continue;
                        }
                    case 31:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Items.CellBoardItemMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // rewardItem merges into the existing reward in the same way as
                            // storage and costCurrencyGroup.
                            global::Belsavel.Items.RewardItemMessage existing = value.rewardItem;
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Items.RewardItemMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (read != null)
                            {
                                value.rewardItem = read;
                            }
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Items.CellBoardItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // With an empty body, the result has its scalars at 0 or false, and its strings,
            // arrays and nested messages as the parameterless constructor leaves them.
            if (value == null)
            {
                value = new global::Belsavel.Items.CellBoardItemMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes CellChangeEventMessage: 1 the shared change event header, 2 cellId. cellId is an
        /// unsigned varint, so the reader has to use ReadUInt64 to get the same value back.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.CellChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.CellChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.CellChangeEventMessage), value.GetType());
            }
            // The member named ChangeEventMessage shares the name of its type. The Write call
            // binds to the ChangeEventMessage overload in this class, which sends version and
            // time.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = value.ChangeEventMessage;
            if (ChangeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_ChangeEventMessage = global::ProtoBuf.ProtoWriter.StartSubItem(ChangeEventMessage, dest);
                Write(ChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // cellId is written with WriteUInt64, so values above long.MaxValue round-trip
            // unchanged. Values up to 127 take one byte and the largest take ten.
            ulong cellId = value.cellId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(cellId, dest);
        }
        /// <summary>
        /// Reads CellChangeEventMessage. The nested header is merged into the existing one, as with
        /// the other change events.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.CellChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.CellChangeEventMessage value, global::ProtoBuf.ProtoReader source)
        {
            // The reader loop has the same shape as the others. Field 1 is framed as a sub-item
            // and merged, field 2 is a bare varint, and anything else is skipped.
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage existing = value.ChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The ChangeEventMessage Read in this class returns an instance even
                            // for an empty body. A zero-length field 1 therefore still sets a
                            // header with version and time 0 when none was present.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage read = Read(existing, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            if (read != null)
                            {
                                value.ChangeEventMessage = read;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // This reads unsigned to match WriteUInt64, and the last field 2 read
                            // wins.
                            ulong cellId = source.ReadUInt64();
                            value.cellId = cellId;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // With no fields at all, the event comes back with cellId 0 and whatever header its
            // constructor sets.
            if (value == null)
            {
                value = new global::Belsavel.Core.ChangeEvents.CellChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes CellMessage as fields 1 to 10, all of them always written. cellId goes out
        /// unsigned; startTime is a 64-bit varint, and a negative int such as x = -1 costs ten
        /// bytes.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.CellMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // Subtypes of CellMessage are refused here too, and a null value throws at GetType.
            if (value.GetType() != typeof(global::Belsavel.CellBoard.CellMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.CellMessage), value.GetType());
            }
            ulong cellId = value.cellId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt64(cellId, dest);
            // Every member is written whatever its value, so a CellMessage of all zeros costs 20
            // bytes: ten one-byte keys, because every field number is below 16, each followed by a
            // one-byte zero.
            int itemId = value.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            int x = value.x;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(x, dest);
            int z = value.z;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(z, dest);
            int rotation = value.rotation;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(rotation, dest);
            int flags = value.flags;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(flags, dest);
            // startTime is field 7 and a 64-bit varint. A value such as 1,000,000 fits in 20 bits
            // and therefore takes three bytes.
            long startTime = value.startTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(startTime, dest);
            int craftId = value.craftId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(craftId, dest);
            int secondaryItemId = value.secondaryItemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(secondaryItemId, dest);
            int limitedTimeSpaceId = value.limitedTimeSpaceId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(limitedTimeSpaceId, dest);
        }
        /// <summary>
        /// Fields may arrive in any order and may repeat; the last value read wins.
        /// </summary>
        private static global::Belsavel.CellBoard.CellMessage Read(global::Belsavel.CellBoard.CellMessage value, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // cellId is read unsigned, mirroring the writer, so the full ulong
                            // range comes back intact.
                            ulong cellId = source.ReadUInt64();
                            value.cellId = cellId;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int itemId = source.ReadInt32();
                            value.itemId = itemId;
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // x and z are plain int32 varints, and negative coordinates read back
                            // exactly as written.
                            int x = source.ReadInt32();
                            value.x = x;
                            continue;
                        }
                    case 4:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int z = source.ReadInt32();
                            value.z = z;
                            continue;
                        }
                    case 5:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int rotation = source.ReadInt32();
                            value.rotation = rotation;
                            continue;
                        }
                    case 6:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int flags = source.ReadInt32();
                            value.flags = flags;
                            continue;
                        }
                    case 7:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            long startTime = source.ReadInt64();
                            value.startTime = startTime;
                            continue;
                        }
                    case 8:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int craftId = source.ReadInt32();
                            value.craftId = craftId;
                            continue;
                        }
                    case 9:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int secondaryItemId = source.ReadInt32();
                            value.secondaryItemId = secondaryItemId;
                            continue;
                        }
                    case 10:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CellMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int limitedTimeSpaceId = source.ReadInt32();
                            value.limitedTimeSpaceId = limitedTimeSpaceId;
                            continue;
                        }
                    // Unknown numbers, including any above 10, are skipped after the cell is
                    // created, so they never stop the cell from being read.
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.CellBoard.CellMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.CellBoard.CellMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes ChangeEventMessage, the header every change event carries as its field 1: 1
        /// version as an unsigned varint, 2 time as a 64-bit varint. Both are written even when
        /// zero.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.ChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.ChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.ChangeEventMessage), value.GetType());
            }
            // version is a uint written as an unsigned varint. A version of 300 takes two bytes,
            // and uint.MaxValue takes five.
            uint version = value.version;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(version, dest);
            // time is sent with WriteInt64 even when zero, so a merging reader always takes the
            // sender's time.
            long time = value.time;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(time, dest);
        }
        /// <summary>
        /// Reads ChangeEventMessage. A header with neither field still yields an instance, with
        /// version and time left at 0.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.ChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.ChangeEventMessage value, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // ReadUInt32 mirrors WriteUInt32, so versions above int.MaxValue read
                            // back unchanged.
                            uint version = source.ReadUInt32();
                            value.version = version;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // time is read as a signed 64-bit varint, and repeated field 2 entries
                            // leave the last one.
                            long time = source.ReadInt64();
                            value.time = time;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes ChangeEventMessageList: each entry of changeEvents becomes its own length-
        /// prefixed field 1, in array order, which is the order the reader above appends them in.
        /// Null entries and a null array write nothing.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.ChangeEventMessageList value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.ChangeEventMessageList))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.ChangeEventMessageList), value.GetType());
            }
            // changeEvents is typed SelfDescribingProtobufMessage[], so each element is written
            // through the SelfDescribingProtobufMessage overload chosen at compile time, whatever
            // concrete event type it holds.
            SelfDescribingProtobufMessage[] changeEvents = value.changeEvents;
            if (changeEvents != null)
            {
                // Null entries are skipped, so [e0, null, e1] goes out as two field 1 entries. A
                // null or empty array leaves the list body at zero bytes.
                foreach (SelfDescribingProtobufMessage item in changeEvents)
                {
                    if (item == null)
                    {
                        continue;
                    }
                    // Each event is its own length-delimited field 1 with key byte 10, the usual
                    // protobuf form for a repeated message, so a reader sees one sub-item per
                    // event.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
