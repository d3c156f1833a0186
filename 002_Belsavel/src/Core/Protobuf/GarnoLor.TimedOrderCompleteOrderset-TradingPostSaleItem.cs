/*
 * Converts timed-order change events, a timed-order request and trading-post messages to and from
 * the protobuf wire format, using one static Write/Read pair per message type inside this part of
 * the GarnoLor type model. Each Write first confirms that the object is exactly the expected type.
 * It then emits fields in ascending field-number order, wrapping each nested message as a
 * length-prefixed item between StartSubItem and EndSubItem. Each Read loops over field headers
 * until none remain, dispatches on the field number, merges nested messages into any value already
 * present and skips unknown fields. Nested Write and Read calls resolve by C# overload on the
 * parameter type, so each StartSubItem must be paired with exactly one EndSubItem around a single
 * such call.
 */
namespace Belsavel.Core.Protobuf
{
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    public sealed partial class GarnoLor : TypeModel
    {
        
        /// <summary>
        /// Emits up to three fields: the embedded ChangeEventMessage (1), lootDropIds (2) and hash
        /// (3). Each field is a reference type and is written only when non-null, so a message with
        /// all three null produces zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // Compares the exact runtime type rather than using an "is" test, so a subclass
            // instance is rejected through ThrowUnexpectedSubtype instead of being written with
            // only the base fields.
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            // The token is declared once and reused for both nested fields. Each use is closed by
            // EndSubItem before the next StartSubItem, so the two sub-items never overlap.
            SubItemToken token;
            if ((local != null))
            {
                // A field with number 1 and wire type String (length-delimited) gets the key byte
                // (1 << 3) | 2 = 0x0A under the protobuf standard. The nested message's length
                // prefix follows the key once EndSubItem completes the sub-item.
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the bytes written by the nested Write so
                // that the writer can record their length. Anything written between them belongs
                // to field 1.
                token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // lootDropIds is written as a nested IntToIntDictionaryMessage under field 2, in the
            // same bracketed way as field 1.
            IntToIntDictionaryMessage local0 = obj.lootDropIds;
            if ((local0 != null))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = ProtoWriter.StartSubItem(local0, dest);
                Write(local0, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // A null hash omits field 3 entirely. An empty string is still written, as the key
            // 0x1A followed by a zero length byte.
            string local1 = obj.hash;
            if ((local1 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(local1, dest);
            }
        }
        
        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current
        /// sub-item or stream. If the caller passes null, the instance is created on the first
        /// header, so the result is never null even when the input is empty.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            // Fields may arrive in any order and may repeat. A repeated scalar field such as hash
            // simply overwrites the earlier value, so the last occurrence wins.
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        // Creation is deferred until a field is actually seen, and each case
                        // repeats the check because any field number may come first.
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            // NoteObject registers the new instance with the reader before any
                            // nested data is read, so the reader can track the object being
                            // filled.
                            ProtoReader.NoteObject(instance, source);
                            obj = instance;
                        }
                        // The existing nested value is passed to the nested Read so that it can be
                        // merged into. If the field appears twice, the second occurrence updates
                        // the same ChangeEventMessage rather than replacing it.
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        // The embedded message is replaced only when the nested Read returned an
                        // object, so a null result keeps whatever value was already there.
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            ProtoReader.NoteObject(instance0, source);
                            obj = instance0;
                        }
                        // Follows the same merge pattern as field 1: the current dictionary
                        // message is passed in and is overwritten only by a non-null result.
                        IntToIntDictionaryMessage local3 = obj.lootDropIds;
                        token = ProtoReader.StartSubItem(source);
                        IntToIntDictionaryMessage local4 = Read(local3, source);
                        ProtoReader.EndSubItem(token, source);
                        IntToIntDictionaryMessage local5 = local4;
                        if ((local5 != null))
                        {
                            obj.lootDropIds = local5;
                        }
                        continue;
                    case 3:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            ProtoReader.NoteObject(instance1, source);
                            obj = instance1;
                        }
                        // Reads a length-delimited UTF-8 string. The null check leaves hash
                        // unchanged if the reader yields null.
                        string local6 = source.ReadString();
                        if ((local6 != null))
                        {
                            obj.hash = local6;
                        }
                        continue;
                }
                // Any unhandled field number falls through to this point. The object is still
                // created, so a stream holding only unknown fields yields an empty instance rather
                // than null.
                if ((obj == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance2 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                    ProtoReader.NoteObject(instance2, source);
                    obj = instance2;
                }
                // SkipField consumes the unknown field's payload according to its wire type, which
                // keeps the reader aligned on the next header.
                source.SkipField();
            }
            // Handles input with no fields at all, such as a zero-length sub-item. The caller then
            // receives a default-constructed instance.
            if ((obj == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance3 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                ProtoReader.NoteObject(instance3, source);
                obj = instance3;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes the embedded ChangeEventMessage only when it is non-null. favorAmount is always
        /// written, even when it is 0.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // For favorAmount 150, the output is the key 0x10 (field 2, Variant) followed by the
            // varint bytes 0x96 0x01. A value of 0 still costs two bytes, 0x10 0x00. Under the
            // protobuf int32 encoding, a negative value takes a ten-byte varint.
            int local0 = obj.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(local0, dest);
        }
        
        /// <summary>
        /// Unlike the CompleteOrderset reader, this method never constructs the message itself. It
        /// requires a non-null obj from the caller, and if obj is null when the first field, an
        /// unknown field or the end of input is reached, it calls ThrowCannotCreateInstance.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            // ThrowCannotCreateInstance is expected to throw, so execution does
                            // not go on to dereference obj in the lines below.
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                            obj = null;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                            obj = null;
                        }
                        // ReadInt32 decodes the varint into a 32-bit signed value. The assignment
                        // is unconditional, so a later duplicate of field 2 overwrites an earlier
                        // one.
                        int local3 = source.ReadInt32();
                        obj.favorAmount = local3;
                        continue;
                }
                if ((obj == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                    obj = null;
                }
                source.SkipField();
            }
            // With empty input and a null obj, this check is the one that throws. With a
            // caller-supplied instance, that instance is returned unchanged.
            if ((obj == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                obj = null;
            }
            return obj;
        }
        
        /// <summary>
        /// Extends the WithFavor layout with a third field: the embedded message (1), favorAmount
        /// (2) and index (3). Both integers are always written.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int local0 = obj.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(local0, dest);
            // index uses the same varint encoding as favorAmount under key 0x18. For example,
            // index 3 is written as 0x18 0x03.
            int local1 = obj.index;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(local1, dest);
        }
        
        /// <summary>
        /// Requires a caller-supplied instance in the same way as the CompleteOrdersetWithFavor
        /// reader. Any field, an unknown field or the end of input with a null obj leads to
        /// ThrowCannotCreateInstance.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            obj = null;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            obj = null;
                        }
                        int local3 = source.ReadInt32();
                        obj.favorAmount = local3;
                        continue;
                    // index is read as a signed 32-bit varint and overwrites any earlier value for
                    // field 3.
                    case 3:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            obj = null;
                        }
                        int local4 = source.ReadInt32();
                        obj.index = local4;
                        continue;
                }
                if ((obj == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                    obj = null;
                }
                source.SkipField();
            }
            if ((obj == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                obj = null;
            }
            return obj;
        }
        
        /// <summary>
        /// Carries only the embedded ChangeEventMessage, so a message whose embedded value is null
        /// serializes to zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        /// <summary>
        /// Creates the instance lazily, as the CompleteOrderset reader does. Every field number
        /// other than 1 is skipped.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                            obj = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                }
                // An unknown field still forces creation, so the returned object is non-null
                // whenever this method completes.
                if ((obj == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                    ProtoReader.NoteObject(instance0, source);
                    obj = instance0;
                }
                source.SkipField();
            }
            if ((obj == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                ProtoReader.NoteObject(instance1, source);
                obj = instance1;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes the embedded RequestMessage under field 1 when it is present. forceRefresh (2)
        /// and refreshStartTime (3) are always written.
        /// </summary>
        private static void Write(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage), obj.GetType());
            }
            // The nested payload here is a RequestMessage rather than a ChangeEventMessage, so
            // overload resolution selects the RequestMessage Write.
            Belsavel.Core.API.RequestMessage local = obj.RequestMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // A bool is written as a varint, so false becomes 0x10 0x00 and true becomes 0x10
            // 0x01. Both values are written.
            bool local0 = obj.forceRefresh;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteBoolean(local0, dest);
            // refreshStartTime is written as a 64-bit varint under key 0x18. A value of 1 produces
            // 0x18 0x01, and larger values take more bytes, seven bits at a time.
            long local1 = obj.refreshStartTime;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(local1, dest);
        }
        
        /// <summary>
        /// Requires a caller-supplied instance. If obj is null when any field, an unknown field or
        /// the end of input is reached, the method calls ThrowCannotCreateInstance instead of
        /// constructing one.
        /// </summary>
        private static global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage Read(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            obj = null;
                        }
                        // The existing RequestMessage is handed to the nested Read so that it can
                        // be merged into, and it is replaced only by a non-null result.
                        Belsavel.Core.API.RequestMessage local = obj.RequestMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.API.RequestMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.API.RequestMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.RequestMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            obj = null;
                        }
                        // ReadBoolean reads the varint for field 2, and the value is assigned
                        // without a null check because bool is a value type.
                        bool local3 = source.ReadBoolean();
                        obj.forceRefresh = local3;
                        continue;
                    case 3:
                        if ((obj == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            obj = null;
                        }
                        // ReadInt64 reads the varint for field 3, and the last occurrence of the
                        // field wins.
                        long local4 = source.ReadInt64();
                        obj.refreshStartTime = local4;
                        continue;
                }
                if ((obj == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                    obj = null;
                }
                source.SkipField();
            }
            if ((obj == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                obj = null;
            }
            return obj;
        }
        
        /// <summary>
        /// Uses the same layout as the CompleteOrdersetWithFavor message: an optional embedded
        /// message (1) and an always-written favorAmount (2).
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int local0 = obj.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(local0, dest);
        }
        
        /// <summary>
        /// Unlike the other WithFavor readers, this one constructs the message itself when obj is
        /// null. Empty input therefore yields a new instance whose favorAmount is left at its
        /// initial value.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                            obj = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                            ProtoReader.NoteObject(instance0, source);
                            obj = instance0;
                        }
                        // favorAmount is overwritten by each occurrence of field 2.
                        int local3 = source.ReadInt32();
                        obj.favorAmount = local3;
                        continue;
                }
                if ((obj == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                    ProtoReader.NoteObject(instance1, source);
                    obj = instance1;
                }
                source.SkipField();
            }
            if ((obj == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance2 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                ProtoReader.NoteObject(instance2, source);
                obj = instance2;
            }
            return obj;
        }
        
        /// <summary>
        /// Carries only the embedded ChangeEventMessage, so this message writes nothing when that
        /// value is null.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage), obj.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        /// <summary>
        /// Creates the instance lazily on the first header, or at the end for empty input. Only
        /// field 1 is interpreted, and all other fields are skipped.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                            obj = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, source);
                        ProtoReader.EndSubItem(token, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            obj.ChangeEventMessage = local2;
                        }
                        continue;
                }
                if ((obj == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                    ProtoReader.NoteObject(instance0, source);
                    obj = instance0;
                }
                source.SkipField();
            }
            if ((obj == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                ProtoReader.NoteObject(instance1, source);
                obj = instance1;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes the sale items as a repeated field 1, then creationTime (2) and digest (3).
        /// </summary>
        private static void Write(global::Belsavel.Game.Trade.TradingPostMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.Trade.TradingPostMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.TradingPostMessage), obj.GetType());
            }
            // Each list element is written as its own field-1 entry with a separate key and
            // length, not packed into one block. A null list and an empty list produce identical
            // output, with no field-1 bytes.
            System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local = obj.saleItems;
            if ((local != null))
            {
                System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local0 = local;
                // The count is read once before the loop, so the loop runs exactly that many
                // times.
                int num = local0.Count;
                for (int i = 0; (i < num); i = (i + 1))
                {
                    Belsavel.Game.Trade.TradingPostSaleItemMessage local1 = local0[i];
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    SubItemToken token1 = ProtoWriter.StartSubItem(local1, dest);
                    Write(local1, dest);
                    ProtoWriter.EndSubItem(token1, dest);
                }
            }
            // creationTime is always written, as an int64 varint under key 0x10.
            long local2 = obj.creationTime;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt64(local2, dest);
            // A null digest is omitted, while an empty one is written as 0x1A 0x00.
            string local3 = obj.digest;
            if ((local3 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(local3, dest);
            }
        }
        
        /// <summary>
        /// Builds or fills a TradingPostMessage. Repeated field-1 entries are collected into
        /// saleItems, and the instance is created lazily when obj is null.
        /// </summary>
        private static global::Belsavel.Game.Trade.TradingPostMessage Read(global::Belsavel.Game.Trade.TradingPostMessage obj, ProtoBuf.ProtoReader source)
        {
            for (int num = source.ReadFieldHeader(); (num > 0); num = source.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance, source);
                            obj = instance;
                        }
                        // local0 keeps the original list reference, so the code below can tell
                        // whether a new list had to be created.
                        System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local = obj.saleItems;
                        System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local0 = local;
                        // When the object has no list yet, a new one is created. When a list
                        // already exists, the items read here are appended to it rather than
                        // replacing its contents.
                        if ((local == null))
                        {
                            local = new System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage>();
                        }
                        // Remembers the current field number, so the loop below keeps consuming
                        // entries only while the next header has that same number.
                        int local1 = source.FieldNumber;
                        // A do-while is used because the header for the first element has already
                        // been read by the outer loop. TryReadFieldHeader then consumes the header
                        // of each following adjacent field-1 entry and stops at any other number,
                        // leaving that header for the outer loop.
                        do
                        {
                            System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> next = local;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Each element starts from null, so the nested Read constructs a new
                            // TradingPostSaleItemMessage for every entry instead of merging into
                            // an existing one.
                            Belsavel.Game.Trade.TradingPostSaleItemMessage nextMessage = Read(default(Belsavel.Game.Trade.TradingPostSaleItemMessage), source);
                            ProtoReader.EndSubItem(token, source);
                            next.Add(nextMessage);
                        }
                        while (source.TryReadFieldHeader(local1));
                        // The list is assigned back only when it was newly created here. For
                        // example, if saleItems was null and three field-1 entries arrive, a new
                        // list of three is assigned. If saleItems already held two items, the
                        // three are appended in place, giving five, and the property is not
                        // reassigned.
                        global::System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local3 = ((local0 != local)
                                    ? local
                                    : null);
                        // If field-1 entries appear again after another field, this case runs
                        // again with the list assigned earlier and appends to it, so non-adjacent
                        // entries still end up in one list.
                        if ((local3 != null))
                        {
                            obj.saleItems = local3;
                        }
                        continue;
                    case 2:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance0 = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance0, source);
                            obj = instance0;
                        }
                        // creationTime is read as a signed 64-bit varint, and the last occurrence
                        // wins.
                        long local4 = source.ReadInt64();
                        obj.creationTime = local4;
                        continue;
                    case 3:
                        if ((obj == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance1 = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance1, source);
                            obj = instance1;
                        }
                        // The digest string is assigned only when the reader returns a non-null
                        // value.
                        string local5 = source.ReadString();
                        if ((local5 != null))
                        {
                            obj.digest = local5;
                        }
                        continue;
                }
                // As in the other readers, an unknown field still forces the instance to exist
                // before the field is skipped.
                if ((obj == null))
                {
                    global::Belsavel.Game.Trade.TradingPostMessage instance2 = new global::Belsavel.Game.Trade.TradingPostMessage();
                    ProtoReader.NoteObject(instance2, source);
                    obj = instance2;
                }
                source.SkipField();
            }
            // With empty input, the caller receives a new TradingPostMessage whose saleItems keeps
            // whatever value the constructor gives it.
            if ((obj == null))
            {
                global::Belsavel.Game.Trade.TradingPostMessage instance3 = new global::Belsavel.Game.Trade.TradingPostMessage();
                ProtoReader.NoteObject(instance3, source);
                obj = instance3;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes one sale entry: the nested SaleItemMessage (1), three optional strings (2 to 4)
        /// and the always-written tradingPostSlotIndex (5). The TradingPostMessage writer calls
        /// this once per list element.
        /// </summary>
        private static void Write(global::Belsavel.Game.Trade.TradingPostSaleItemMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if ((object.ReferenceEquals(obj.GetType(), typeof(global::Belsavel.Game.Trade.TradingPostSaleItemMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.TradingPostSaleItemMessage), obj.GetType());
            }
            // The nested SaleItemMessage is written only when it is non-null, using the same
            // StartSubItem/EndSubItem bracketing as the other nested fields.
            Belsavel.Game.Trade.SaleItemMessage local = obj.saleItem;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(local, dest);
                Write(local, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            // sellerFbuid, sellerName and sellerAvatar each follow the same rule: null omits the
            // field, and an empty string is written with a zero length.
            string local0 = obj.sellerFbuid;
            if ((local0 != null))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(local0, dest);
            }
            string local1 = obj.sellerName;
            if ((local1 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(local1, dest);
            }
            string local2 = obj.sellerAvatar;
            if ((local2 != null))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                ProtoWriter.WriteString(local2, dest);
            }
            // The slot index is always written as an int32 varint under key 0x28. For example,
            // slot 0 becomes 0x28 0x00.
            int local3 = obj.tradingPostSlotIndex;
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            ProtoWriter.WriteInt32(local3, dest);
        }
    }
}
