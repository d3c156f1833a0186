/*
 * Reads change-event messages from protobuf bytes and writes them back, as static overloads on a
 * partial TypeModel class, with the overload chosen by parameter type. Each Write first checks
 * that the instance's runtime type is exactly the declared type. It then emits each non-null
 * nested message as a length-delimited field and each integer as a varint, always in ascending
 * field order. Each Read loops over field headers, creates its object when the first field
 * arrives, and recurses into the matching Read overload for each nested message inside a
 * StartSubItem/EndSubItem window. Unknown field numbers are skipped, so a Write and its Read must
 * use the same numbers or values are silently dropped.
 */
namespace Belsavel.Core.Protobuf
{
    using Belsavel.Game.ChangeEvents;
    using ProtoBuf;
    using System;
    using Belsavel.Game;
    using Belsavel.Items;
    using Belsavel.Core.ChangeEvents;
    
    
    public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
    {

        /// <summary>
        /// Builds or fills a RegularCitizenChangeEventMessage from the current message scope. The
        /// instance argument is null for a fresh read, or an existing object whose members are
        /// overwritten by the fields that arrive. Field 1 is a nested ChangeEventMessage, and
        /// fields 2 and 3 are varint integers.
        /// </summary>
        private static RegularCitizenChangeEventMessage Read(RegularCitizenChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns the field number of the next key, or 0 once the enclosing
            // sub-item or stream is used up. An empty payload therefore never enters the loop.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The object is created only when a field actually arrives. NoteObject
                            // registers it with the reader right after construction, before any
                            // member is filled.
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RegularCitizenChangeEventMessage(), reader);
                            // The value already held is passed down. If field 1 appears twice, the
                            // nested reader gets the object from the first occurrence instead of
                            // null.
                            ChangeEventMessage val = instance.ChangeEventMessage;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. This makes the nested Read's header loop stop at the end
                            // of this field instead of consuming the outer message's remaining
                            // fields.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp3 = Read(val, reader);
							// EndSubItem takes the token from StartSubItem and restores the outer
							// limit. It must run before the next ReadFieldHeader, or the outer
							// loop would still be confined to the nested block.
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							// If the nested reader returns null, the member keeps its previous
							// value.
							if ((object) tmp3 != null)
							{
								instance.ChangeEventMessage = tmp3;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RegularCitizenChangeEventMessage(), reader);
                            // A repeated field 2 overwrites, so the last value on the wire wins.
                            // Example: bytes 0x10 0x07 set citizenArtType to 7, because key 0x10
                            // is (2 << 3) | 0, meaning field 2 with varint wire type.
                            instance.citizenArtType = reader.ReadInt32();
                            break;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RegularCitizenChangeEventMessage(), reader);
                            // Key 0x18, which is (3 << 3) | 0, lands here. As with field 2, a
                            // later occurrence replaces an earlier one.
                            instance.citizenType = reader.ReadInt32();
                            break;
                        }
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RegularCitizenChangeEventMessage(), reader);
                            // An unrecognised number, for example field 9, is skipped according to
                            // its wire type, and reading continues. The instance is still created,
                            // so any field at all yields an object.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // This is reached when no field was read. A zero-length payload therefore returns a
            // default-constructed object, never null.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RegularCitizenChangeEventMessage(), reader);
            return instance;
        }
		
        /// <summary>
        /// Emits the cell event, the stage and the item quantity as fields 1 to 3, then favorCost
        /// as field 4. The instance must be non-null, because GetType is called on it before
        /// anything else.
        /// </summary>
        private static void Write(RepairOrderSetBuyRepeatableItemChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // The comparison is exact. A subclass instance is rejected through
            // ThrowUnexpectedSubtype instead of being written with only this type's fields, which
            // would lose the subclass's data.
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetBuyRepeatableItemChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetBuyRepeatableItemChangeEventMessage), instance.GetType());
            }
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            // A single token variable serves every nested field. This works because each
            // StartSubItem is closed by its EndSubItem before the next nested field starts.
            global::ProtoBuf.SubItemToken token;
            // A null member writes no bytes at all. On read, the member then keeps whatever value
            // the constructor gave it.
            if ((object)tmp != null)
            {
                // WireType.String marks a length-delimited field. For field 1 the key byte is (1
                // << 3) | 2 = 0x0A.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem opens a length-prefixed block that EndSubItem closes. The byte
                // count of everything the nested Write emits in between becomes the prefix.
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                // The cast makes the compiler pick the CellChangeEventMessage overload of Write,
                // which emits that object's own fields inside the block.
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            UserRepairOrderSetStageMessage tmp6 = instance.stageMessage;
            if ((object)tmp6 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // Stage is field 2, with key 0x12. The field is omitted when stageMessage is null.
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp6, dest);
                Write((UserRepairOrderSetStageMessage)tmp6, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            ItemQuantityMessage tmp1 = instance.itemQuantityMessage;
            if ((object)tmp1 != null)
            {
                // The item quantity goes out as nested field 3 (key 0x1A), in the same way as the
                // cell event.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((ItemQuantityMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // favorCost has no null case and is always written, even when it is 0. For example, 5
            // becomes bytes 0x20 0x05. A negative cost is sign-extended and takes ten varint
            // bytes.
            int tmp2 = instance.favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        }

        /// <summary>
        /// Reads the layout written above: 1 cell event, 2 stage, 3 item quantity, 4 favorCost.
        /// Fields may arrive in any order, and each case creates the instance on demand.
        /// </summary>
        private static RepairOrderSetBuyRepeatableItemChangeEventMessage Read(RepairOrderSetBuyRepeatableItemChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
                            // The existing cell event, or null, is handed to the nested reader. A
                            // second field 1 then builds on the first occurrence instead of
                            // starting from scratch.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							// Within the StartSubItem window, the nested overload sees only this
							// field's bytes, so its loop ends at the field boundary.
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							// The member is replaced only by a non-null result. Otherwise the
							// earlier value stays.
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
                            // Field 2 follows the same start, read, end and assign sequence, here
                            // for the stage message.
                            UserRepairOrderSetStageMessage val = instance.stageMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.stageMessage = tmp;
								break;
							}
                        }
                        break;
                    case 3:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
                            // Field 3 is a nested item quantity in this type. In the WithFavor
                            // types, field 3 is the varint favorCost instead.
                            ItemQuantityMessage val = instance.itemQuantityMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.itemQuantityMessage = tmp;
								break;
							}
                        }
                        break;
                    case 4:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
                            // This must match the writer's field 4 varint. If favorCost is absent,
                            // the field keeps the value the constructor set.
                            instance.favorCost = reader.ReadInt32();
                            break;
                        }
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
                            // Unknown fields, including anything above 4, are skipped so that
                            // later known fields are still read.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // A message with no fields still returns a fresh instance rather than null.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetBuyRepeatableItemChangeEventMessage(), reader);
            return instance;
        }
		
        /// <summary>
        /// Writes field 1, the cell event, and field 2, the stage, and skips each one when it is
        /// null. If both are null the body is empty, and the matching Read turns that back into a
        /// default object.
        /// </summary>
        private static void Write(RepairOrderSetCompleteStageChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // As in the other writers, only an instance of exactly this type is accepted. A
            // subtype throws before any byte is written.
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetCompleteStageChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetCompleteStageChangeEventMessage), instance.GetType());
            }
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            global::ProtoBuf.SubItemToken token;
            if ((object)tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // The stage member is emitted as field 2 with the same length-prefixed block pattern
            // used for field 1.
            UserRepairOrderSetStageMessage tmp1 = instance.stageMessage;
            if ((object)tmp1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((UserRepairOrderSetStageMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads only fields 1 and 2. A field 3 favorCost, as written by the WithFavor variant,
        /// falls into the default branch and is skipped, so that value would be lost if bytes from
        /// the other type were read here.
        /// </summary>
        private static RepairOrderSetCompleteStageChangeEventMessage Read(RepairOrderSetCompleteStageChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageChangeEventMessage(), reader);
                            // The value already held is passed down so a repeated field 1 is read
                            // into the existing object rather than a new one.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageChangeEventMessage(), reader);
                            // Field 2 is read by the UserRepairOrderSetStageMessage overload
                            // inside its own length-limited window.
                            UserRepairOrderSetStageMessage val = instance.stageMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.stageMessage = tmp;
								break;
							}
                        }
                        break;
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageChangeEventMessage(), reader);
                            // Skipping by wire type keeps the reader aligned on the next key even
                            // when the field's contents are unknown.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // This covers the empty payload case and guarantees a non-null return.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageChangeEventMessage(), reader);
            return instance;
        }
		
        /// <summary>
        /// Writes the same fields as the complete-stage writer and adds favorCost as field 3. Here
        /// field 3 is a varint, whereas in the buy-repeatable-item message field 3 is a nested item
        /// quantity and favorCost is field 4.
        /// </summary>
        private static void Write(RepairOrderSetCompleteStageWithFavorChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetCompleteStageWithFavorChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetCompleteStageWithFavorChangeEventMessage), instance.GetType());
            }
            // The cell event is optional: it is emitted under key 0x0A only when it is non-null.
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            global::ProtoBuf.SubItemToken token;
            if ((object)tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // The stage is optional in the same way and is emitted under key 0x12.
            UserRepairOrderSetStageMessage tmp1 = instance.stageMessage;
            if ((object)tmp1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((UserRepairOrderSetStageMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            int tmp2 = instance.favorCost;
            // The key is (3 << 3) | 0 = 0x18. For example, a cost of 12 is written as 0x18 0x0C,
            // and a cost of 0 is still written as 0x18 0x00.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        }

        /// <summary>
        /// Reads fields 1 and 2 as nested messages and field 3 as favorCost. This is the inverse of
        /// the writer directly above.
        /// </summary>
        private static RepairOrderSetCompleteStageWithFavorChangeEventMessage Read(RepairOrderSetCompleteStageWithFavorChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(), reader);
                            // The current cell event is handed to the nested reader so that
                            // repeated occurrences of field 1 accumulate in the same object.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(), reader);
                            // The stage message is handled by the same windowed nested read as in
                            // the other stage-based types.
                            UserRepairOrderSetStageMessage val = instance.stageMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.stageMessage = tmp;
								break;
							}
                        }
                        break;
                    case 3:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(), reader);
                            // A varint field 3 sets favorCost. If it appears more than once, the
                            // last value wins.
                            instance.favorCost = reader.ReadInt32();
                            break;
                        }
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(), reader);
                            // Any other field number is consumed and ignored.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // If no field was present, an empty object is returned instead of null.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetCompleteStageWithFavorChangeEventMessage(), reader);
            return instance;
        }
		
        /// <summary>
        /// Field 2 here carries a UserRepairOrderSetOrderMessage instead of a stage. The two nested
        /// types share the number 2 but are not interchangeable on the wire.
        /// </summary>
        private static void Write(RepairOrderSetDeliverOrderChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetDeliverOrderChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetDeliverOrderChangeEventMessage), instance.GetType());
            }
            // The cell event is written first, as field 1, only when it is present.
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            global::ProtoBuf.SubItemToken token;
            if ((object)tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // When the order message is null, no field 2 appears, and the reader leaves
            // orderMessage at its constructed value.
            UserRepairOrderSetOrderMessage tmp1 = instance.orderMessage;
            if ((object)tmp1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((UserRepairOrderSetOrderMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads field 1 as the cell event and field 2 as an order message. Every other field is
        /// skipped.
        /// </summary>
        private static RepairOrderSetDeliverOrderChangeEventMessage Read(RepairOrderSetDeliverOrderChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderChangeEventMessage(), reader);
                            // The existing cell event is passed to the nested reader so a repeated
                            // field 1 builds on it.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderChangeEventMessage(), reader);
                            // Field 2 is read by the UserRepairOrderSetOrderMessage overload, not
                            // the stage overload, because the reader must use the same nested type
                            // as the writer.
                            UserRepairOrderSetOrderMessage val = instance.orderMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.orderMessage = tmp;
								break;
							}
                        }
                        break;
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderChangeEventMessage(), reader);
                            // Unrecognised numbers, including a favorCost field 3, are skipped
                            // here.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // A zero-length body yields a default instance.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderChangeEventMessage(), reader);
            return instance;
        }
		
        /// <summary>
        /// Writes the deliver-order fields plus favorCost as field 3. The cost is written on every
        /// call, even when it is zero.
        /// </summary>
        private static void Write(RepairOrderSetDeliverOrderWithFavorChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetDeliverOrderWithFavorChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetDeliverOrderWithFavorChangeEventMessage), instance.GetType());
            }
            // The cell event is optional and becomes field 1.
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            global::ProtoBuf.SubItemToken token;
            if ((object)tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // The order message is optional and becomes field 2, written as a length-prefixed
            // block.
            UserRepairOrderSetOrderMessage tmp1 = instance.orderMessage;
            if ((object)tmp1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((UserRepairOrderSetOrderMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // favorCost is written unconditionally under key 0x18. A value of 1 produces bytes
            // 0x18 0x01.
            int tmp2 = instance.favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        }

        /// <summary>
        /// Reads field 1 as the cell event, field 2 as the order message and field 3 as favorCost.
        /// This mirrors the writer above.
        /// </summary>
        private static RepairOrderSetDeliverOrderWithFavorChangeEventMessage Read(RepairOrderSetDeliverOrderWithFavorChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(), reader);
                            // The current value is handed down so the nested reader can build on
                            // an earlier field 1.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(), reader);
                            // The order message is read inside its own length window, and the
                            // member is assigned only when the result is non-null.
                            UserRepairOrderSetOrderMessage val = instance.orderMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.orderMessage = tmp;
								break;
							}
                        }
                        break;
                    case 3:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(), reader);
                            // favorCost is overwritten by each field 3 occurrence, so the last one
                            // on the wire wins.
                            instance.favorCost = reader.ReadInt32();
                            break;
                        }
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(), reader);
                            // Fields this reader does not know are skipped, and the loop
                            // continues.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // If the payload had no fields, an empty instance is still returned.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetDeliverOrderWithFavorChangeEventMessage(), reader);
            return instance;
        }
		
		/// <summary>
		/// Writes the start-stage event as field 1, the cell event, and field 2, the stage. Each
		/// field is omitted when its member is null.
		/// </summary>
		private static void Write(RepairOrderSetStartStageChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact type match is required. A subclass instance throws instead of being written
            // partially.
            if ((object)instance.GetType() != (object)typeof(RepairOrderSetStartStageChangeEventMessage))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RepairOrderSetStartStageChangeEventMessage), instance.GetType());
            }
            CellChangeEventMessage tmp = instance.cellChangeEventMessage;
            global::ProtoBuf.SubItemToken token;
            if ((object)tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp, dest);
                Write((CellChangeEventMessage)tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // The stage is written in a length-prefixed block under key 0x12 only when it is
            // present.
            UserRepairOrderSetStageMessage tmp1 = instance.stageMessage;
            if ((object)tmp1 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                token = global::ProtoBuf.ProtoWriter.StartSubItem((object)tmp1, dest);
                Write((UserRepairOrderSetStageMessage)tmp1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads field 1, the cell event, and field 2, the stage, into a new or existing
        /// RepairOrderSetStartStageChangeEventMessage.
        /// </summary>
        private static RepairOrderSetStartStageChangeEventMessage Read(RepairOrderSetStartStageChangeEventMessage instance, global::ProtoBuf.ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetStartStageChangeEventMessage(), reader);
                            // The existing value is passed so a repeated field 1 is read into the
                            // object already held.
                            CellChangeEventMessage val = instance.cellChangeEventMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.cellChangeEventMessage = tmp;
								break;
							}
                        }
                        break;
                    case 2:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetStartStageChangeEventMessage(), reader);
                            // The stage field is read with the same StartSubItem, Read, EndSubItem
                            // order. EndSubItem must come before the next header is read.
                            UserRepairOrderSetStageMessage val = instance.stageMessage;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							
							var tmp = Read(val, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							if ((object) tmp != null)
							{
								instance.stageMessage = tmp;
								break;
							}
                        }
                        break;
                    default:
                        {
                            if ((object)instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetStartStageChangeEventMessage(), reader);
                            // Any other field number is skipped, which keeps the reader aligned
                            // for the fields that follow.
                            reader.SkipField();
                            break;
                        }
                }
            }
            // When no field was read, this creates and registers the object so the method never
            // returns null.
            if ((object)instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new RepairOrderSetStartStageChangeEventMessage(), reader);
            return instance;
        }

    }
}
