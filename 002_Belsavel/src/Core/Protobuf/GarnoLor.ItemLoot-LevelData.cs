/*
 * Converts several game message types to and from the protobuf wire format by hand, as one part of
 * a TypeModel partial class whose Read and Write overloads are chosen by the static type of the
 * message argument. Each Write emits fields in ascending field-number order. It writes integer and
 * boolean fields whether or not they are zero, skips null strings and null collections, and frames
 * each nested message with StartSubItem and EndSubItem around the matching Write overload. Each
 * Read loops over field headers until the reader reports zero, creates its target lazily,
 * registers it with NoteObject, and fills in an object passed in rather than replacing it.
 * Repeated fields are appended to what the object already holds, and unlisted field numbers are
 * skipped so the rest of the message still loads.
 */
namespace Belsavel.Core.Protobuf
{
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;

    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Reads an item loot message field by field. Passing null yields a new instance. Passing
        /// an existing instance changes only the fields present in the stream and leaves the others
        /// as they were. Every case ends with continue, so the code after the switch runs only for
        /// field numbers the switch does not list.
        /// </summary>
        private static Belsavel.Loot.ItemLootMessage Read(Belsavel.Loot.ItemLootMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
            // the loop. A positive result is the field number, and the reader keeps the wire type
            // for the read that follows.
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Loot.ItemLootMessage message;
                int value;
                switch (header)
                {
                    case 1:
                    {
                        // The object is created only when the first field arrives. NoteObject
                        // registers it with the reader at once, so the reader's object tracking
                        // sees the same instance the fields are written into. Every case repeats
                        // this check because any field may come first.
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.id = value;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.itemId = value;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.secondaryItemId = value;
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // A null from ReadString leaves the current changeEvent in place instead
                        // of clearing it.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            obj.changeEvent = str;
                        }
                        continue;
                    }
                    case 5:
                    {
                        // The old array length, used both as the size of the copied prefix and as
                        // the offset where the newly read values begin.
                        int existingLength;
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Repeated field 5 is appended to the array the object already holds
                        // instead of replacing it. For example, an existing [4, 7] followed by
                        // stream values 9 and 12 becomes [4, 7, 9, 12].
                        int[] values = obj.activeQuestIds;
                        List<int> list = new List<int>();
                        // Both encodings are accepted. A length-delimited wire type means the
                        // values are packed into one block and read until the block is used up. A
                        // varint wire type means each value carries its own header.
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue stays true while bytes remain in the packed block, so a
                            // block of length zero adds no values but still ends cleanly with
                            // EndSubItem.
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            // value holds the field number here, so TryReadFieldHeader consumes
                            // the next header only when it repeats field 5. Any other header is
                            // left for the outer loop to read.
                            value = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(value));
                        }
                        int[] array = values;
                        if (values == null)
                        {
                            existingLength = 0;
                        }
                        else
                        {
                            existingLength = array.Length;
                        }
                        // value is reused once more and now holds the old length, which is the
                        // index where the new values start in the merged array.
                        value = existingLength;
                        // The merged array is always newly allocated, so the array held before the
                        // read is never written to. With no prior array and three values read, the
                        // length is 0 + 3 = 3 and the copy of old values is skipped.
                        int[] destinationArray = new int[existingLength + list.Count];
                        if (value != 0)
                        {
                            values.CopyTo(destinationArray, 0);
                        }
                        // The values just read go after the old ones, starting at index
                        // existingLength.
                        list.CopyTo(destinationArray, value);
                        values = destinationArray;
                        if (values != null)
                        {
                            obj.activeQuestIds = values;
                        }
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.startTime = value;
                        continue;
                    }
                    case 7:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.endTime = value;
                        continue;
                    }
                    case 8:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // minLevel and maxLevel are stored exactly as read. Nothing here checks
                        // that one is below the other.
                        value = source.ReadInt32();
                        obj.minLevel = value;
                        continue;
                    }
                    case 9:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.maxLevel = value;
                        continue;
                    }
                    case 10:
                    {
                        int existingLength;
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Field 10 is a repeated string, and protobuf has no packed form for
                        // strings, so there is no length-delimited branch like the one for field
                        // 5. Each value arrives with its own header, and ReadString consumes its
                        // own length-prefixed payload.
                        string[] keys = obj.lootEntryKeys;
                        List<string> readKeys = new List<string>();
                        // The field number is kept so the loop below stops at the first header
                        // that is not another field 10.
                        value = source.FieldNumber;
                        do
                        {
                            readKeys.Add(source.ReadString());
                        }
                        while (source.TryReadFieldHeader(value));
                        string[] existing = keys;
                        if (keys == null)
                        {
                            existingLength = 0;
                        }
                        else
                        {
                            existingLength = existing.Length;
                        }
                        value = existingLength;
                        // Old keys come first and the keys just read follow. With one existing key
                        // and two read, the merged array has three entries, and the read keys sit
                        // at indexes 1 and 2.
                        string[] merged = new string[existingLength + readKeys.Count];
                        if (value != 0)
                        {
                            keys.CopyTo(merged, 0);
                        }
                        readKeys.CopyTo(merged, value);
                        keys = merged;
                        if (keys != null)
                        {
                            obj.lootEntryKeys = keys;
                        }
                        continue;
                    }
                    case 11:
                        if (obj == null)
                        {
                            message = new Belsavel.Loot.ItemLootMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.activeWorldEventId = value;
                        continue;
                }
                // Reached only for unlisted field numbers. The object is still created here, so a
                // stream holding nothing but unknown fields still yields an instance. SkipField
                // then discards the payload according to its wire type.
                if (obj == null)
                {
                    message = new Belsavel.Loot.ItemLootMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            // An empty stream never enters the loop, so the instance is created here. A caller
            // that passes null therefore always gets a non-null result.
            if (obj == null)
            {
                Belsavel.Loot.ItemLootMessage result = new Belsavel.Loot.ItemLootMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes an item message. obj must not be null, because GetType is called on it before
        /// anything else. The exact-type comparison sends any subclass instance to
        /// ThrowUnexpectedSubtype, so only objects of exactly this type are written.
        /// </summary>
        private static void Write(Belsavel.Items.ItemMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Items.ItemMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemMessage), obj.GetType());
            }
            // Integer fields are written even when zero, so each one costs at least two bytes: one
            // header byte and one varint byte. A negative int32 takes ten varint bytes in
            // protobuf.
            int itemId = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            string name = obj.name;
            // A null name writes nothing. On read, the member then keeps whatever value the target
            // object already had.
            if (name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(name, dest);
            }
            int quantity = obj.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, dest);
            string icon = obj.icon;
            if (icon != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(icon, dest);
            }
            string labelReplacement = obj.labelReplacement;
            if (labelReplacement != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(labelReplacement, dest);
            }
            int bonusAmount = obj.bonusAmount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(bonusAmount, dest);
        }

        /// <summary>
        /// Mirrors the Write above: fields 1 to 6 map to the same members. Changing a field number
        /// on one side needs the same change on the other, or the value will be skipped as unknown.
        /// </summary>
        private static Belsavel.Items.ItemMessage Read(Belsavel.Items.ItemMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Items.ItemMessage message;
                int value;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.itemId = value;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // As with the other string fields, a null result is not assigned, so an
                        // existing name survives.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            obj.name = str;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.quantity = value;
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        string str2 = source.ReadString();
                        if (str2 != null)
                        {
                            obj.icon = str2;
                        }
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        string str3 = source.ReadString();
                        if (str3 != null)
                        {
                            obj.labelReplacement = str3;
                        }
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.bonusAmount = value;
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Items.ItemMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Items.ItemMessage result = new Belsavel.Items.ItemMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Both fields are always written, so even an all-zero part serializes to four bytes: two
        /// one-byte headers and two one-byte zero varints.
        /// </summary>
        private static void Write(Belsavel.Items.ItemPartMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Items.ItemPartMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemPartMessage), obj.GetType());
            }
            int partId = obj.partId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(partId, dest);
            int quantity = obj.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, dest);
        }

        /// <summary>
        /// A scalar field that appears more than once in the stream overwrites the earlier value,
        /// so the last occurrence wins.
        /// </summary>
        private static Belsavel.Items.ItemPartMessage Read(Belsavel.Items.ItemPartMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Items.ItemPartMessage message;
                int value;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemPartMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.partId = value;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemPartMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.quantity = value;
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Items.ItemPartMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Items.ItemPartMessage result = new Belsavel.Items.ItemPartMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Produces the same byte layout as the part writer above, two varint fields numbered 1 and
        /// 2, so the two types differ only in member names and not on the wire.
        /// </summary>
        private static void Write(Belsavel.Items.ItemQuantityMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Items.ItemQuantityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemQuantityMessage), obj.GetType());
            }
            int itemId = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            int quantity = obj.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(quantity, dest);
        }

        /// <summary>
        /// Any field number other than 1 or 2 goes to SkipField, so data carrying extra fields
        /// still reads without error.
        /// </summary>
        private static Belsavel.Items.ItemQuantityMessage Read(Belsavel.Items.ItemQuantityMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Items.ItemQuantityMessage message;
                int value;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemQuantityMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.itemId = value;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemQuantityMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.quantity = value;
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Items.ItemQuantityMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Items.ItemQuantityMessage result = new Belsavel.Items.ItemQuantityMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes a requirement component. Each element of requirements becomes its own field-1
        /// entry in length-delimited form. A null list and an empty list both write nothing, and
        /// reading that back leaves requirements as it was on the target, which is null on a
        /// freshly created object.
        /// </summary>
        private static void Write(Belsavel.EntityComponentSystem.ItemRequirementComponentMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.EntityComponentSystem.ItemRequirementComponentMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.EntityComponentSystem.ItemRequirementComponentMessage), obj.GetType());
            }
            List<Belsavel.Core.ItemRequirementMessage> requirements = obj.requirements;
            if (requirements != null)
            {
                foreach (Belsavel.Core.ItemRequirementMessage current in requirements)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    // StartSubItem and EndSubItem bracket the nested Write so the writer can put
                    // the length of the nested bytes in front of them.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    // The overload for a single requirement calls GetType on its argument, so
                    // every element in the list must be non-null.
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a requirement component. Each field-1 entry is one nested requirement, and the
        /// entries are added to the component's existing list when it has one.
        /// </summary>
        private static Belsavel.EntityComponentSystem.ItemRequirementComponentMessage Read(Belsavel.EntityComponentSystem.ItemRequirementComponentMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.EntityComponentSystem.ItemRequirementComponentMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.EntityComponentSystem.ItemRequirementComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // An existing list is filled in place. A new list is made only when the
                        // object holds none, and original remembers which case applies.
                        List<Belsavel.Core.ItemRequirementMessage> list = obj.requirements;
                        List<Belsavel.Core.ItemRequirementMessage> original = list;
                        if (list == null)
                        {
                            list = new List<Belsavel.Core.ItemRequirementMessage>();
                        }
                        // Kept so TryReadFieldHeader takes consecutive field-1 headers in this
                        // loop and hands any other header back to the outer loop.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<Belsavel.Core.ItemRequirementMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Reading with a null target makes a fresh requirement for each entry,
                            // so separate entries never merge into one object.
                            Belsavel.Core.ItemRequirementMessage item = Read((Belsavel.Core.ItemRequirementMessage)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // original becomes null when the existing list was reused, because that
                        // list already holds the additions. Otherwise it becomes the new list,
                        // which is then assigned. For example, an object with 2 requirements that
                        // reads 3 entries ends with 5 in the same list instance.
                        original = (object)original == (object)list ? null : list;
                        if (original != null)
                        {
                            obj.requirements = original;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.EntityComponentSystem.ItemRequirementComponentMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.EntityComponentSystem.ItemRequirementComponentMessage result = new Belsavel.EntityComponentSystem.ItemRequirementComponentMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes all three counts unconditionally. No relation between requiredCount and
        /// fulfilledCount is checked here or in the matching Read.
        /// </summary>
        private static void Write(Belsavel.Core.ItemRequirementMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Core.ItemRequirementMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ItemRequirementMessage), obj.GetType());
            }
            int itemId = obj.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            int requiredCount = obj.requiredCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(requiredCount, dest);
            int fulfilledCount = obj.fulfilledCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(fulfilledCount, dest);
        }

        /// <summary>
        /// Reads a single requirement. It is called with a null target by the component reader,
        /// once for each sub-item, so it normally creates a new instance each time.
        /// </summary>
        private static Belsavel.Core.ItemRequirementMessage Read(Belsavel.Core.ItemRequirementMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Core.ItemRequirementMessage message;
                int value;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Core.ItemRequirementMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.itemId = value;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Core.ItemRequirementMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.requiredCount = value;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Core.ItemRequirementMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        value = source.ReadInt32();
                        obj.fulfilledCount = value;
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Core.ItemRequirementMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Core.ItemRequirementMessage result = new Belsavel.Core.ItemRequirementMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes the summaries container. Each board summary is framed as a field-1 sub-message
        /// and handed to the Write overload for its element type. A null list writes nothing.
        /// </summary>
        private static void Write(Belsavel.Items.ItemSummariesMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Items.ItemSummariesMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemSummariesMessage), obj.GetType());
            }
            List<Belsavel.Items.BoardItemSummariesMessage> boardSummaries = obj.boardSummaries;
            if (boardSummaries != null)
            {
                foreach (Belsavel.Items.BoardItemSummariesMessage current in boardSummaries)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads the summaries container with the same append rules as the requirement component:
        /// an existing list grows in place, and otherwise a new list is assigned.
        /// </summary>
        private static Belsavel.Items.ItemSummariesMessage Read(Belsavel.Items.ItemSummariesMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Items.ItemSummariesMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Items.ItemSummariesMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        List<Belsavel.Items.BoardItemSummariesMessage> list = obj.boardSummaries;
                        List<Belsavel.Items.BoardItemSummariesMessage> original = list;
                        if (list == null)
                        {
                            list = new List<Belsavel.Items.BoardItemSummariesMessage>();
                        }
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<Belsavel.Items.BoardItemSummariesMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each nested entry is read into a new object because the target
                            // passed is null.
                            Belsavel.Items.BoardItemSummariesMessage item = Read((Belsavel.Items.BoardItemSummariesMessage)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            target.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Assigns only when a new list was created. A reused list already holds
                        // the added entries.
                        original = (object)original == (object)list ? null : list;
                        if (original != null)
                        {
                            obj.boardSummaries = original;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Items.ItemSummariesMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Items.ItemSummariesMessage result = new Belsavel.Items.ItemSummariesMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes the level record. Both id lists go out unpacked, with a field header before every
        /// id, so each id adds its own header byte on top of its varint.
        /// </summary>
        private static void Write(Belsavel.Levels.LevelDataMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Levels.LevelDataMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelDataMessage), obj.GetType());
            }
            int levelId = obj.levelId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(levelId, dest);
            List<int> childIds = obj.childIds;
            if (childIds != null)
            {
                // Ids are written in list order, and duplicates are written as often as they
                // appear. A null or empty list contributes no bytes.
                foreach (int current in childIds)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(current, dest);
                }
            }
            List<int> parentIds = obj.parentIds;
            if (parentIds != null)
            {
                foreach (int parentId in parentIds)
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                    ProtoBuf.ProtoWriter.WriteInt32(parentId, dest);
                }
            }
            int energyCost = obj.energyCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(energyCost, dest);
            int regionId = obj.regionId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(regionId, dest);
            int pageId = obj.pageId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(pageId, dest);
            // WriteBoolean writes the varint 1 or 0. Like the integer fields, it is written even
            // when false.
            bool sidePathLevel = obj.sidePathLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(sidePathLevel, dest);
            // Only a non-null display string is written, so a level without one ends after field
            // 7.
            string displayString = obj.displayString;
            if (displayString != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(displayString, dest);
            }
        }
    }
}
