/*
 * Converts three message types between their object form and the protocol buffers wire format,
 * using protobuf-net's ProtoWriter and ProtoReader, through static Write and Read overloads on the
 * GarnoLor type model. Each Write emits fields in ascending field-number order and nests child
 * messages as length-delimited sub-items by calling the Write overload for the child's type. Each
 * Read walks field headers until the reader reports none left and dispatches on the field number.
 * Read takes an existing instance or null and merges into it, creating the instance only when
 * first needed, so reading onto a populated object appends to its lists and overwrites its
 * scalars. Field numbers and wire types in each Write must match the corresponding Read for data
 * to round-trip.
 */
namespace Belsavel.Core.Protobuf {
    using System;
    using System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;

    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Writes only the fields of an AppCategorySlotMessage, numbered 1 to 5. The enclosing
        /// header and length prefix are handled around the call, as this method itself does around
        /// its nested base slot at field 1.
        /// </summary>
        private static void Write (Belsavel.Game.AppCategorySlotMessage message, ProtoBuf.ProtoWriter writer) {
            // Only the exact type is accepted. A derived instance is rejected through
            // ThrowUnexpectedSubtype rather than written with just this type's fields.
            if (message.GetType () != typeof (Belsavel.Game.AppCategorySlotMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.Game.AppCategorySlotMessage), message.GetType ());
            }
            Belsavel.Market.CategorySlotMessage baseCategorySlot = message._baseCategorySlot;
            // A null base slot is left out entirely, so a reader sees no field 1 and leaves its
            // own base slot untouched.
            if (baseCategorySlot != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested write so its byte length can be
                // emitted as the length prefix for the WireType.String field. The token returned
                // here must be passed to the matching EndSubItem.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem ((object)baseCategorySlot, writer);
                Write (baseCategorySlot, writer);
                ProtoBuf.ProtoWriter.EndSubItem (token, writer);
            }
            System.Collections.Generic.List<int> itemIds = message._itemIds;
            if (itemIds != null) {
                // Each id is written unpacked, with its own field-2 header, so three ids produce
                // three header-value pairs. A null list and an empty list both write nothing, so
                // the reader cannot tell them apart.
                foreach (int itemId in itemIds) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32 (itemId, writer);
                }
            }
            // Sub-slot ids use field 3 with the same unpacked, one-header-per-value layout as the
            // item ids.
            System.Collections.Generic.List<int> subCategorySlotIds = message.subCategorySlotIds;
            if (subCategorySlotIds != null) {
                foreach (int subCategorySlotId in subCategorySlotIds) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32 (subCategorySlotId, writer);
                }
            }
            // Scalar fields are written unconditionally, even when false or zero, so a reader
            // always receives fields 4 and 5 and overwrites whatever it held.
            bool isToplevel = message.isToplevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean (isToplevel, writer);
            int storageType = message.storageType;
            ProtoBuf.ProtoWriter.WriteFieldHeader (5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32 (storageType, writer);
        }

        /// <summary>
        /// Reads AppCategorySlotMessage fields into message, or into a new instance when message is
        /// null, and returns the instance that was filled.
        /// </summary>
        private static Belsavel.Game.AppCategorySlotMessage Read (Belsavel.Game.AppCategorySlotMessage message, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            // ReadFieldHeader yields 0 at the end of the input or of the current sub-item, which
            // ends the loop. Any positive number selects one of the branches below.
            while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
                if (fieldNumber == 1) {
                    // Each branch creates the instance lazily before touching it. NoteObject
                    // registers the new object with the reader as soon as it exists, before any of
                    // its fields are read.
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // The current base slot is passed in so the nested Read merges into it when it
                    // is present. A null one makes the nested Read create its own.
                    Belsavel.Market.CategorySlotMessage baseCategorySlot = message._baseCategorySlot;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader);
                    Belsavel.Market.CategorySlotMessage readBaseCategorySlot = Read (baseCategorySlot, reader);
                    ProtoBuf.ProtoReader.EndSubItem (token, reader);
                    // Assigning only a non-null result keeps an existing base slot in place if the
                    // nested Read returns nothing.
                    if (readBaseCategorySlot != null) {
                        message._baseCategorySlot = readBaseCategorySlot;
                    }
                } else if (fieldNumber == 2) {
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    System.Collections.Generic.List<int> itemIds = message._itemIds;
                    // Keeps the original list reference so the code below can tell whether a new
                    // list had to be made and must be stored on the message.
                    System.Collections.Generic.List<int> existingItemIds = itemIds;
                    if (itemIds == null) {
                        itemIds = new System.Collections.Generic.List<int> ();
                    }
                    // A String wire type here means the ids arrive packed in one length-delimited
                    // block, which is read until HasSubValue reports it exhausted. Otherwise each
                    // value came with its own header.
                    if (reader.WireType == ProtoBuf.WireType.String) {
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem (reader);
                        while (ProtoBuf.ProtoReader.HasSubValue (ProtoBuf.WireType.Variant, reader)) {
                            itemIds.Add (reader.ReadInt32 ());
                        }
                        ProtoBuf.ProtoReader.EndSubItem (token2, reader);
                    } else {
                        // For unpacked values, TryReadFieldHeader consumes the next header only if
                        // it carries the same field number. A run of consecutive field-2 entries
                        // is therefore read in one pass, and any other field is left for the outer
                        // loop.
                        int repeatedField = reader.FieldNumber;
                        do {
                            itemIds.Add (reader.ReadInt32 ());
                        } while (reader.TryReadFieldHeader (repeatedField));
                    }
                    // Values are appended, never replaced. An existing list [1] followed by
                    // unpacked values 4 and 7 becomes [1, 4, 7] and needs no assignment. A null
                    // list becomes a new [4, 7], which is stored on the message here.
                    existingItemIds = itemIds == existingItemIds ? null : itemIds;
                    if (existingItemIds != null) {
                        message._itemIds = existingItemIds;
                    }
                } else if (fieldNumber == 3) {
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // Field 3 gets the same packed-or-unpacked, append-only handling as field 2,
                    // applied to subCategorySlotIds.
                    System.Collections.Generic.List<int> subCategorySlotIds = message.subCategorySlotIds;
                    System.Collections.Generic.List<int> existingSubCategorySlotIds = subCategorySlotIds;
                    if (subCategorySlotIds == null) {
                        subCategorySlotIds = new System.Collections.Generic.List<int> ();
                    }
                    if (reader.WireType == ProtoBuf.WireType.String) {
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem (reader);
                        while (ProtoBuf.ProtoReader.HasSubValue (ProtoBuf.WireType.Variant, reader)) {
                            subCategorySlotIds.Add (reader.ReadInt32 ());
                        }
                        ProtoBuf.ProtoReader.EndSubItem (token3, reader);
                    } else {
                        int repeatedField = reader.FieldNumber;
                        do {
                            subCategorySlotIds.Add (reader.ReadInt32 ());
                        } while (reader.TryReadFieldHeader (repeatedField));
                    }
                    existingSubCategorySlotIds = subCategorySlotIds == existingSubCategorySlotIds ? null : subCategorySlotIds;
                    if (existingSubCategorySlotIds != null) {
                        message.subCategorySlotIds = existingSubCategorySlotIds;
                    }
                } else if (fieldNumber == 4) {
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // A scalar field that appears more than once simply overwrites, so if field 4
                    // arrives twice the last value read wins.
                    bool isToplevel = reader.ReadBoolean ();
                    message.isToplevel = isToplevel;
                } else if (fieldNumber == 5) {
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    int storageType = reader.ReadInt32 ();
                    message.storageType = storageType;
                } else {
                    if (message == null) {
                        Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // Unrecognised field numbers are consumed and discarded according to their
                    // wire type, so input carrying extra fields still reads. The message is
                    // created first even in this case.
                    reader.SkipField ();
                }
            }
            // Input with no fields at all, such as an empty sub-item, still yields a new
            // default-valued instance, so this method never returns null.
            if (message == null) {
                Belsavel.Game.AppCategorySlotMessage created = new Belsavel.Game.AppCategorySlotMessage ();
                ProtoBuf.ProtoReader.NoteObject (created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes an AppCellMessage as fields 1 to 10. Null references (the nested messages, the
        /// order hash string and the slot list) are skipped, while every int and bool is written
        /// even at its default.
        /// </summary>
        private static void Write (Belsavel.Game.AppCellMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType () != typeof (Belsavel.Game.AppCellMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.Game.AppCellMessage), message.GetType ());
            }
            // The base cell goes first as field 1, written by the CellMessage overload inside its
            // own sub-item.
            Belsavel.CellBoard.CellMessage baseCell = message._baseCell;
            if (baseCell != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem ((object)baseCell, writer);
                Write (baseCell, writer);
                ProtoBuf.ProtoWriter.EndSubItem (token, writer);
            }
            bool isConnectedToRoad = message.isConnectedToRoad;
            ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean (isConnectedToRoad, writer);
            bool needsTap = message.needsTap;
            ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean (needsTap, writer);
            int completedOrders = message.completedOrders;
            ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32 (completedOrders, writer);
            // A null activeOrderHash is left out, while an empty string is written with a zero
            // length, so the two differ on the wire.
            string activeOrderHash = message.activeOrderHash;
            if (activeOrderHash != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (5, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString (activeOrderHash, writer);
            }
            Belsavel.DecorationNodes.UserDefinedNodesMessage userDefinedNodesMessage = message.userDefinedNodesMessage;
            if (userDefinedNodesMessage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (6, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem ((object)userDefinedNodesMessage, writer);
                Write (userDefinedNodesMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem (token2, writer);
            }
            int unlockedSlotCount = message.unlockedSlotCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader (7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32 (unlockedSlotCount, writer);
            // Slot contents go out unpacked in list order, one field-8 header per entry. The
            // reader appends them in that same order, so list positions are preserved across a
            // round trip onto an empty message.
            System.Collections.Generic.List<int> itemsInSlots = message.itemsInSlots;
            if (itemsInSlots != null) {
                foreach (int itemInSlot in itemsInSlots) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader (8, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32 (itemInSlot, writer);
                }
            }
            int keyForSlotPricingSchedule = message.keyForSlotPricingSchedule;
            ProtoBuf.ProtoWriter.WriteFieldHeader (9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32 (keyForSlotPricingSchedule, writer);
            Belsavel.Game.UserRepairOrderSetStageMessage userRepairOrderSetStageMessage = message.userRepairOrderSetStageMessage;
            if (userRepairOrderSetStageMessage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (10, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem ((object)userRepairOrderSetStageMessage, writer);
                Write (userRepairOrderSetStageMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem (token3, writer);
            }
        }

        /// <summary>
        /// Reads AppCellMessage fields into message or a newly created instance, with the same lazy
        /// creation, merge and skip rules as the category-slot Read.
        /// </summary>
        private static Belsavel.Game.AppCellMessage Read (Belsavel.Game.AppCellMessage message, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
                if (fieldNumber == 1) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // The existing base cell is handed to the nested Read so the fields in the
                    // stream update it rather than replace it.
                    Belsavel.CellBoard.CellMessage baseCell = message._baseCell;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader);
                    Belsavel.CellBoard.CellMessage readBaseCell = Read (baseCell, reader);
                    ProtoBuf.ProtoReader.EndSubItem (token, reader);
                    if (readBaseCell != null) {
                        message._baseCell = readBaseCell;
                    }
                } else if (fieldNumber == 2) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    bool isConnectedToRoad = reader.ReadBoolean ();
                    message.isConnectedToRoad = isConnectedToRoad;
                } else if (fieldNumber == 3) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    bool needsTap = reader.ReadBoolean ();
                    message.needsTap = needsTap;
                } else if (fieldNumber == 4) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    int completedOrders = reader.ReadInt32 ();
                    message.completedOrders = completedOrders;
                } else if (fieldNumber == 5) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // A null result leaves activeOrderHash as it was. Any string read, including
                    // an empty one, replaces it.
                    string activeOrderHash = reader.ReadString ();
                    if (activeOrderHash != null) {
                        message.activeOrderHash = activeOrderHash;
                    }
                } else if (fieldNumber == 6) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // The nested node and repair-stage messages at fields 6 and 10 merge into
                    // their current instances the same way as the base cell at field 1.
                    Belsavel.DecorationNodes.UserDefinedNodesMessage userDefinedNodesMessage = message.userDefinedNodesMessage;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem (reader);
                    Belsavel.DecorationNodes.UserDefinedNodesMessage readUserDefinedNodesMessage = Read (userDefinedNodesMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem (token2, reader);
                    if (readUserDefinedNodesMessage != null) {
                        message.userDefinedNodesMessage = readUserDefinedNodesMessage;
                    }
                } else if (fieldNumber == 7) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    int unlockedSlotCount = reader.ReadInt32 ();
                    message.unlockedSlotCount = unlockedSlotCount;
                } else if (fieldNumber == 8) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // Slot entries are appended to any list already on the message, and the list
                    // is assigned only when it had to be created. Reading two packed blocks of 2
                    // entries each onto a null list gives one list of 4.
                    System.Collections.Generic.List<int> itemsInSlots = message.itemsInSlots;
                    System.Collections.Generic.List<int> existingItemsInSlots = itemsInSlots;
                    if (itemsInSlots == null) {
                        itemsInSlots = new System.Collections.Generic.List<int> ();
                    }
                    if (reader.WireType == ProtoBuf.WireType.String) {
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem (reader);
                        while (ProtoBuf.ProtoReader.HasSubValue (ProtoBuf.WireType.Variant, reader)) {
                            itemsInSlots.Add (reader.ReadInt32 ());
                        }
                        ProtoBuf.ProtoReader.EndSubItem (token3, reader);
                    } else {
                        int repeatedField = reader.FieldNumber;
                        do {
                            itemsInSlots.Add (reader.ReadInt32 ());
                        } while (reader.TryReadFieldHeader (repeatedField));
                    }
                    existingItemsInSlots = itemsInSlots == existingItemsInSlots ? null : itemsInSlots;
                    if (existingItemsInSlots != null) {
                        message.itemsInSlots = existingItemsInSlots;
                    }
                } else if (fieldNumber == 9) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    int keyForSlotPricingSchedule = reader.ReadInt32 ();
                    message.keyForSlotPricingSchedule = keyForSlotPricingSchedule;
                } else if (fieldNumber == 10) {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    Belsavel.Game.UserRepairOrderSetStageMessage userRepairOrderSetStageMessage = message.userRepairOrderSetStageMessage;
                    ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem (reader);
                    Belsavel.Game.UserRepairOrderSetStageMessage readUserRepairOrderSetStageMessage = Read (userRepairOrderSetStageMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem (token4, reader);
                    if (readUserRepairOrderSetStageMessage != null) {
                        message.userRepairOrderSetStageMessage = readUserRepairOrderSetStageMessage;
                    }
                } else {
                    if (message == null) {
                        Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    reader.SkipField ();
                }
            }
            // Ensures a non-null result even when the input held no fields.
            if (message == null) {
                Belsavel.Game.AppCellMessage created = new Belsavel.Game.AppCellMessage ();
                ProtoBuf.ProtoReader.NoteObject (created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes an AppCoinPackageMessage as the nested base package at field 1, the prefab name
        /// at field 2 when it is not null, and the multiplier at field 3.
        /// </summary>
        private static void Write (Belsavel.Game.AppCoinPackageMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType () != typeof (Belsavel.Game.AppCoinPackageMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype (typeof (Belsavel.Game.AppCoinPackageMessage), message.GetType ());
            }
            Belsavel.CurrencyShop.CoinPackageMessage basePackage = message._basePackage;
            if (basePackage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem ((object)basePackage, writer);
                Write (basePackage, writer);
                ProtoBuf.ProtoWriter.EndSubItem (token, writer);
            }
            string prefabName = message._prefabName;
            if (prefabName != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString (prefabName, writer);
            }
            // The multiplier is a double written as Fixed64, which takes eight bytes whatever its
            // value, and it is sent even when it is 0.0.
            double multiplier = message._multiplier;
            ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble (multiplier, writer);
        }

        /// <summary>
        /// Reads AppCoinPackageMessage fields into message or a new instance. The prefab name and
        /// multiplier overwrite earlier values, and the base package merges into any existing one.
        /// </summary>
        private static Belsavel.Game.AppCoinPackageMessage Read (Belsavel.Game.AppCoinPackageMessage message, ProtoBuf.ProtoReader reader) {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader ()) > 0) {
                if (fieldNumber == 1) {
                    if (message == null) {
                        Belsavel.Game.AppCoinPackageMessage created = new Belsavel.Game.AppCoinPackageMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    Belsavel.CurrencyShop.CoinPackageMessage basePackage = message._basePackage;
                    // The base package at field 1 is read inside its own sub-item, so the nested
                    // Read stops at that sub-item's end and not at the end of this message.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader);
                    Belsavel.CurrencyShop.CoinPackageMessage readBasePackage = Read (basePackage, reader);
                    ProtoBuf.ProtoReader.EndSubItem (token, reader);
                    if (readBasePackage != null) {
                        message._basePackage = readBasePackage;
                    }
                } else if (fieldNumber == 2) {
                    if (message == null) {
                        Belsavel.Game.AppCoinPackageMessage created = new Belsavel.Game.AppCoinPackageMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    string prefabName = reader.ReadString ();
                    if (prefabName != null) {
                        message._prefabName = prefabName;
                    }
                } else if (fieldNumber == 3) {
                    if (message == null) {
                        Belsavel.Game.AppCoinPackageMessage created = new Belsavel.Game.AppCoinPackageMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    // ReadDouble expects the 64-bit fixed encoding that Write uses for field 3.
                    double multiplier = reader.ReadDouble ();
                    message._multiplier = multiplier;
                } else {
                    if (message == null) {
                        Belsavel.Game.AppCoinPackageMessage created = new Belsavel.Game.AppCoinPackageMessage ();
                        ProtoBuf.ProtoReader.NoteObject (created, reader);
                        message = created;
                    }
                    reader.SkipField ();
                }
            }
            // Returns a default instance when no fields were read.
            if (message == null) {
                Belsavel.Game.AppCoinPackageMessage created = new Belsavel.Game.AppCoinPackageMessage ();
                ProtoBuf.ProtoReader.NoteObject (created, reader);
                message = created;
            }
            return message;
        }
    }
}
