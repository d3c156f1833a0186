/*
 * Encodes and decodes six message types with protobuf-net's ProtoWriter and ProtoReader, as static
 * Write and Read overloads on the GarnoLor type model. Each Write first rejects subclasses, then
 * emits fields in ascending field-number order. It nests sub-messages by calling the matching
 * Write overload between StartSubItem and EndSubItem. Each Read loops over field headers until the
 * reader reports zero and switches on the field number. It creates the target object lazily,
 * registering it with NoteObject before any field is assigned, and skips unknown fields. Reads
 * merge into a passed-in instance, so absent fields keep their old values, and they always return
 * a non-null object. Nested calls resolve to other overloads of this class by argument type, so
 * the field numbers and wire types here must match those overloads and whatever produces or
 * consumes the bytes.
 */
using System;
using ProtoBuf.Meta;
using System.Collections.Generic;
using ProtoBuf;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Decodes a SaveEditedLevelDataMessage from the reader's current message or sub-item. If
        /// instance is non-null, fields found on the wire overwrite its members and missing fields
        /// keep their values. Otherwise a new object is made on the first field seen.
        /// </summary>
        private static Belsavel.Puzzle.SaveEditedLevelDataMessage Read(Belsavel.Puzzle.SaveEditedLevelDataMessage instance, ProtoReader reader)
        {
            // ReadFieldHeader returns the next field number, or zero at the end of the current
            // message or sub-item, which ends the loop. Fields may arrive in any order, and a
            // repeated field is applied again, so for scalars and strings the last occurrence
            // wins.
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value;
                Belsavel.Core.API.RequestMessage value2;
                int num2;
                byte[] array;
                string textValue;
                switch (num)
                {
                    case 1:
                        // Every case repeats this lazy creation so that the first field of any
                        // kind produces the object. NoteObject registers the new object with the
                        // reader before any of its members are set.
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage2;
                            ProtoReader.NoteObject(saveEditedLevelDataMessage2 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                            instance = saveEditedLevelDataMessage2;
                        }
                        // The request is a length-delimited sub-message. StartSubItem limits the
                        // reader to its bytes, so the inner Read's header loop stops at the
                        // sub-item's end instead of running into fields of this outer message.
                        // EndSubItem must then be given the same token to restore the outer limit.
                        value = default(ProtoBuf.SubItemToken);
                        value = ProtoReader.StartSubItem(reader);
                        // The current RequestMessage is passed in, so a second field 1 merges into
                        // the first rather than replacing it. The call resolves to the
                        // RequestMessage overload by argument type.
                        value2 = Read(instance.RequestMessage, reader);
                        ProtoReader.EndSubItem(value, reader);
                        // The inner Read returns a non-null object, and this check keeps the
                        // existing reference in any other case.
                        if ((object)value2 != null)
                        {
                            instance.RequestMessage = value2;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage4;
                            ProtoReader.NoteObject(saveEditedLevelDataMessage4 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                            instance = saveEditedLevelDataMessage4;
                        }
                        // Field 2 is a plain int32 varint, so a negative levelId takes ten bytes
                        // on the wire while small positive ids take one or two.
                        num2 = reader.ReadInt32();
                        instance.levelId = num2;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage6;
                            ProtoReader.NoteObject(saveEditedLevelDataMessage6 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                            instance = saveEditedLevelDataMessage6;
                        }
                        // AppendBytes adds the incoming bytes after any bytes already in
                        // levelJson. For example, an existing 4-byte array followed by a 6-byte
                        // field 3 gives 10 bytes. A repeated field 3 therefore accumulates rather
                        // than replaces.
                        array = ProtoReader.AppendBytes(instance.levelJson, reader);
                        if (array != null)
                        {
                            instance.levelJson = array;
                        }
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage8;
                            ProtoReader.NoteObject(saveEditedLevelDataMessage8 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                            instance = saveEditedLevelDataMessage8;
                        }
                        // ReadString decodes the length-prefixed UTF-8 payload. If name arrives
                        // more than once, the last value is kept.
                        textValue = reader.ReadString();
                        if (textValue != null)
                        {
                            instance.name = textValue;
                        }
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage10;
                            ProtoReader.NoteObject(saveEditedLevelDataMessage10 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                            instance = saveEditedLevelDataMessage10;
                        }
                        textValue = reader.ReadString();
                        if (textValue != null)
                        {
                            instance.comments = textValue;
                        }
                        continue;
                }
                // Any field number outside 1 to 5 lands here. The object is still created, so a
                // message holding only unknown fields yields an instance. SkipField then consumes
                // the payload according to its wire type, so the next header is read from the
                // right position.
                if (instance == null)
                {
                    Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage12;
                    ProtoReader.NoteObject(saveEditedLevelDataMessage12 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                    instance = saveEditedLevelDataMessage12;
                }
                reader.SkipField();
            }
            // A message with no fields, such as a zero-length sub-item, never enters a case, so
            // the object is created here. Callers therefore never receive null.
            if (instance == null)
            {
                Belsavel.Puzzle.SaveEditedLevelDataMessage saveEditedLevelDataMessage14;
                ProtoReader.NoteObject(saveEditedLevelDataMessage14 = new Belsavel.Puzzle.SaveEditedLevelDataMessage(), reader);
                instance = saveEditedLevelDataMessage14;
            }
            return instance;
        }

        /// <summary>
        /// Encodes a SaveWorldMessage. The type check throws through ThrowUnexpectedSubtype for any
        /// runtime type other than exactly SaveWorldMessage, because this overload writes only that
        /// type's own members.
        /// </summary>
        private static void Write(Belsavel.Puzzle.SaveWorldMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(Belsavel.Puzzle.SaveWorldMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.SaveWorldMessage), obj.GetType());
            }

            // RequestMessage is left out entirely when null. When present, it goes out as field 1
            // with wire type String (tag byte 0x0A, from 1 << 3 | 2) followed by the nested
            // message.
            Belsavel.Core.API.RequestMessage requestMessage = obj.RequestMessage;
            if (requestMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested Write, and the length prefix is
                // settled when EndSubItem runs. The two calls must pair with the same token, and
                // no other field may be written between them.
                SubItemToken token = ProtoWriter.StartSubItem(requestMessage, writer);
                Write(requestMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // id is always written, even when zero, so the reader always sees field 2. The bytes
            // are tag 0x10 then the varint; for example, id 300 becomes 10 AC 02.
            int num = obj.id;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
            // The floats use Fixed32: tag 0x1D (3 << 3 | 5) followed by four little-endian IEEE
            // 754 bytes. That makes width cost five bytes whatever its value, and 0f is written
            // like any other value.
            float num2 = obj.width;
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(num2, writer);
            float num3 = obj.height;
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(num3, writer);
            // Strings are skipped when null, so a reader cannot tell null from a field that was
            // never set. An empty string is written as the tag followed by length zero.
            string text = obj.worldName;
            if (text != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
            string text2 = obj.minimapIcon;
            if (text2 != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(text2, writer);
            }
            // Position fields follow the same Fixed32 pattern, with tag bytes 0x3D for field 7 and
            // 0x45 for field 8.
            float num4 = obj.positionX;
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(num4, writer);
            float num5 = obj.positionY;
            ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(num5, writer);
            // levels goes out unpacked, with one header per element. Field 9 is not used here, and
            // the matching Read sends any field 9 to SkipField.
            List<int> list = obj.levels;
            if (list != null)
            {
                foreach (int item in list)
                {
                    // Field 10 with wire type Variant has the tag byte 0x50, so levels [3, 7]
                    // becomes 50 03 50 07. A null list and an empty list both write nothing and
                    // look the same to the reader.
                    ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(item, writer);
                }
            }
        }

        /// <summary>
        /// Decodes a SaveWorldMessage, merging into instance when one is given. levels is the only
        /// repeated field, and it accepts both packed and unpacked encodings.
        /// </summary>
        private static Belsavel.Puzzle.SaveWorldMessage Read(Belsavel.Puzzle.SaveWorldMessage instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value;
                Belsavel.Core.API.RequestMessage value2;
                int num2;
                float num3;
                string textValue;
                List<int> list;
                List<int> value3;
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage2;
                            ProtoReader.NoteObject(saveWorldMessage2 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage2;
                        }
                        value = default(ProtoBuf.SubItemToken);
                        value = ProtoReader.StartSubItem(reader);
                        value2 = Read(instance.RequestMessage, reader);
                        ProtoReader.EndSubItem(value, reader);
                        if ((object)value2 != null)
                        {
                            instance.RequestMessage = value2;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage4;
                            ProtoReader.NoteObject(saveWorldMessage4 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage4;
                        }
                        // A repeated field 2 overwrites id, so the last occurrence wins.
                        num2 = reader.ReadInt32();
                        instance.id = num2;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage6;
                            ProtoReader.NoteObject(saveWorldMessage6 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage6;
                        }
                        // ReadSingle consumes the four Fixed32 bytes. Each float case reuses num3
                        // and overwrites its member, so a repeated field keeps its last value.
                        num3 = reader.ReadSingle();
                        instance.width = num3;
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage8;
                            ProtoReader.NoteObject(saveWorldMessage8 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage8;
                        }
                        num3 = reader.ReadSingle();
                        instance.height = num3;
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage10;
                            ProtoReader.NoteObject(saveWorldMessage10 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage10;
                        }
                        textValue = reader.ReadString();
                        if (textValue != null)
                        {
                            instance.worldName = textValue;
                        }
                        continue;
                    case 6:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage12;
                            ProtoReader.NoteObject(saveWorldMessage12 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage12;
                        }
                        textValue = reader.ReadString();
                        if (textValue != null)
                        {
                            instance.minimapIcon = textValue;
                        }
                        continue;
                    case 7:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage14;
                            ProtoReader.NoteObject(saveWorldMessage14 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage14;
                        }
                        num3 = reader.ReadSingle();
                        instance.positionX = num3;
                        continue;
                    case 8:
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage16;
                            ProtoReader.NoteObject(saveWorldMessage16 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage16;
                        }
                        num3 = reader.ReadSingle();
                        instance.positionY = num3;
                        continue;
                    case 10:
                    {
                        // Items from every occurrence of field 10 go into one list, whether they
                        // arrive as separate varints, as packed blocks, or as a mix of the two.
                        if (instance == null)
                        {
                            Belsavel.Puzzle.SaveWorldMessage saveWorldMessage18;
                            ProtoReader.NoteObject(saveWorldMessage18 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                            instance = saveWorldMessage18;
                        }
                        // The existing list is reused when there is one, so values from earlier
                        // occurrences of field 10, or already present in a merged instance, stay
                        // and new values are appended. A new list is made only when levels is
                        // null.
                        list = instance.levels;
                        List<int> list2 = list;
                        if (list2 == null)
                        {
                            list2 = new List<int>();
                        }
                        // Unpacked form: the current header already names field 10 as a varint, so
                        // one value is read. Reading continues while the very next header is field
                        // 10 again. TryReadFieldHeader consumes the header only on a match and
                        // leaves any other header for the outer loop. For example, 50 03 50 07 50
                        // 09 yields 3, 7 and 9 in one pass.
                        if (reader.WireType != WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list2.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Packed form: a String wire type with a length, for example 52 02 03
                            // 07. StartSubItem bounds the reader to those two bytes, and
                            // HasSubValue keeps reading varints until they are used up, giving 3
                            // and 7.
                            ProtoBuf.SubItemToken token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                list2.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        // If items went into the list levels already held, that list is still
                        // attached, so value3 becomes null and the reassignment is skipped. Only a
                        // newly created list is stored back.
                        value3 = ((list2 != list) ? list2 : null);
                        if (value3 != null)
                        {
                            instance.levels = value3;
                        }
                        continue;
                    }
                }
                // Unknown fields, including field 9, are skipped after the instance is ensured, so
                // reading stays aligned with the next header.
                if (instance == null)
                {
                    Belsavel.Puzzle.SaveWorldMessage saveWorldMessage20;
                    ProtoReader.NoteObject(saveWorldMessage20 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                    instance = saveWorldMessage20;
                }
                reader.SkipField();
            }
            // With no fields at all, the loop never creates the object, so it is made here and the
            // method never returns null.
            if (instance == null)
            {
                Belsavel.Puzzle.SaveWorldMessage saveWorldMessage21;
                ProtoReader.NoteObject(saveWorldMessage21 = new Belsavel.Puzzle.SaveWorldMessage(), reader);
                instance = saveWorldMessage21;
            }
            return instance;
        }

        /// <summary>
        /// Encodes a message carrying a type-name string in field 1 and a raw byte payload in field
        /// 2, each written only when non-null. Both are length-delimited, so messageData is copied
        /// as-is behind its length. For example, three payload bytes become 12 03 followed by those
        /// bytes.
        /// </summary>
        private static void Write(SelfDescribingProtobufMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(SelfDescribingProtobufMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SelfDescribingProtobufMessage), obj.GetType());
            }

            string text = obj.messageType;
            if (text != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
            byte[] array = obj.messageData;
            if (array != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteBytes(array, writer);
            }
        }

        /// <summary>
        /// Decodes the messageType and messageData pair. messageData is kept as raw bytes and is
        /// not decoded further here.
        /// </summary>
        private static SelfDescribingProtobufMessage Read(SelfDescribingProtobufMessage instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                byte[] array;
                string textValue;
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            SelfDescribingProtobufMessage selfDescribingProtobufMessage2;
                            ProtoReader.NoteObject(selfDescribingProtobufMessage2 = new SelfDescribingProtobufMessage(), reader);
                            instance = selfDescribingProtobufMessage2;
                        }
                        // A repeated field 1 replaces messageType, so the last name wins.
                        textValue = reader.ReadString();
                        if (textValue != null)
                        {
                            instance.messageType = textValue;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            SelfDescribingProtobufMessage selfDescribingProtobufMessage4;
                            ProtoReader.NoteObject(selfDescribingProtobufMessage4 = new SelfDescribingProtobufMessage(), reader);
                            instance = selfDescribingProtobufMessage4;
                        }
                        // AppendBytes concatenates onto any existing messageData. Merging into an
                        // instance that already holds a payload, or reading field 2 twice,
                        // produces the joined bytes rather than the last payload alone.
                        array = ProtoReader.AppendBytes(instance.messageData, reader);
                        if (array != null)
                        {
                            instance.messageData = array;
                        }
                        continue;
                }
                if (instance == null)
                {
                    SelfDescribingProtobufMessage selfDescribingProtobufMessage6;
                    ProtoReader.NoteObject(selfDescribingProtobufMessage6 = new SelfDescribingProtobufMessage(), reader);
                    instance = selfDescribingProtobufMessage6;
                }
                // Fields other than 1 and 2 are consumed without effect.
                reader.SkipField();
            }
            if (instance == null)
            {
                SelfDescribingProtobufMessage selfDescribingProtobufMessage8;
                ProtoReader.NoteObject(selfDescribingProtobufMessage8 = new SelfDescribingProtobufMessage(), reader);
                instance = selfDescribingProtobufMessage8;
            }
            return instance;
        }

        /// <summary>
        /// Encodes a SellCellChangeEventMessage, which carries only a nested CellChangeEventMessage
        /// as field 1. When that member is null, nothing at all is written and the message
        /// serializes to zero bytes.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SellCellChangeEventMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(Belsavel.Core.ChangeEvents.SellCellChangeEventMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SellCellChangeEventMessage), obj.GetType());
            }

            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
            if (cellChangeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, writer);
                // Resolves to the CellChangeEventMessage overload, which writes inside the
                // length-delimited frame opened just above.
                Write(cellChangeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Decodes a SellCellChangeEventMessage. Only field 1 is recognized and all others are
        /// skipped. Because the current cellChangeEventMessage is passed to the inner Read, a
        /// second field 1 merges into the first.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SellCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.SellCellChangeEventMessage instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value;
                Belsavel.Core.ChangeEvents.CellChangeEventMessage value2;
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellCellChangeEventMessage sellCellChangeEventMessage2;
                            ProtoReader.NoteObject(sellCellChangeEventMessage2 = new Belsavel.Core.ChangeEvents.SellCellChangeEventMessage(), reader);
                            instance = sellCellChangeEventMessage2;
                        }
                        value = default(ProtoBuf.SubItemToken);
                        value = ProtoReader.StartSubItem(reader);
                        value2 = Read(instance.cellChangeEventMessage, reader);
                        ProtoReader.EndSubItem(value, reader);
                        if ((object)value2 != null)
                        {
                            instance.cellChangeEventMessage = value2;
                        }
                        continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.SellCellChangeEventMessage sellCellChangeEventMessage4;
                    ProtoReader.NoteObject(sellCellChangeEventMessage4 = new Belsavel.Core.ChangeEvents.SellCellChangeEventMessage(), reader);
                    instance = sellCellChangeEventMessage4;
                }
                reader.SkipField();
            }
            // A zero-length input still returns a new SellCellChangeEventMessage whose nested
            // message is left as the constructor sets it.
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.SellCellChangeEventMessage sellCellChangeEventMessage6;
                ProtoReader.NoteObject(sellCellChangeEventMessage6 = new Belsavel.Core.ChangeEvents.SellCellChangeEventMessage(), reader);
                instance = sellCellChangeEventMessage6;
            }
            return instance;
        }

        /// <summary>
        /// Encodes the base ChangeEventMessage (field 1, only when non-null) followed by itemId and
        /// quantity. The two ints are always written, so itemId 5 with quantity 2 adds 10 05 18 02.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage), obj.GetType());
            }

            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int num = obj.itemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
            int num2 = obj.quantity;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
        }

        /// <summary>
        /// Decodes a SellItemFromStorageChangeEventMessage, merging into instance when given. A
        /// repeated field 1 merges into the existing ChangeEventMessage, while repeated int fields
        /// keep their last value.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage Read(Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage instance, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value;
                Belsavel.Core.ChangeEvents.ChangeEventMessage value2;
                int num2;
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage sellItemFromStorageChangeEventMessage2;
                            ProtoReader.NoteObject(sellItemFromStorageChangeEventMessage2 = new Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage(), reader);
                            instance = sellItemFromStorageChangeEventMessage2;
                        }
                        value = default(ProtoBuf.SubItemToken);
                        value = ProtoReader.StartSubItem(reader);
                        value2 = Read(instance.ChangeEventMessage, reader);
                        ProtoReader.EndSubItem(value, reader);
                        if ((object)value2 != null)
                        {
                            instance.ChangeEventMessage = value2;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage sellItemFromStorageChangeEventMessage4;
                            ProtoReader.NoteObject(sellItemFromStorageChangeEventMessage4 = new Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage(), reader);
                            instance = sellItemFromStorageChangeEventMessage4;
                        }
                        // itemId and quantity are plain int32 varints, and num2 is reused for both
                        // cases.
                        num2 = reader.ReadInt32();
                        instance.itemId = num2;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage sellItemFromStorageChangeEventMessage6;
                            ProtoReader.NoteObject(sellItemFromStorageChangeEventMessage6 = new Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage(), reader);
                            instance = sellItemFromStorageChangeEventMessage6;
                        }
                        num2 = reader.ReadInt32();
                        instance.quantity = num2;
                        continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage sellItemFromStorageChangeEventMessage8;
                    ProtoReader.NoteObject(sellItemFromStorageChangeEventMessage8 = new Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage(), reader);
                    instance = sellItemFromStorageChangeEventMessage8;
                }
                // Unknown fields are skipped, so a message carrying extra numbered fields still
                // decodes its known ones.
                reader.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage sellItemFromStorageChangeEventMessage10;
                ProtoReader.NoteObject(sellItemFromStorageChangeEventMessage10 = new Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage(), reader);
                instance = sellItemFromStorageChangeEventMessage10;
            }
            return instance;
        }

        /// <summary>
        /// Encodes a SellWallDecoChangeEventMessage. The base message is written first when
        /// non-null. The x, z and itemId ints are always written, then the orientation enum as
        /// field 5.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage), obj.GetType());
            }

            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // x and z go out as plain int32 varints, so negative coordinates take ten bytes each.
            int num = obj.x;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
            int num2 = obj.z;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num2, writer);
            int num3 = obj.itemId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num3, writer);
            // Orientation is sent through an explicit mapping rather than the enum's numeric
            // value. The wire numbers 0 to 2 are therefore fixed by these cases and not by the
            // enum's declaration. Any other value reaches ThrowEnumException.
            Belsavel.CellBoard.WallOrientation num4 = obj.orientation;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            switch (num4)
            {
                case Belsavel.CellBoard.WallOrientation.UpRight:
                    ProtoWriter.WriteInt32(0, writer);
                    break;
                case Belsavel.CellBoard.WallOrientation.UpLeft:
                    ProtoWriter.WriteInt32(1, writer);
                    break;
                case Belsavel.CellBoard.WallOrientation.UpCenter:
                    ProtoWriter.WriteInt32(2, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, num4);
                    break;
            }
        }

        /// <summary>
        /// Decodes a SellWallDecoChangeEventMessage, converting the wire number in field 5 back to
        /// a WallOrientation through the inverse of the writer's mapping.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage instance, ProtoReader reader)
        {
            // num6 is declared once, outside the loop, and is only assigned by the mapping below.
            // An unknown wire number goes to ThrowEnumException instead of producing a value.
            Belsavel.CellBoard.WallOrientation num6 = default(Belsavel.CellBoard.WallOrientation);
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                ProtoBuf.SubItemToken value;
                Belsavel.Core.ChangeEvents.ChangeEventMessage value2;
                int num2;
                switch (num)
                {
                    case 1:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage2;
                            ProtoReader.NoteObject(sellWallDecoChangeEventMessage2 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                            instance = sellWallDecoChangeEventMessage2;
                        }
                        value = default(ProtoBuf.SubItemToken);
                        value = ProtoReader.StartSubItem(reader);
                        value2 = Read(instance.ChangeEventMessage, reader);
                        ProtoReader.EndSubItem(value, reader);
                        if ((object)value2 != null)
                        {
                            instance.ChangeEventMessage = value2;
                        }
                        continue;
                    case 2:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage4;
                            ProtoReader.NoteObject(sellWallDecoChangeEventMessage4 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                            instance = sellWallDecoChangeEventMessage4;
                        }
                        num2 = reader.ReadInt32();
                        instance.x = num2;
                        continue;
                    case 3:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage6;
                            ProtoReader.NoteObject(sellWallDecoChangeEventMessage6 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                            instance = sellWallDecoChangeEventMessage6;
                        }
                        num2 = reader.ReadInt32();
                        instance.z = num2;
                        continue;
                    case 4:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage8;
                            ProtoReader.NoteObject(sellWallDecoChangeEventMessage8 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                            instance = sellWallDecoChangeEventMessage8;
                        }
                        num2 = reader.ReadInt32();
                        instance.itemId = num2;
                        continue;
                    case 5:
                        if (instance == null)
                        {
                            Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage10;
                            ProtoReader.NoteObject(sellWallDecoChangeEventMessage10 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                            instance = sellWallDecoChangeEventMessage10;
                        }
                        num2 = reader.ReadInt32();
                        // Inverse of the writer: 0 is UpRight, 1 is UpLeft and 2 is UpCenter. A
                        // value such as 3 takes the default branch and raises the reader's enum
                        // exception.
                        switch (num2)
                        {
                            case 0:
                                num6 = Belsavel.CellBoard.WallOrientation.UpRight;
                                break;
                            case 1:
                                num6 = Belsavel.CellBoard.WallOrientation.UpLeft;
                                break;
                            case 2:
                                num6 = Belsavel.CellBoard.WallOrientation.UpCenter;
                                break;
                            default:
                                reader.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), num2);
                                break;
                        }
                        // The mapped value is stored only after the switch, so orientation changes
                        // only for a recognized wire number.
                        Belsavel.CellBoard.WallOrientation num7 = num6;
                        instance.orientation = num7;
                        continue;
                }
                if (instance == null)
                {
                    Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage12;
                    ProtoReader.NoteObject(sellWallDecoChangeEventMessage12 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                    instance = sellWallDecoChangeEventMessage12;
                }
                // Unknown fields are skipped, and any field after field 5 still decodes normally.
                reader.SkipField();
            }
            if (instance == null)
            {
                Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage sellWallDecoChangeEventMessage14;
                ProtoReader.NoteObject(sellWallDecoChangeEventMessage14 = new Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage(), reader);
                instance = sellWallDecoChangeEventMessage14;
            }
            return instance;
        }

        /// <summary>
        /// Encodes the base ChangeEventMessage as field 1, then each currency amount as its own
        /// field 2 sub-message, then the legacy dictionary message as field 3 (tag byte 0x1A). A
        /// null list or a null legacy message writes nothing for that field.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage obj, ProtoWriter writer)
        {
            if (object.ReferenceEquals(obj.GetType(), typeof(Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage)) == false)
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage), obj.GetType());
            }

            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            List<Belsavel.Currency.GameCurrencyAmountMessage> list = obj.userCurrencyState;
            if (list != null)
            {
                // Elements are written in list order as repeated sub-messages, each with its own
                // tag 0x12 and length, because packed encoding applies only to scalar types. A
                // list of two amounts thus yields two separate framed items.
                foreach (Belsavel.Currency.GameCurrencyAmountMessage item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    // Resolves to the GameCurrencyAmountMessage overload. Each element gets a
                    // fresh token, which must be closed before the next element starts.
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // The legacy state is written after the list so that field numbers stay ascending. It
            // is framed the same way and is independent of userCurrencyState, so either one, both
            // or neither may be present.
            IntToIntDictionaryMessage legacyUserCurrencyState = obj.legacyUserCurrencyState;
            if (legacyUserCurrencyState != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(legacyUserCurrencyState, writer);
                Write(legacyUserCurrencyState, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
