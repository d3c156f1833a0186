/*
 * Serializes and deserializes six message types to and from the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader, as static Write and Read overloads on the partial
 * TypeModel subclass GarnoLor. Each Write checks the exact runtime type first. It then emits
 * fields in ascending field-number order, leaving out null strings, arrays and nested messages but
 * always writing ints and bools. Each Read loops over field headers until none are left and merges
 * them into any instance passed in, creating the object when needed so that the result is never
 * null. Nested messages are framed with StartSubItem and EndSubItem and handed to the overload
 * chosen by the field's static type. The reader or writer position is shared state, so those calls
 * must open and close in strict pairs.
 */
namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes GetNewsMessage, whose only serialized field is the nested RequestMessage as field
        /// 1. Any subclass instance is rejected through ThrowUnexpectedSubtype. This overload knows
        /// only the base layout and has no way to write a subclass's extra members.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetNewsMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.Core.API.GetNewsMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetNewsMessage), instance.GetType());
            }
            // A null RequestMessage writes nothing at all, so such a GetNewsMessage serializes to
            // zero bytes. Read still turns that empty payload into a new object through its
            // fallback after the loop.
            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
            if (tmpRequestMessage != null) {
                // The tag is the field number shifted left three bits, ORed with the wire type.
                // Field 1 with wire type String (2) is therefore the single byte 0x0A, which marks
                // a length-delimited value.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested write so the writer can produce
                // the length prefix that the String wire type needs. The token must go back to
                // EndSubItem with no other sub-item left open in between.
                global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(tmpRequestMessage, writer);
                // Overload resolution on the static type picks the RequestMessage overload of
                // Write in GarnoLor, which applies its own exact-type check and field rules.
                GarnoLor.Write(tmpRequestMessage, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmpRequestMessage, writer);
            }
        }
        /// <summary>
        /// Reads a GetNewsMessage, merging into instance when one is passed and creating one
        /// otherwise. Only field 1 is understood; every other field number is skipped.
        /// </summary>
        private static global::Belsavel.Core.API.GetNewsMessage Read(global::Belsavel.Core.API.GetNewsMessage instance, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item,
            // which is what ends the loop. A nested Read therefore stops at its own length limit
            // and not at the end of the whole stream.
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch(fieldNumber) {
                    case 1: {
                        // The object is created lazily when the first field arrives. NoteObject
                        // hands it to the reader before any of its fields are read, which
                        // protobuf-net uses for object tracking.
                        if(instance == null) {
                            global::Belsavel.Core.API.GetNewsMessage newinstance = new global::Belsavel.Core.API.GetNewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // The existing RequestMessage is passed into Read, so a prefilled
                            // instance or a second field 1 in the same stream is merged into
                            // rather than replaced.
                            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
                            // StartSubItem reads the length prefix and limits the nested Read to
                            // that many bytes. EndSubItem checks that the nested read stopped
                            // exactly at that limit, then restores the outer limit.
                            global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmpRequestMessage = GarnoLor.Read(tmpRequestMessage, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_tmpRequestMessage, reader);
                            // Assigning back matters when the field was null and Read built a new
                            // RequestMessage; without it the decoded request would be lost.
                            if (tmpRequestMessage != null) {
                                instance.RequestMessage = tmpRequestMessage;
                            }
                        }
                        break;
                    }
                    // For an unknown field number, the object is still created so that even a
                    // payload made only of unknown fields returns an instance.
                    default: {
                        if(instance == null) {
                            global::Belsavel.Core.API.GetNewsMessage newinstance = new global::Belsavel.Core.API.GetNewsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        // SkipField uses the header's wire type to know how many bytes to consume,
                        // so extra fields with higher numbers do not break parsing.
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Reached when the stream or sub-item held no fields at all. An empty payload still
            // yields a fresh GetNewsMessage, so this overload never returns null.
            if(instance == null) {
                global::Belsavel.Core.API.GetNewsMessage newinstance = new global::Belsavel.Core.API.GetNewsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                instance = newinstance;
            }
            return instance;
        }
        /// <summary>
        /// Same layout and rules as GetNewsMessage: only the nested RequestMessage, as
        /// length-delimited field 1, after the same exact-type check.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetReplayEventLeaderboardMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.Core.API.GetReplayEventLeaderboardMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetReplayEventLeaderboardMessage), instance.GetType());
            }
            // A null RequestMessage leaves field 1 out, and the message becomes zero bytes long.
            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
            if (tmpRequestMessage != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(tmpRequestMessage, writer);
                GarnoLor.Write(tmpRequestMessage, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmpRequestMessage, writer);
            }
        }
        /// <summary>
        /// Mirrors the GetNewsMessage reader: field 1 merges into the existing RequestMessage, and
        /// every other field number is skipped.
        /// </summary>
        private static global::Belsavel.Core.API.GetReplayEventLeaderboardMessage Read(global::Belsavel.Core.API.GetReplayEventLeaderboardMessage instance, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch(fieldNumber) {
                    case 1: {
                        if(instance == null) {
                            global::Belsavel.Core.API.GetReplayEventLeaderboardMessage newinstance = new global::Belsavel.Core.API.GetReplayEventLeaderboardMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
                            global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Suppose the stream holds field 1 twice. The second call receives the
                            // object produced by the first and overlays only the fields present in
                            // the second occurrence.
                            tmpRequestMessage = GarnoLor.Read(tmpRequestMessage, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_tmpRequestMessage, reader);
                            if (tmpRequestMessage != null) {
                                instance.RequestMessage = tmpRequestMessage;
                            }
                        }
                        break;
                    }
                    default: {
                        if(instance == null) {
                            global::Belsavel.Core.API.GetReplayEventLeaderboardMessage newinstance = new global::Belsavel.Core.API.GetReplayEventLeaderboardMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Empty input returns a new GetReplayEventLeaderboardMessage, never null.
            if(instance == null) {
                global::Belsavel.Core.API.GetReplayEventLeaderboardMessage newinstance = new global::Belsavel.Core.API.GetReplayEventLeaderboardMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                instance = newinstance;
            }
            return instance;
        }
        /// <summary>
        /// Writes the thirteen GiftMessage fields in ascending order. The strings 1, 3, 4, 5, 9, 11
        /// and 12 are written only when non-null. The bools 2 and 10 and the ints 6, 7, 8 and 13
        /// are always written, even at their default values.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.GiftMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.Core.GameContext.GiftMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.GiftMessage), instance.GetType());
            }
            // An empty string is not null, so it is still written as a zero-length field, header
            // 0x0A then length 0x00. Only null is left out.
            string tmpgiftId = instance.giftId;
            if (tmpgiftId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpgiftId, writer);
            }
            bool tmphasAcceptedGift = instance.hasAcceptedGift;
            // There is no default check here. A false hasAcceptedGift is written as the two bytes
            // 0x10 0x00 (field 2, varint 0), so every serialized GiftMessage carries this field.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmphasAcceptedGift, writer);
            string tmpsenderAccountId = instance.senderAccountId;
            if (tmpsenderAccountId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderAccountId, writer);
            }
            string tmpsenderProfileId = instance.senderProfileId;
            if (tmpsenderProfileId != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderProfileId, writer);
            }
            string tmpsenderName = instance.senderName;
            if (tmpsenderName != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderName, writer);
            }
            int tmpitemId = instance.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            // WriteInt32 uses the plain varint form, so 300 becomes 0xAC 0x02. As in standard
            // protobuf int32 encoding, a negative value is sign-extended to ten bytes.
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpitemId, writer);
            int tmpitemQuantity = instance.itemQuantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpitemQuantity, writer);
            // receivedTime is a 32-bit int and goes through the same unconditional varint write as
            // itemId and itemQuantity.
            int tmpreceivedTime = instance.receivedTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpreceivedTime, writer);
            string tmpsenderAvatar = instance.senderAvatar;
            if (tmpsenderAvatar != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderAvatar, writer);
            }
            // fromRequest is always written, like hasAcceptedGift, as one header byte 0x50 plus
            // one byte for the value.
            bool tmpfromRequest = instance.fromRequest;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmpfromRequest, writer);
            string tmpsenderFbuid = instance.senderFbuid;
            if (tmpsenderFbuid != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderFbuid, writer);
            }
            string tmpsenderFBName = instance.senderFBName;
            if (tmpsenderFBName != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsenderFBName, writer);
            }
            int tmpsenderLevel = instance.senderLevel;
            // The header for field 13 is 13 << 3 | 0 = 104, the single byte 0x68. Any field number
            // up to 15 fits its tag in one byte.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpsenderLevel, writer);
        }
        /// <summary>
        /// Reads a GiftMessage field by field. Fields may arrive in any order. A field absent from
        /// the stream keeps the instance's current value, which for a newly created object is
        /// whatever its parameterless constructor leaves.
        /// </summary>
        private static global::Belsavel.Core.GameContext.GiftMessage Read(global::Belsavel.Core.GameContext.GiftMessage instance, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch(fieldNumber) {
                    case 1: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // A null result from ReadString is not assigned, so an existing giftId
                            // is kept rather than set to null. A present but empty string does
                            // replace it.
                            string tmpgiftId = reader.ReadString();
                            if (tmpgiftId != null) {
                                instance.giftId = tmpgiftId;
                            }
                        }
                        break;
                    }
                    case 2: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // Bools and ints are assigned without a guard. If field 2 appears
                            // twice, the later value wins, which matches protobuf's last-one-wins
                            // rule for scalar fields.
                            bool tmphasAcceptedGift = reader.ReadBoolean();
                            instance.hasAcceptedGift = tmphasAcceptedGift;
                        }
                        break;
                    }
                    case 3: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsenderAccountId = reader.ReadString();
                            if (tmpsenderAccountId != null) {
                                instance.senderAccountId = tmpsenderAccountId;
                            }
                        }
                        break;
                    }
                    case 4: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsenderProfileId = reader.ReadString();
                            if (tmpsenderProfileId != null) {
                                instance.senderProfileId = tmpsenderProfileId;
                            }
                        }
                        break;
                    }
                    case 5: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsenderName = reader.ReadString();
                            if (tmpsenderName != null) {
                                instance.senderName = tmpsenderName;
                            }
                        }
                        break;
                    }
                    case 6: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // itemId, itemQuantity, receivedTime and senderLevel all decode as
                            // varint int32 and overwrite the instance field directly.
                            int tmpitemId = reader.ReadInt32();
                            instance.itemId = tmpitemId;
                        }
                        break;
                    }
                    case 7: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpitemQuantity = reader.ReadInt32();
                            instance.itemQuantity = tmpitemQuantity;
                        }
                        break;
                    }
                    case 8: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpreceivedTime = reader.ReadInt32();
                            instance.receivedTime = tmpreceivedTime;
                        }
                        break;
                    }
                    case 9: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsenderAvatar = reader.ReadString();
                            if (tmpsenderAvatar != null) {
                                instance.senderAvatar = tmpsenderAvatar;
                            }
                        }
                        break;
                    }
                    case 10: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            bool tmpfromRequest = reader.ReadBoolean();
                            instance.fromRequest = tmpfromRequest;
                        }
                        break;
                    }
                    case 11: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // senderFbuid and senderFBName follow the same null-guarded string
                            // rule as the other string fields.
                            string tmpsenderFbuid = reader.ReadString();
                            if (tmpsenderFbuid != null) {
                                instance.senderFbuid = tmpsenderFbuid;
                            }
                        }
                        break;
                    }
                    case 12: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsenderFBName = reader.ReadString();
                            if (tmpsenderFBName != null) {
                                instance.senderFBName = tmpsenderFBName;
                            }
                        }
                        break;
                    }
                    case 13: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpsenderLevel = reader.ReadInt32();
                            instance.senderLevel = tmpsenderLevel;
                        }
                        break;
                    }
                    // Field numbers outside 1 to 13 are consumed and discarded. Nothing of them is
                    // kept on the instance, so writing the object back out drops them.
                    default: {
                        if(instance == null) {
                            global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // A GiftMessage payload with no fields still returns a new object, never null.
            if(instance == null) {
                global::Belsavel.Core.GameContext.GiftMessage newinstance = new global::Belsavel.Core.GameContext.GiftMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                instance = newinstance;
            }
            return instance;
        }
        /// <summary>
        /// Writes a GlobalCraftQueueMessage. The ints id, category, subcategory, maxQueueSlots and
        /// initialQueueSlots are always written, and name only when non-null. Each crafts element
        /// becomes its own field 5, and the nested queueSlotUnlockCost is written as field 8 when
        /// non-null.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage), instance.GetType());
            }
            int tmpid = instance.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpid, writer);
            string tmpname = instance.name;
            if (tmpname != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpname, writer);
            }
            int tmpcategory = instance.category;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpcategory, writer);
            int tmpsubcategory = instance.subcategory;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpsubcategory, writer);
            // crafts is written unpacked, with header 0x28 (field 5, varint) before every element,
            // so [3, 4] becomes 0x28 0x03 0x28 0x04. A null array and an empty array both write
            // nothing, and the reader cannot tell the two apart.
            int[] tmpcrafts = instance.crafts;
            if (tmpcrafts != null) {
                for(int i = 0; i < tmpcrafts.Length; ++i) {
                    int item = tmpcrafts[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
                }
            }
            int tmpmaxQueueSlots = instance.maxQueueSlots;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpmaxQueueSlots, writer);
            int tmpinitialQueueSlots = instance.initialQueueSlots;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpinitialQueueSlots, writer);
            // The cost is written through the CostMessage overload of Write inside a
            // length-delimited sub-item, the same framing used for RequestMessage.
            global::Belsavel.Currency.CostMessage tmpqueueSlotUnlockCost = instance.queueSlotUnlockCost;
            if (tmpqueueSlotUnlockCost != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token_tmpqueueSlotUnlockCost = global::ProtoBuf.ProtoWriter.StartSubItem(tmpqueueSlotUnlockCost, writer);
                GarnoLor.Write(tmpqueueSlotUnlockCost, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmpqueueSlotUnlockCost, writer);
            }
        }
        /// <summary>
        /// Reads a GlobalCraftQueueMessage. Scalars overwrite, name is kept when the read string is
        /// null, crafts is appended to, and queueSlotUnlockCost is merged into.
        /// </summary>
        private static global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage Read(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage instance, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch(fieldNumber) {
                    case 1: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpid = reader.ReadInt32();
                            instance.id = tmpid;
                        }
                        break;
                    }
                    case 2: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpname = reader.ReadString();
                            if (tmpname != null) {
                                instance.name = tmpname;
                            }
                        }
                        break;
                    }
                    case 3: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpcategory = reader.ReadInt32();
                            instance.category = tmpcategory;
                        }
                        break;
                    }
                    case 4: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpsubcategory = reader.ReadInt32();
                            instance.subcategory = tmpsubcategory;
                        }
                        break;
                    }
                    case 5: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // The current crafts array is captured so that values decoded now can
                            // be added after it rather than replacing it.
                            int[] oldValues = instance.crafts; int[] newValues;
                            System.Collections.Generic.List<int> nValues = new System.Collections.Generic.List<int>();
                            // Both encodings of the repeated int field are accepted. Unpacked
                            // (varint wire type): one value is read, then TryReadFieldHeader keeps
                            // consuming while the next header is field 5 again, so 0x28 0x03 0x28
                            // 0x04 yields [3, 4] in one pass. Packed (String wire type, header
                            // 0x2A): varints are read until the length-limited sub-item is used
                            // up.
                            if(reader.WireType != global::ProtoBuf.WireType.String) { int num = reader.FieldNumber; do { nValues.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num)); }
                            else {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) { nValues.Add(reader.ReadInt32()); }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            }
                            // New values go after the existing ones. An instance holding [3, 4]
                            // that reads [7] ends up with [3, 4, 7]. An unpacked run interrupted
                            // by another field reaches this case twice and concatenates both
                            // parts.
                            int oldLen = oldValues == null ? 0 : oldValues.Length, newLen = nValues.Count;
                            // A new array of exactly oldLen + newLen elements is allocated each
                            // time, and the previous array object is not modified.
                            newValues = new int[oldLen + newLen];
                            if(oldLen != 0) oldValues.CopyTo(newValues, 0);
                            nValues.CopyTo(newValues, oldLen);
                            if (newValues != null) {
                                instance.crafts = newValues;
                            }
                        }
                        break;
                    }
                    case 6: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpmaxQueueSlots = reader.ReadInt32();
                            instance.maxQueueSlots = tmpmaxQueueSlots;
                        }
                        break;
                    }
                    case 7: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            int tmpinitialQueueSlots = reader.ReadInt32();
                            instance.initialQueueSlots = tmpinitialQueueSlots;
                        }
                        break;
                    }
                    case 8: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            // Passing the existing cost into Read merges the nested fields into
                            // it, as with RequestMessage. A null cost is replaced by the object
                            // Read returns.
                            global::Belsavel.Currency.CostMessage tmpqueueSlotUnlockCost = instance.queueSlotUnlockCost;
                            global::ProtoBuf.SubItemToken token_tmpqueueSlotUnlockCost = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmpqueueSlotUnlockCost = GarnoLor.Read(tmpqueueSlotUnlockCost, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_tmpqueueSlotUnlockCost, reader);
                            if (tmpqueueSlotUnlockCost != null) {
                                instance.queueSlotUnlockCost = tmpqueueSlotUnlockCost;
                            }
                        }
                        break;
                    }
                    // Unknown field numbers are skipped, after the object has been created so that
                    // the return value is never null.
                    default: {
                        if(instance == null) {
                            global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // A payload with no fields returns a new GlobalCraftQueueMessage whose fields, crafts
            // included, are whatever its parameterless constructor sets.
            if(instance == null) {
                global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newinstance = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                instance = newinstance;
            }
            return instance;
        }
        /// <summary>
        /// Writes the nested RequestMessage as field 1 and the strings id, data and signature as
        /// fields 2 to 4, each left out when null. All four fields are references, so an instance
        /// with every field null serializes to zero bytes.
        /// </summary>
        private static void Write(global::Belsavel.Shop.GooglePlayTransactionMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.Shop.GooglePlayTransactionMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.GooglePlayTransactionMessage), instance.GetType());
            }
            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
            if (tmpRequestMessage != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoWriter.StartSubItem(tmpRequestMessage, writer);
                GarnoLor.Write(tmpRequestMessage, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmpRequestMessage, writer);
            }
            // Strings are written as UTF-8 bytes after a varint length. The content passes through
            // unchanged, with no trimming or escaping.
            string tmpid = instance.id;
            if (tmpid != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpid, writer);
            }
            string tmpdata = instance.data;
            if (tmpdata != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpdata, writer);
            }
            string tmpsignature = instance.signature;
            if (tmpsignature != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmpsignature, writer);
            }
        }
        /// <summary>
        /// Reads the four GooglePlayTransactionMessage fields back. Strings use the same null
        /// guard, so a partial message leaves absent fields at their existing values.
        /// </summary>
        private static global::Belsavel.Shop.GooglePlayTransactionMessage Read(global::Belsavel.Shop.GooglePlayTransactionMessage instance, global::ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0) {
                switch(fieldNumber) {
                    case 1: {
                        if(instance == null) {
                            global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            global::Belsavel.Core.API.RequestMessage tmpRequestMessage = instance.RequestMessage;
                            global::ProtoBuf.SubItemToken token_tmpRequestMessage = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // As in the other readers, the existing RequestMessage is passed in,
                            // so repeated field 1 occurrences merge into one object.
                            tmpRequestMessage = GarnoLor.Read(tmpRequestMessage, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_tmpRequestMessage, reader);
                            if (tmpRequestMessage != null) {
                                instance.RequestMessage = tmpRequestMessage;
                            }
                        }
                        break;
                    }
                    case 2: {
                        if(instance == null) {
                            global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpid = reader.ReadString();
                            if (tmpid != null) {
                                instance.id = tmpid;
                            }
                        }
                        break;
                    }
                    case 3: {
                        if(instance == null) {
                            global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpdata = reader.ReadString();
                            if (tmpdata != null) {
                                instance.data = tmpdata;
                            }
                        }
                        break;
                    }
                    case 4: {
                        if(instance == null) {
                            global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        {
                            string tmpsignature = reader.ReadString();
                            if (tmpsignature != null) {
                                instance.signature = tmpsignature;
                            }
                        }
                        break;
                    }
                    // Unknown field numbers are consumed and discarded.
                    default: {
                        if(instance == null) {
                            global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                            instance = newinstance;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            // An empty payload yields a new GooglePlayTransactionMessage rather than null.
            if(instance == null) {
                global::Belsavel.Shop.GooglePlayTransactionMessage newinstance = new global::Belsavel.Shop.GooglePlayTransactionMessage();
                global::ProtoBuf.ProtoReader.NoteObject(newinstance, reader);
                instance = newinstance;
            }
            return instance;
        }
        /// <summary>
        /// Writes the nested ChangeEventMessage as field 1 when non-null, and the strings
        /// rewardType and rewardCode as fields 2 and 6 when non-null. The eight int fields 3 to 5
        /// and 7 to 11 are always written.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage instance, global::ProtoBuf.ProtoWriter writer) {
            if(instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage)) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage), instance.GetType());
            }
            // ChangeEventMessage goes through its own Write overload inside a sub-item, so its
            // fields stay nested under field 1 instead of being flattened into this message.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage tmpChangeEventMessage = instance.ChangeEventMessage;
            if (tmpChangeEventMessage != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token_tmpChangeEventMessage = global::ProtoBuf.ProtoWriter.StartSubItem(tmpChangeEventMessage, writer);
                GarnoLor.Write(tmpChangeEventMessage, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_tmpChangeEventMessage, writer);
            }
            string tmprewardType = instance.rewardType;
            if (tmprewardType != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmprewardType, writer);
            }
            int tmprewardId = instance.rewardId;
            // rewardId is always written; a zero gives 0x18 0x00 (field 3, varint).
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmprewardId, writer);
            int tmpquantity = instance.quantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpquantity, writer);
            int tmpbucketId = instance.bucketId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpbucketId, writer);
            string tmprewardCode = instance.rewardCode;
            if (tmprewardCode != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(tmprewardCode, writer);
            }
            // The remaining int fields are also written unconditionally. Each takes at least two
            // bytes, one header and one value, so the eight int fields add at least sixteen bytes
            // before any strings or the nested event.
            int tmpplacementId = instance.placementId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpplacementId, writer);
            int tmpsequenceId = instance.sequenceId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpsequenceId, writer);
            int tmpstartTimestamp = instance.startTimestamp;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpstartTimestamp, writer);
            int tmpsequenceIndex = instance.sequenceIndex;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmpsequenceIndex, writer);
            // rewardTime is field 11, header 0x58. Like startTimestamp it is a 32-bit int, so it
            // holds no value above 2147483647.
            int tmprewardTime = instance.rewardTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmprewardTime, writer);
        }
}
}
