/*
 * Converts four message types to and from the protobuf wire format with protobuf-net's ProtoWriter
 * and ProtoReader, as overloads inside the partial GarnoLor type model. Each Write first rejects
 * any instance whose runtime type is not exactly the declared one. It then emits fields in
 * ascending field-number order, leaving out null references but always writing ints, floats and
 * booleans. Each Read loops over field headers until the reader reports none left, creates the
 * target object the first time it is needed, and merges nested messages into any instance already
 * present. It skips fields it does not recognise. Nested messages are handled by calling the
 * matching Write or Read overload for their static type, with every such call bracketed by a
 * StartSubItem/EndSubItem pair that uses the same token.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {

        /// <summary>
        /// Encodes an AppItemMessage as fields 1 through 14 and 16 through 22; field number 15 is
        /// never written. The nested messages (fields 1, 2, 5, 6, 18, 19) and strings (13, 20) are
        /// left out when null. The thirteen int and bool fields are written unconditionally, so
        /// even an all-default item carries a header and a value for each. For example, unlockCost
        /// 0 still emits the header byte 0x18 ((3 &lt;&lt; 3) | 0) followed by 0x00.
        /// </summary>
        private static void Write(Belsavel.Game.AppItemMessage value, ProtoWriter writer) {
            // Only the exact AppItemMessage type is accepted, because this method knows only that
            // type's fields. An instance of a derived type is passed to ThrowUnexpectedSubtype
            // with both types named, instead of being written with its extra members lost.
            if (((object)value.GetType() != typeof(global::Belsavel.Game.AppItemMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppItemMessage), value.GetType());
            }
            global::Belsavel.Items.ItemMessage d__baseItem = ((global::Belsavel.Items.ItemMessage)(value.baseItem));
            // One token variable serves every nested write below. Each StartSubItem must be closed
            // by its own EndSubItem before the next nested message starts, so the order of these
            // calls matters.
            SubItemToken subItemToken;
            if ((d__baseItem != null)) {
                // WireType.String marks a length-delimited payload, which is how a nested message
                // is framed. Here the header is (1 << 3) | 2 = 0x0A.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem opens the length-prefixed region for the nested message, and
                // EndSubItem with the same token closes it so that a reader can find where the
                // nested message ends. Dropping or reordering either call would break the framing
                // of every field written after it.
                subItemToken = ProtoWriter.StartSubItem(d__baseItem, writer);
                // Overload resolution picks the Write method for ItemMessage from the static type
                // of d__baseItem, so the nested message is encoded by that type's own layout.
                Write(d__baseItem, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Same framing as field 1, under field number 2 (header 0x12) and for the board-item
            // type.
            global::Belsavel.Items.CellBoardItemMessage d__cellboardItem = ((global::Belsavel.Items.CellBoardItemMessage)(value.cellboardItem));
            if ((d__cellboardItem != null)) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__cellboardItem, writer);
                Write(d__cellboardItem, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Each int is written as a varint through WriteInt32. Small non-negative values take
            // one byte, while a negative value is sign-extended and takes ten bytes.
            int d__unlockCost = ((int)(value.unlockCost));
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__unlockCost, writer);
            int d__unlockFavorCost = ((int)(value.unlockFavorCost));
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__unlockFavorCost, writer);
            // The dictionary message is nested like any other sub-message. A null itemLimits
            // produces no field 5 at all, so on reading, the target keeps whatever itemLimits it
            // already had.
            IntToIntDictionaryMessage d__itemLimits = ((IntToIntDictionaryMessage)(value.itemLimits));
            if ((d__itemLimits != null)) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__itemLimits, writer);
                Write(d__itemLimits, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            global::Belsavel.Game.SourceInfoMessage d__sourceInfo = ((global::Belsavel.Game.SourceInfoMessage)(value.sourceInfo));
            if ((d__sourceInfo != null)) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__sourceInfo, writer);
                Write(d__sourceInfo, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // displayOrder, population, requiredCityHallLevel and bonusMasteryStars follow as
            // plain varints with headers 0x38, 0x40, 0x48 and 0x50.
            int d__displayOrder = ((int)(value.displayOrder));
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__displayOrder, writer);
            int d__population = ((int)(value.population));
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__population, writer);
            int d__requiredCityHallLevel = ((int)(value.requiredCityHallLevel));
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__requiredCityHallLevel, writer);
            int d__bonusMasteryStars = ((int)(value.bonusMasteryStars));
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__bonusMasteryStars, writer);
            // A bool is written as a one-byte varint, 1 for true and 0 for false, under header
            // 0x58.
            bool d__isRotatable = ((bool)(value.isRotatable));
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(d__isRotatable, writer);
            int d__requiredExpansionId = ((int)(value.requiredExpansionId));
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__requiredExpansionId, writer);
            // A null string writes nothing. An empty string still writes header 0x6A and a zero
            // length, so null and empty are distinguishable on the wire.
            string d__flavorText = ((string)(value.flavorText));
            if ((d__flavorText != null)) {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                ProtoWriter.WriteString(d__flavorText, writer);
            }
            // Field 14 is followed directly by field 16. Any field 15 that appears in incoming
            // data falls through to the skip branch of Read.
            int d__totalContainerSlots = ((int)(value.totalContainerSlots));
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__totalContainerSlots, writer);
            int d__initialUnlockedContainerSlots = ((int)(value.initialUnlockedContainerSlots));
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__initialUnlockedContainerSlots, writer);
            bool d__shouldUseThumbnail = ((bool)(value.shouldUseThumbnail));
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(d__shouldUseThumbnail, writer);
            // The collider size and offset use the same Vector3Message type under different field
            // numbers (18 and 19). Their headers take two bytes each because field numbers above
            // 15 no longer fit in a single varint byte.
            global::Vector3Message d__colliderSize = ((global::Vector3Message)(value.colliderSize));
            if ((d__colliderSize != null)) {
                ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__colliderSize, writer);
                Write(d__colliderSize, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            global::Vector3Message d__colliderOffset = ((global::Vector3Message)(value.colliderOffset));
            if ((d__colliderOffset != null)) {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__colliderOffset, writer);
                Write(d__colliderOffset, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Same null rule as flavorText: the tap audio string is written only when non-null.
            string d__audioActionOnTap = ((string)(value.audioActionOnTap));
            if ((d__audioActionOnTap != null)) {
                ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
                ProtoWriter.WriteString(d__audioActionOnTap, writer);
            }
            // The last two ints, fields 21 and 22, are always written, so they close every encoded
            // item.
            int d__containerRevenueAmount = ((int)(value.containerRevenueAmount));
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__containerRevenueAmount, writer);
            int d__requiredMasteryStars = ((int)(value.requiredMasteryStars));
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__requiredMasteryStars, writer);
        }
        /// <summary>
        /// Merges the fields of one AppItemMessage from the reader into value, and returns the
        /// object that received them. If value is null, a new instance is made when the first field
        /// arrives, or after the loop if no field arrives. Passing an existing object updates it in
        /// place: ints, bools and strings are overwritten by the last occurrence seen, while nested
        /// messages are merged into the instances the object already holds.
        /// </summary>
        private static global::Belsavel.Game.AppItemMessage Read(global::Belsavel.Game.AppItemMessage value, ProtoReader reader) {
            int num;
            // ReadFieldHeader returns the next field number, and 0 once the current sub-item or
            // the stream is exhausted, which ends the loop.
            while (((num = reader.ReadFieldHeader()) > 0)) {
                SubItemToken subItemToken;
                global::Belsavel.Items.ItemMessage baseItem;
                if ((num == 1)) {
                    // The same lazy-creation step opens every branch, so a caller's object is
                    // never replaced. NoteObject registers a new instance with the reader before
                    // any of its fields are read.
                    if (((object)null == (object)value)) {
                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::Belsavel.Items.ItemMessage result;
                    // The existing nested value is passed down so that the nested Read can merge
                    // into it. If field 1 appears twice, each carrying different sub-fields, the
                    // second occurrence adds to the first rather than discarding it.
                    global::Belsavel.Items.ItemMessage current = ((global::Belsavel.Items.ItemMessage)(value.baseItem));
                    subItemToken = ProtoReader.StartSubItem(reader);
                    result = Read(current, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    baseItem = result;
                    // Assigning only a non-null result means a nested read can never clear a
                    // baseItem that is already set.
                    if ((baseItem != null)) {
                        value.baseItem = baseItem;
                    }
                }
                else {
                    global::Belsavel.Items.CellBoardItemMessage cellboardItem;
                    if ((num == 2)) {
                        if (((object)null == (object)value)) {
                            global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        global::Belsavel.Items.CellBoardItemMessage result;
                        // The board-item field follows the same merge-then-assign pattern as field
                        // 1.
                        global::Belsavel.Items.CellBoardItemMessage current = ((global::Belsavel.Items.CellBoardItemMessage)(value.cellboardItem));
                        subItemToken = ProtoReader.StartSubItem(reader);
                        result = Read(current, reader);
                        ProtoReader.EndSubItem(subItemToken, reader);
                        cellboardItem = result;
                        if ((cellboardItem != null)) {
                            value.cellboardItem = cellboardItem;
                        }
                    }
                    else {
                        int intValue;
                        if ((num == 3)) {
                            if (((object)null == (object)value)) {
                                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                ProtoReader.NoteObject(created, reader);
                                value = created;
                            }
                            // If field 3 occurs twice in the data, for example with 5 and then 9,
                            // unlockCost ends as 9, because each occurrence simply overwrites the
                            // last.
                            int readInt = ((int)(reader.ReadInt32()));
                            intValue = readInt;
                            value.unlockCost = intValue;
                        }
                        else {
                            if ((num == 4)) {
                                if (((object)null == (object)value)) {
                                    global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                    ProtoReader.NoteObject(created, reader);
                                    value = created;
                                }
                                int readInt = ((int)(reader.ReadInt32()));
                                intValue = readInt;
                                value.unlockFavorCost = intValue;
                            }
                            else {
                                IntToIntDictionaryMessage itemLimits;
                                if ((num == 5)) {
                                    if (((object)null == (object)value)) {
                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                        ProtoReader.NoteObject(created, reader);
                                        value = created;
                                    }
                                    IntToIntDictionaryMessage result;
                                    // An itemLimits already on the object is handed to the nested
                                    // Read, so entries arriving in this field are read into that
                                    // same dictionary message.
                                    IntToIntDictionaryMessage current = ((IntToIntDictionaryMessage)(value.itemLimits));
                                    subItemToken = ProtoReader.StartSubItem(reader);
                                    result = Read(current, reader);
                                    ProtoReader.EndSubItem(subItemToken, reader);
                                    itemLimits = result;
                                    if ((itemLimits != null)) {
                                        value.itemLimits = itemLimits;
                                    }
                                }
                                else {
                                    global::Belsavel.Game.SourceInfoMessage sourceInfo;
                                    if ((num == 6)) {
                                        if (((object)null == (object)value)) {
                                            global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                            ProtoReader.NoteObject(created, reader);
                                            value = created;
                                        }
                                        global::Belsavel.Game.SourceInfoMessage result;
                                        global::Belsavel.Game.SourceInfoMessage current = ((global::Belsavel.Game.SourceInfoMessage)(value.sourceInfo));
                                        subItemToken = ProtoReader.StartSubItem(reader);
                                        result = Read(current, reader);
                                        ProtoReader.EndSubItem(subItemToken, reader);
                                        sourceInfo = result;
                                        if ((sourceInfo != null)) {
                                            value.sourceInfo = sourceInfo;
                                        }
                                    }
                                    else {
                                        if ((num == 7)) {
                                            if (((object)null == (object)value)) {
                                                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                ProtoReader.NoteObject(created, reader);
                                                value = created;
                                            }
                                            int readInt = ((int)(reader.ReadInt32()));
                                            intValue = readInt;
                                            value.displayOrder = intValue;
                                        }
                                        else {
                                            if ((num == 8)) {
                                                if (((object)null == (object)value)) {
                                                    global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                    ProtoReader.NoteObject(created, reader);
                                                    value = created;
                                                }
                                                int readInt = ((int)(reader.ReadInt32()));
                                                intValue = readInt;
                                                value.population = intValue;
                                            }
                                            else {
                                                if ((num == 9)) {
                                                    if (((object)null == (object)value)) {
                                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                        ProtoReader.NoteObject(created, reader);
                                                        value = created;
                                                    }
                                                    int readInt = ((int)(reader.ReadInt32()));
                                                    intValue = readInt;
                                                    value.requiredCityHallLevel = intValue;
                                                }
                                                else {
                                                    if ((num == 10)) {
                                                        if (((object)null == (object)value)) {
                                                            global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                            ProtoReader.NoteObject(created, reader);
                                                            value = created;
                                                        }
                                                        int readInt = ((int)(reader.ReadInt32()));
                                                        intValue = readInt;
                                                        value.bonusMasteryStars = intValue;
                                                    }
                                                    else {
                                                        bool boolValue;
                                                        if ((num == 11)) {
                                                            if (((object)null == (object)value)) {
                                                                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                ProtoReader.NoteObject(created, reader);
                                                                value = created;
                                                            }
                                                            // ReadBoolean reads the varint written for field 11.
                                                            // As with the ints, a later occurrence replaces an
                                                            // earlier one.
                                                            bool readBool = ((bool)(reader.ReadBoolean()));
                                                            boolValue = readBool;
                                                            value.isRotatable = boolValue;
                                                        }
                                                        else {
                                                            if ((num == 12)) {
                                                                if (((object)null == (object)value)) {
                                                                    global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                    ProtoReader.NoteObject(created, reader);
                                                                    value = created;
                                                                }
                                                                int readInt = ((int)(reader.ReadInt32()));
                                                                intValue = readInt;
                                                                value.requiredExpansionId = intValue;
                                                            }
                                                            else {
                                                                string textValue;
                                                                if ((num == 13)) {
                                                                    if (((object)null == (object)value)) {
                                                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                        ProtoReader.NoteObject(created, reader);
                                                                        value = created;
                                                                    }
                                                                    // A string field replaces any earlier flavorText.
                                                                    // The null check keeps the previous value if the
                                                                    // reader yields no string.
                                                                    string readText = ((string)(reader.ReadString()));
                                                                    textValue = readText;
                                                                    if ((textValue != null)) {
                                                                        value.flavorText = textValue;
                                                                    }
                                                                }
                                                                else {
                                                                    if ((num == 14)) {
                                                                        if (((object)null == (object)value)) {
                                                                            global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                            ProtoReader.NoteObject(created, reader);
                                                                            value = created;
                                                                        }
                                                                        int readInt = ((int)(reader.ReadInt32()));
                                                                        intValue = readInt;
                                                                        value.totalContainerSlots = intValue;
                                                                    }
                                                                    else {
                                                                        // Field 16 is the next number handled after 14. A
                                                                        // field 15 reaches the final else branch and is
                                                                        // skipped.
                                                                        if ((num == 16)) {
                                                                            if (((object)null == (object)value)) {
                                                                                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                ProtoReader.NoteObject(created, reader);
                                                                                value = created;
                                                                            }
                                                                            int readInt = ((int)(reader.ReadInt32()));
                                                                            intValue = readInt;
                                                                            value.initialUnlockedContainerSlots = intValue;
                                                                        }
                                                                        else {
                                                                            if ((num == 17)) {
                                                                                if (((object)null == (object)value)) {
                                                                                    global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                    ProtoReader.NoteObject(created, reader);
                                                                                    value = created;
                                                                                }
                                                                                bool readBool = ((bool)(reader.ReadBoolean()));
                                                                                boolValue = readBool;
                                                                                value.shouldUseThumbnail = boolValue;
                                                                            }
                                                                            else {
                                                                                global::Vector3Message vectorValue;
                                                                                if ((num == 18)) {
                                                                                    if (((object)null == (object)value)) {
                                                                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                        ProtoReader.NoteObject(created, reader);
                                                                                        value = created;
                                                                                    }
                                                                                    global::Vector3Message result;
                                                                                    // colliderSize and colliderOffset each merge into
                                                                                    // their own existing Vector3Message, so the two
                                                                                    // fields never share or overwrite each other's
                                                                                    // instance.
                                                                                    global::Vector3Message current = ((global::Vector3Message)(value.colliderSize));
                                                                                    subItemToken = ProtoReader.StartSubItem(reader);
                                                                                    result = Read(current, reader);
                                                                                    ProtoReader.EndSubItem(subItemToken, reader);
                                                                                    vectorValue = result;
                                                                                    if ((vectorValue != null)) {
                                                                                        value.colliderSize = vectorValue;
                                                                                    }
                                                                                }
                                                                                else {
                                                                                    if ((num == 19)) {
                                                                                        if (((object)null == (object)value)) {
                                                                                            global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                            ProtoReader.NoteObject(created, reader);
                                                                                            value = created;
                                                                                        }
                                                                                        global::Vector3Message result;
                                                                                        global::Vector3Message current = ((global::Vector3Message)(value.colliderOffset));
                                                                                        subItemToken = ProtoReader.StartSubItem(reader);
                                                                                        result = Read(current, reader);
                                                                                        ProtoReader.EndSubItem(subItemToken, reader);
                                                                                        vectorValue = result;
                                                                                        if ((vectorValue != null)) {
                                                                                            value.colliderOffset = vectorValue;
                                                                                        }
                                                                                    }
                                                                                    else {
                                                                                        if ((num == 20)) {
                                                                                            if (((object)null == (object)value)) {
                                                                                                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                                ProtoReader.NoteObject(created, reader);
                                                                                                value = created;
                                                                                            }
                                                                                            string readText = ((string)(reader.ReadString()));
                                                                                            textValue = readText;
                                                                                            if ((textValue != null)) {
                                                                                                value.audioActionOnTap = textValue;
                                                                                            }
                                                                                        }
                                                                                        else {
                                                                                            if ((num == 21)) {
                                                                                                if (((object)null == (object)value)) {
                                                                                                    global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                                    ProtoReader.NoteObject(created, reader);
                                                                                                    value = created;
                                                                                                }
                                                                                                int readInt = ((int)(reader.ReadInt32()));
                                                                                                intValue = readInt;
                                                                                                value.containerRevenueAmount = intValue;
                                                                                            }
                                                                                            else {
                                                                                                if ((num == 22)) {
                                                                                                    if (((object)null == (object)value)) {
                                                                                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                                        ProtoReader.NoteObject(created, reader);
                                                                                                        value = created;
                                                                                                    }
                                                                                                    int readInt = ((int)(reader.ReadInt32()));
                                                                                                    intValue = readInt;
                                                                                                    value.requiredMasteryStars = intValue;
                                                                                                }
                                                                                                else {
                                                                                                    // Any field number not handled above still forces
                                                                                                    // the object to exist, so a message made up only of
                                                                                                    // unknown fields yields an instance. SkipField then
                                                                                                    // consumes the payload according to its wire type (a
                                                                                                    // varint, a fixed width, or a length-prefixed
                                                                                                    // block), so that the next header read lines up.
                                                                                                    if (((object)null == (object)value)) {
                                                                                                        global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                                                                                                        ProtoReader.NoteObject(created, reader);
                                                                                                        value = created;
                                                                                                    }
                                                                                                    reader.SkipField();
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when the input held no fields at all. For example, a zero-length sub-item
            // never enters the loop and yields a fresh default instance, so every path through
            // this method returns a non-null object.
            if (((object)null == (object)value)) {
                global::Belsavel.Game.AppItemMessage created = new global::Belsavel.Game.AppItemMessage();
                ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Encodes an AppLootDropMessage as fields 1 to 6. The nested base drop is written only
        /// when present, and the two city-hall levels and the two times are always written as
        /// varints. The quest ids are written unpacked, with one field-4 header per element, which
        /// the packed-or-unpacked reader below accepts.
        /// </summary>
        private static void Write(global::Belsavel.Game.AppLootDropMessage value, global::ProtoBuf.ProtoWriter writer) {
            // The exact-type guard works as in the item writer: a derived instance is reported
            // through ThrowUnexpectedSubtype instead of being written.
            if (((object)value.GetType() != typeof(global::Belsavel.Game.AppLootDropMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppLootDropMessage), value.GetType());
            }
            global::Belsavel.Loot.BaseLootDropMessage d__baseLootDrop = ((global::Belsavel.Loot.BaseLootDropMessage)(value.baseLootDrop));
            if ((d__baseLootDrop != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem(d__baseLootDrop, writer);
                Write(d__baseLootDrop, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
            }
            int d__minCityHallLevel = ((int)(value.minCityHallLevel));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__minCityHallLevel, writer);
            int d__maxCityHallLevel = ((int)(value.maxCityHallLevel));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__maxCityHallLevel, writer);
            // A null array and an empty array both produce no field 4 at all. An array such as [3,
            // 5] becomes 0x20 0x03 0x20 0x05, each element preceded by its own header (4 << 3) | 0
            // = 0x20.
            int[] d__activeQuestIds = ((int[])(value.activeQuestIds));
            if ((d__activeQuestIds != null)) {
                int[] arr = d__activeQuestIds;
                for (int i = 0; (i < arr.Length); ++i) {
                    int d__arrayElem = ((int)(arr[i]));
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(d__arrayElem, writer);
                }
            }
            // startTime and endTime are ints, so they travel as varints under headers 0x28 and
            // 0x30 like any other int32.
            int d__startTime = ((int)(value.startTime));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__startTime, writer);
            int d__endTime = ((int)(value.endTime));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__endTime, writer);
        }
        /// <summary>
        /// Merges one AppLootDropMessage from the reader into value, creating the instance lazily
        /// as the item reader does. Scalars take the last value seen and the base drop merges into
        /// any existing one. Quest ids are appended to the array the object already has, so reading
        /// into a reused object makes that array grow.
        /// </summary>
        private static global::Belsavel.Game.AppLootDropMessage Read(global::Belsavel.Game.AppLootDropMessage value, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                global::ProtoBuf.SubItemToken subItemToken;
                global::Belsavel.Loot.BaseLootDropMessage baseLootDrop;
                if ((num == 1)) {
                    if (((object)null == (object)value)) {
                        global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::Belsavel.Loot.BaseLootDropMessage result;
                    // The existing base drop is passed down for merging, and the result is
                    // assigned back only when non-null.
                    global::Belsavel.Loot.BaseLootDropMessage current = ((global::Belsavel.Loot.BaseLootDropMessage)(value.baseLootDrop));
                    subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    result = Read(current, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    baseLootDrop = result;
                    if ((baseLootDrop != null)) {
                        value.baseLootDrop = baseLootDrop;
                    }
                }
                else {
                    int intValue;
                    if ((num == 2)) {
                        if (((object)null == (object)value)) {
                            global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        int readInt = ((int)(reader.ReadInt32()));
                        intValue = readInt;
                        value.minCityHallLevel = intValue;
                    }
                    else {
                        if ((num == 3)) {
                            if (((object)null == (object)value)) {
                                global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                value = created;
                            }
                            int readInt = ((int)(reader.ReadInt32()));
                            intValue = readInt;
                            value.maxCityHallLevel = intValue;
                        }
                        else {
                            // Field 4 is a repeated int, and each visit to this branch gathers one
                            // run of entries and appends it to the object's array.
                            if ((num == 4)) {
                                if (((object)null == (object)value)) {
                                    global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    value = created;
                                }
                                int[] existing = ((int[])(value.activeQuestIds));
                                int[] questIds;
                                System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>();
                                int fieldNumber;
                                bool notPacked;
                                // The wire type of the header just read decides the layout.
                                // WireType.String means a packed block of varints behind one
                                // length prefix; any other wire type is read as individual varint
                                // entries.
                                global::ProtoBuf.WireType wireType = ((global::ProtoBuf.WireType)(reader.WireType));
                                notPacked = (wireType != global::ProtoBuf.WireType.String);
                                if (notPacked) {
                                    fieldNumber = ((int)(reader.FieldNumber));
                                    // The first entry's header has already been consumed, hence a
                                    // do-while. TryReadFieldHeader reads the next header only if
                                    // it matches field 4, so a consecutive run is collected in one
                                    // pass. An entry separated by another field returns through
                                    // the outer loop and is appended as a new run.
                                    do {
                                        int element = ((int)(reader.ReadInt32()));
                                        values.Add(element);
                                    } while (reader.TryReadFieldHeader(fieldNumber));
                                }
                                else {
                                    global::ProtoBuf.SubItemToken packedToken;
                                    // Inside a packed block there are no per-element headers.
                                    // HasSubValue stays true while bytes remain inside the block,
                                    // and EndSubItem then checks that the block was consumed to
                                    // its end.
                                    packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) {
                                        int element = ((int)(reader.ReadInt32()));
                                        values.Add(element);
                                    }
                                    global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
                                }
                                // The new array is the existing ids followed by the new ones. For
                                // example, existing [3, 5] plus a run of 7 and 9 gives a length of
                                // 2 + 2 = 4 and the array [3, 5, 7, 9]. With no existing array,
                                // the length is just the count of new values.
                                int existingLength = ((existing == null) ? 0 : existing.Length);
                                int[] combined = new int[existingLength + values.Count];
                                if ((existingLength != 0)) {
                                    existing.CopyTo(combined, 0);
                                }
                                // Copying at offset existingLength places the new values after the
                                // old ones. This relies on the existing array having been copied
                                // first at offset 0.
                                values.CopyTo(combined, existingLength);
                                questIds = combined;
                                if ((questIds != null)) {
                                    value.activeQuestIds = questIds;
                                }
                            }
                            else {
                                if ((num == 5)) {
                                    if (((object)null == (object)value)) {
                                        global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                        value = created;
                                    }
                                    int readInt = ((int)(reader.ReadInt32()));
                                    intValue = readInt;
                                    value.startTime = intValue;
                                }
                                else {
                                    if ((num == 6)) {
                                        if (((object)null == (object)value)) {
                                            global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                            value = created;
                                        }
                                        int readInt = ((int)(reader.ReadInt32()));
                                        intValue = readInt;
                                        value.endTime = intValue;
                                    }
                                    else {
                                        // Unknown field numbers are skipped after making sure the
                                        // object exists, matching the item reader.
                                        if (((object)null == (object)value)) {
                                            global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                            value = created;
                                        }
                                        reader.SkipField();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no fields read at all, a default instance is created, so null is never
            // returned.
            if (((object)null == (object)value)) {
                global::Belsavel.Game.AppLootDropMessage created = new global::Belsavel.Game.AppLootDropMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Encodes an AppNotificationScheduleMessage as four ints in fields 1 to 4, each always
        /// written. An all-zero schedule therefore encodes as eight bytes: headers 0x08, 0x10, 0x18
        /// and 0x20, each followed by 0x00.
        /// </summary>
        private static void Write(global::Belsavel.Game.AppNotificationScheduleMessage value, global::ProtoBuf.ProtoWriter writer) {
            // This guard compares Type objects directly, but behaves like the guards above: any
            // runtime type other than AppNotificationScheduleMessage is reported through
            // ThrowUnexpectedSubtype.
            if ((value.GetType() != typeof(global::Belsavel.Game.AppNotificationScheduleMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppNotificationScheduleMessage), value.GetType());
            }
            int d__startTime = ((int)(value.startTime));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__startTime, writer);
            int d__endTime = ((int)(value.endTime));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__endTime, writer);
            int d__maxNotifications = ((int)(value.maxNotifications));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__maxNotifications, writer);
            int d__bucketStep = ((int)(value.bucketStep));
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(d__bucketStep, writer);
        }
        /// <summary>
        /// Reads the four schedule ints, each occurrence overwriting the previous one. Any other
        /// field number is skipped, and a non-null instance is returned even when the input
        /// contains no fields.
        /// </summary>
        private static global::Belsavel.Game.AppNotificationScheduleMessage Read(global::Belsavel.Game.AppNotificationScheduleMessage value, global::ProtoBuf.ProtoReader reader) {
            int num;
            while (((num = reader.ReadFieldHeader()) > 0)) {
                int intValue;
                if ((num == 1)) {
                    if (((object)null == (object)value)) {
                        global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    int readInt = ((int)(reader.ReadInt32()));
                    intValue = readInt;
                    value.startTime = intValue;
                }
                else {
                    if ((num == 2)) {
                        if (((object)null == (object)value)) {
                            global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        int readInt = ((int)(reader.ReadInt32()));
                        intValue = readInt;
                        value.endTime = intValue;
                    }
                    else {
                        if ((num == 3)) {
                            if (((object)null == (object)value)) {
                                global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                value = created;
                            }
                            int readInt = ((int)(reader.ReadInt32()));
                            intValue = readInt;
                            value.maxNotifications = intValue;
                        }
                        else {
                            if ((num == 4)) {
                                if (((object)null == (object)value)) {
                                    global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    value = created;
                                }
                                int readInt = ((int)(reader.ReadInt32()));
                                intValue = readInt;
                                value.bucketStep = intValue;
                            }
                            else {
                                // Unrecognised fields, including any future additions, are
                                // consumed by SkipField, so older readers stay aligned with the
                                // data.
                                if (((object)null == (object)value)) {
                                    global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                    value = created;
                                }
                                reader.SkipField();
                            }
                        }
                    }
                }
            }
            if (((object)null == (object)value)) {
                global::Belsavel.Game.AppNotificationScheduleMessage created = new global::Belsavel.Game.AppNotificationScheduleMessage();
                global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            return value;
        }

        /// <summary>
        /// Encodes an AppOrderManagerVariablesMessage as fields 1 to 13. The featured-craft-ids
        /// message (1) and the three int-to-int dictionaries (6, 7, 12) are nested and are left out
        /// when null. Every int, and the single float in field 5, is written unconditionally.
        /// Fields appear in ascending number order, so fields can be added to the end without
        /// reordering the earlier writes.
        /// </summary>
        private static void Write(Belsavel.Game.AppOrderManagerVariablesMessage value, ProtoWriter writer) {
            // As with the other writers, only the exact runtime type is accepted, and a derived
            // instance goes to ThrowUnexpectedSubtype.
            if (((object)value.GetType() != typeof(global::Belsavel.Game.AppOrderManagerVariablesMessage))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppOrderManagerVariablesMessage), value.GetType());
            }
            global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds d__orderBoardFeaturedCraftItemIds = ((global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds)(value.orderBoardFeaturedCraftItemIds));
            // The shared token is reused for each of the four nested writes below, and each must
            // be closed before the next opens.
            SubItemToken subItemToken;
            if ((d__orderBoardFeaturedCraftItemIds != null)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__orderBoardFeaturedCraftItemIds, writer);
                Write(d__orderBoardFeaturedCraftItemIds, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // The three assignment-point ints, fields 2 to 4, are plain varints. Like every int
            // here, a negative value would take ten bytes.
            int d__orderBoardOrderAssignmentPointsForNewItemPromotion = ((int)(value.orderBoardOrderAssignmentPointsForNewItemPromotion));
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForNewItemPromotion, writer);
            int d__orderBoardOrderAssignmentPointsForStackedAbsorb = ((int)(value.orderBoardOrderAssignmentPointsForStackedAbsorb));
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForStackedAbsorb, writer);
            int d__orderBoardOrderAssignmentPointsForStackedNotAbsorb = ((int)(value.orderBoardOrderAssignmentPointsForStackedNotAbsorb));
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForStackedNotAbsorb, writer);
            // The float is written as four raw bytes in little-endian IEEE single format, under
            // header (5 << 3) | 5 = 0x2D. For example, 12.5f is bit pattern 0x41480000 and appears
            // as 00 00 48 41, while 0 is written as four zero bytes, not omitted.
            float d__orderBoardAssignmentNewItemPromotionPriorityChancePercentage = ((float)(value.orderBoardAssignmentNewItemPromotionPriorityChancePercentage));
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(d__orderBoardAssignmentNewItemPromotionPriorityChancePercentage, writer);
            // The two threshold dictionaries share a type but go under separate field numbers, 6
            // and 7. Swapping them would silently exchange their meaning for any reader.
            IntToIntDictionaryMessage d__masteryStarsThresholdsToIgnoreStrictMatching = ((IntToIntDictionaryMessage)(value.masteryStarsThresholdsToIgnoreStrictMatching));
            if ((d__masteryStarsThresholdsToIgnoreStrictMatching != null)) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__masteryStarsThresholdsToIgnoreStrictMatching, writer);
                Write(d__masteryStarsThresholdsToIgnoreStrictMatching, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            IntToIntDictionaryMessage d__masteryStarsThresholdsToIgnoreLooseMatching = ((IntToIntDictionaryMessage)(value.masteryStarsThresholdsToIgnoreLooseMatching));
            if ((d__masteryStarsThresholdsToIgnoreLooseMatching != null)) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__masteryStarsThresholdsToIgnoreLooseMatching, writer);
                Write(d__masteryStarsThresholdsToIgnoreLooseMatching, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Fields 8 to 11 are further assignment-point and buffer ints, each always written as
            // a varint.
            int d__orderBoardOrderAssignmentPointsForDifferentItems = ((int)(value.orderBoardOrderAssignmentPointsForDifferentItems));
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForDifferentItems, writer);
            int d__orderBoardOrderAssignmentPointsForDifferentItemAmounts = ((int)(value.orderBoardOrderAssignmentPointsForDifferentItemAmounts));
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForDifferentItemAmounts, writer);
            int d__orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements = ((int)(value.orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements));
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentPointsForNotFactoryLockedRequirements, writer);
            int d__factoryLockedCraftAssignmentMinBuffer = ((int)(value.factoryLockedCraftAssignmentMinBuffer));
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__factoryLockedCraftAssignmentMinBuffer, writer);
            // The craft-assignment dictionary in field 12 is nested like the threshold maps and
            // omitted when null.
            IntToIntDictionaryMessage d__nonFactoryLockedCraftAssignments = ((IntToIntDictionaryMessage)(value.nonFactoryLockedCraftAssignments));
            if ((d__nonFactoryLockedCraftAssignments != null)) {
                ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
                subItemToken = ProtoWriter.StartSubItem(d__nonFactoryLockedCraftAssignments, writer);
                Write(d__nonFactoryLockedCraftAssignments, writer);
                ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Field 13 closes the message. Its value is encoded like the other ints, so a negative
            // number is sign-extended to a ten-byte varint.
            int d__orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty = ((int)(value.orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty));
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
            ProtoWriter.WriteInt32(d__orderBoardOrderAssignmentNegativePointsForNonMatchingDifficulty, writer);
        }

    }
}
