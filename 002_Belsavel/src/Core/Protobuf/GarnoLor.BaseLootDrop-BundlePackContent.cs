/*
 * Converts five message types to and from the protobuf wire format with protobuf-net's ProtoWriter
 * and ProtoReader, as static members of the GarnoLor type model. Each Write overload emits the
 * message's fields in ascending field-number order, and nested messages go inside a
 * StartSubItem/EndSubItem pair that calls the Write overload chosen by the nested value's static
 * type. Each Read overload loops over field headers until the reader reports the end of the
 * current message. It creates the target object lazily the first time any field arrives, registers
 * it with NoteObject, and merges values into an instance the caller passes in. BoardMessage
 * reaches the summary, loot and bundle types only through those same per-type overloads, so a
 * change to a field number must be made in both the Write and Read of that type to keep the two
 * directions matching.
 */
using System;
using System.Collections.Generic;
        namespace Belsavel.Core.Protobuf {
        
            public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {
                #region ====================  Belsavel.Loot.BaseLootDropMessage  ====================
                /// <summary>
                /// Writes a BaseLootDropMessage as fields 1 to 7 and 100 to 102. The caller must
                /// pass a non-null message, because GetType is called on it before anything else.
                /// The nested reward writes here are guarded by null checks for that reason.
                /// </summary>
                private static void Write(global::Belsavel.Loot.BaseLootDropMessage message, global::ProtoBuf.ProtoWriter writer)
                {
                    // Only the exact type is accepted. A derived instance would lose its extra
                    // fields through this flat layout, so protobuf-net's ThrowUnexpectedSubtype
                    // raises an exception instead of writing a partial message.
                    if (message.GetType() != typeof(global::Belsavel.Loot.BaseLootDropMessage)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.BaseLootDropMessage), message.GetType());
                    }
                    // The six int fields are written every time, even when they hold zero, so the
                    // reader always sees fields 1, 3, 4, 5 and 6 for any message written here.
                    int id = message.id;
                    // A field header combines field number and wire type as (number << 3) | type.
                    // For field 1 with Variant (type 0) that is 8, which fits in one byte ahead of
                    // the varint value.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
                    string dropKey = message.dropKey;
                    // A null dropKey is left out of the output entirely. On reading, field 2 is
                    // then absent and dropKey keeps whatever value the target object already had.
                    if (dropKey != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(dropKey, writer);
                    }
                    int minLevel = message.minLevel;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(minLevel, writer);
                    int maxLevel = message.maxLevel;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(maxLevel, writer);
                    int maxRolls = message.maxRolls;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(maxRolls, writer);
                    int weight = message.weight;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(weight, writer);
                    // rewardDeprecated is typed as object, so it goes through BclHelpers'
                    // net-object path and not through a typed Write overload.
                    object rewardDeprecated = message.rewardDeprecated;
                    if (rewardDeprecated != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        // DynamicType makes protobuf-net record the runtime type alongside the
                        // value, so ReadNetObject can rebuild the same type later. The reader in
                        // case 7 must pass the same options flag, or the two sides disagree on the
                        // layout.
                        global::ProtoBuf.BclHelpers.WriteNetObject(rewardDeprecated, writer, (int) (-1), global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                    }
                    // Fields 100 to 102 hold three separate reward sub-messages, and any
                    // combination of them may be present because each is skipped when null.
                    global::Belsavel.Loot.LootDropItemRewardMessage itemReward = message.itemRewardMessage;
                    if (itemReward != null) {
                        // Field 100 with wire type String (type 2) gives the tag (100 << 3) | 2 =
                        // 802. As a varint that becomes two bytes, 0xA2 0x06, so these high field
                        // numbers cost one byte more than fields 1 to 15.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
                        // StartSubItem opens a length-delimited block and returns a token. The
                        // same token must be handed to EndSubItem after the nested Write, which is
                        // where the block's length is settled.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(itemReward, writer);
                        // Overload resolution picks the Write for LootDropItemRewardMessage from
                        // the static type of itemReward. Renaming or retyping the property changes
                        // which serializer runs.
                        Write(itemReward, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    // Same pattern as field 100, using field 101 and the key reward overload.
                    global::Belsavel.Loot.LootDropKeyRewardMessage keyReward = message.keyRewardMessage;
                    if (keyReward != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(keyReward, writer);
                        Write(keyReward, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    // The currency group reward is field 102 and follows the same sub-item
                    // pattern.
                    global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyGroupReward = message.currencyGroupRewardMessage;
                    if (currencyGroupReward != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(currencyGroupReward, writer);
                        Write(currencyGroupReward, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                /// <summary>
                /// Reads a BaseLootDropMessage from the reader's current message bounds. When
                /// message is null, an instance is created on the first field read. When it is
                /// non-null, incoming fields overwrite or merge into it. The method always returns
                /// a non-null instance.
                /// </summary>
                private static global::Belsavel.Loot.BaseLootDropMessage Read(global::Belsavel.Loot.BaseLootDropMessage message, global::ProtoBuf.ProtoReader reader)
                {
                    int field;
                    // ReadFieldHeader returns 0 when the input or the enclosing sub-item is
                    // exhausted, which ends the loop. Fields may arrive in any order and may
                    // repeat, in which case the last scalar value read wins.
                    while ((field = reader.ReadFieldHeader()) > 0) {
                        switch (field) {
                            case 1: {
                                // Each case repeats the lazy creation so the object exists before
                                // any value is stored. NoteObject registers the new instance with
                                // the reader so net-object reference tracking can resolve later
                                // references to it.
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.id = value;
                                break;
                            }
                            case 2: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // ReadString consumes the length-prefixed UTF-8 payload for field
                                // 2.
                                string value = reader.ReadString();
                                // A null result never clears an existing dropKey. Only a non-null
                                // string replaces the current value.
                                if (value != null) {
                                    message.dropKey = value;
                                }
                                break;
                            }
                            case 3: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.minLevel = value;
                                break;
                            }
                            case 4: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.maxLevel = value;
                                break;
                            }
                            case 5: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.maxRolls = value;
                                break;
                            }
                            case 6: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.weight = value;
                                break;
                            }
                            case 7: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // The current rewardDeprecated is passed in as the starting value,
                                // and DynamicType matches the options used when writing field 7.
                                // If the call yields null, the existing value is kept.
                                object value = global::ProtoBuf.BclHelpers.ReadNetObject(message.rewardDeprecated, reader, (int )-1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                                if (value != null) {
                                    message.rewardDeprecated = value;
                                }
                                break;
                            }
                            case 100: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // The existing nested reward is handed to Read, so a second
                                // field-100 entry in the same stream merges into the first and
                                // does not start over.
                                global::Belsavel.Loot.LootDropItemRewardMessage existing = message.itemRewardMessage;
                                // StartSubItem reads the length prefix and limits the nested Read
                                // to that many bytes. EndSubItem with the same token checks that
                                // exactly that span was consumed and restores the outer bounds.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.Loot.LootDropItemRewardMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.Loot.LootDropItemRewardMessage value = result;
                                // Assignment only happens for a non-null result. Because the
                                // nested Read always returns an instance, even an empty sub-item
                                // leaves a fresh, default nested object in place.
                                if (value != null) {
                                    message.itemRewardMessage = value;
                                }
                                break;
                            }
                            case 101: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                global::Belsavel.Loot.LootDropKeyRewardMessage existing = message.keyRewardMessage;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.Loot.LootDropKeyRewardMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.Loot.LootDropKeyRewardMessage value = result;
                                if (value != null) {
                                    message.keyRewardMessage = value;
                                }
                                break;
                            }
                            case 102: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                global::Belsavel.Currency.GameCurrencyAmountGroupMessage existing = message.currencyGroupRewardMessage;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.Currency.GameCurrencyAmountGroupMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.Currency.GameCurrencyAmountGroupMessage value = result;
                                if (value != null) {
                                    message.currencyGroupRewardMessage = value;
                                }
                                break;
                            }
                            // Unknown field numbers are skipped using their wire type. A stream
                            // carrying extra fields still loads, and those fields are dropped.
                            default: {
                                if (message == null) {
                                    global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                reader.SkipField();
                                break;
                            }
                        }
                    }
                    // When the input holds no fields at all, for example a zero-length sub-item,
                    // the loop never runs. An instance is still created and registered here, so
                    // callers never receive null.
                    if (message == null) {
                        global::Belsavel.Loot.BaseLootDropMessage created = (global::Belsavel.Loot.BaseLootDropMessage) (message = new global::Belsavel.Loot.BaseLootDropMessage());
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    }
                    return message;
                }
                #endregion
                #region ====================  Belsavel.Items.BoardItemSummariesMessage  ====================
                /// <summary>
                /// Writes a BoardItemSummariesMessage: the int boardId as field 1, then each
                /// summary as its own field-2 sub-message.
                /// </summary>
                private static void Write(global::Belsavel.Items.BoardItemSummariesMessage message, global::ProtoBuf.ProtoWriter writer)
                {
                    if (message.GetType() != typeof(global::Belsavel.Items.BoardItemSummariesMessage)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.BoardItemSummariesMessage), message.GetType());
                    }
                    int boardId = message.boardId;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(boardId, writer);
                    // Each element gets its own header, in list order, so the reader rebuilds the
                    // same order. A null list and an empty list both produce no field-2 entries
                    // and read back the same way.
                    global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> summaries = message.summaries;
                    if (summaries != null) {
                        global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> list = summaries;
                        int index = 0;
                        // The count is read once before the loop, so it fixes how many elements
                        // are written.
                        int count = list.Count;
                        while (index < count) {
                            global::Belsavel.Items.BoardItemSummaryMessage summary = list[index];
                            index++;
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(summary, writer);
                            Write(summary, writer);
                            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                        }
                    }
                }
                /// <summary>
                /// Reads a BoardItemSummariesMessage, appending incoming summaries to any list the
                /// target already holds.
                /// </summary>
                private static global::Belsavel.Items.BoardItemSummariesMessage Read(global::Belsavel.Items.BoardItemSummariesMessage message, global::ProtoBuf.ProtoReader reader)
                {
                    int field;
                    while ((field = reader.ReadFieldHeader()) > 0) {
                        switch (field) {
                            case 1: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummariesMessage created = (global::Belsavel.Items.BoardItemSummariesMessage) (message = new global::Belsavel.Items.BoardItemSummariesMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.boardId = value;
                                break;
                            }
                            case 2: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummariesMessage created = (global::Belsavel.Items.BoardItemSummariesMessage) (message = new global::Belsavel.Items.BoardItemSummariesMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // An existing summaries list is reused and appended to, not
                                // replaced. A new list is made only when the property is null.
                                global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> existing = message.summaries;
                                global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> list = (global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>)existing;
                                if (existing == null) {
                                    list = (global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>)(new global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>());
                                }
                                // The field number is saved so TryReadFieldHeader keeps consuming
                                // headers while the next one is still field 2. For example, three
                                // back-to-back summary entries are all added in one pass through
                                // this case.
                                int fieldNumber = reader.FieldNumber;
                                do {
                                    global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage> target = list;
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // Each element is read with a null target, so every entry
                                    // becomes a new BoardItemSummaryMessage instead of merging
                                    // into an earlier one.
                                    global::Belsavel.Items.BoardItemSummaryMessage item = Read((global::Belsavel.Items.BoardItemSummaryMessage) null, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    target.Add(item);
                                } while (reader.TryReadFieldHeader(fieldNumber));
                                // If list is still the object that came from the message, the
                                // items were appended in place and nothing needs to be assigned.
                                // Only a newly created list is stored back on the message.
                                object value =(global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>) (existing == list ? null : list);
                                if (value != null) {
                                    message.summaries = (global::System.Collections.Generic.List<global::Belsavel.Items.BoardItemSummaryMessage>) value;
                                }
                                break;
                            }
                            default: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummariesMessage created = (global::Belsavel.Items.BoardItemSummariesMessage) (message = new global::Belsavel.Items.BoardItemSummariesMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                reader.SkipField();
                                break;
                            }
                        }
                    }
                    if (message == null) {
                        global::Belsavel.Items.BoardItemSummariesMessage created = (global::Belsavel.Items.BoardItemSummariesMessage) (message = new global::Belsavel.Items.BoardItemSummariesMessage());
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    }
                    return message;
                }
                #endregion
                #region ====================  Belsavel.Items.BoardItemSummaryMessage  ====================
                /// <summary>
                /// Writes a BoardItemSummaryMessage: an optional summaryKey string as field 1, and
                /// an optional StringToIntDictionaryMessage as field 2.
                /// </summary>
                private static void Write(global::Belsavel.Items.BoardItemSummaryMessage message, global::ProtoBuf.ProtoWriter writer)
                {
                    if (message.GetType() != typeof(global::Belsavel.Items.BoardItemSummaryMessage)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.BoardItemSummaryMessage), message.GetType());
                    }
                    // Both fields are skipped when null, so a summary with neither set is written
                    // as an empty sub-message.
                    string summaryKey = message.summaryKey;
                    if (summaryKey != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.ProtoWriter.WriteString(summaryKey, writer);
                    }
                    StringToIntDictionaryMessage summaryDictionary = message.summaryDictionary;
                    if (summaryDictionary != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(summaryDictionary, writer);
                        // The dictionary is encoded by the Write overload for
                        // StringToIntDictionaryMessage, nested inside this summary's
                        // length-delimited block.
                        Write(summaryDictionary, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
                /// <summary>
                /// Reads a BoardItemSummaryMessage into the given instance, or into a new one if
                /// the argument is null.
                /// </summary>
                private static global::Belsavel.Items.BoardItemSummaryMessage Read(global::Belsavel.Items.BoardItemSummaryMessage message, global::ProtoBuf.ProtoReader reader)
                {
                    int field;
                    while ((field = reader.ReadFieldHeader()) > 0) {
                        switch (field) {
                            case 1: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummaryMessage created = (global::Belsavel.Items.BoardItemSummaryMessage) (message = new global::Belsavel.Items.BoardItemSummaryMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // A null string leaves summaryKey as it was, in the same way
                                // BaseLootDropMessage handles dropKey.
                                string value = reader.ReadString();
                                if (value != null) {
                                    message.summaryKey = value;
                                }
                                break;
                            }
                            case 2: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummaryMessage created = (global::Belsavel.Items.BoardItemSummaryMessage) (message = new global::Belsavel.Items.BoardItemSummaryMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // The current dictionary is passed to its Read, so repeated
                                // field-2 entries merge into one dictionary object.
                                StringToIntDictionaryMessage existing = message.summaryDictionary;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                StringToIntDictionaryMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                StringToIntDictionaryMessage value = result;
                                if (value != null) {
                                    message.summaryDictionary = value;
                                }
                                break;
                            }
                            default: {
                                if (message == null) {
                                    global::Belsavel.Items.BoardItemSummaryMessage created = (global::Belsavel.Items.BoardItemSummaryMessage) (message = new global::Belsavel.Items.BoardItemSummaryMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                reader.SkipField();
                                break;
                            }
                        }
                    }
                    if (message == null) {
                        global::Belsavel.Items.BoardItemSummaryMessage created = (global::Belsavel.Items.BoardItemSummaryMessage) (message = new global::Belsavel.Items.BoardItemSummaryMessage());
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    }
                    return message;
                }
                #endregion
                #region ====================  Belsavel.CellBoard.BoardMessage  ====================
                /// <summary>
                /// Writes a BoardMessage. It emits the five int fields, then repeated dynamic-type
                /// cells, then four optional sub-messages with a repeated citizen list between
                /// them, then purchased item ids.
                /// </summary>
                private static void Write(global::Belsavel.CellBoard.BoardMessage message, global::ProtoBuf.ProtoWriter writer)
                {
                    if (message.GetType() != typeof(global::Belsavel.CellBoard.BoardMessage)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.BoardMessage), message.GetType());
                    }
                    // x and z are plain int32 varints. In protobuf a negative int32 is
                    // sign-extended and written as ten bytes, so negative coordinates take more
                    // space than small positive ones.
                    int x = message.x;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(x, writer);
                    int z = message.z;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(z, writer);
                    int width = message.width;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(width, writer);
                    int height = message.height;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(height, writer);
                    // boardVersion is always written as field 5, like the other four ints, even
                    // when it is zero.
                    int boardVersion = message.boardVersion;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(boardVersion, writer);
                    // Each cell is an object written through WriteNetObject with DynamicType, so
                    // cells of different runtime types can share field 6. Each element carries its
                    // own type information.
                    global::System.Collections.Generic.List<object> cells = message.cells;
                    if (cells != null) {
                        global::System.Collections.Generic.List<object> list = cells;
                        int index = 0;
                        int count = list.Count;
                        while (index < count) {
                            object cell = list[index];
                            index++;
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                            global::ProtoBuf.BclHelpers.WriteNetObject(cell, writer, (int) (-1), global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
                        }
                    }
                    // userExpansions and userItems are written only when non-null, as fields 7 and
                    // 8.
                    global::Belsavel.CellBoard.UserExpansionDictionaryMessage userExpansions = message.userExpansions;
                    if (userExpansions != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(userExpansions, writer);
                        Write(userExpansions, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    global::Belsavel.CellBoard.UserItemDictionaryMessage userItems = message.userItems;
                    if (userItems != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(userItems, writer);
                        Write(userItems, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    // Citizens are stored in an array, and null entries are skipped while writing.
                    // For example, an array [a, null, b] is written as two field-9 entries and
                    // reads back as an array of length 2.
                    global::Belsavel.CellBoard.CitizenMessage[] citizens = message.citizens;
                    if (citizens != null) {
                        global::Belsavel.CellBoard.CitizenMessage[] array = citizens;
                        for (int index = 0, length = array.Length; index < length; index++) {
                            global::Belsavel.CellBoard.CitizenMessage citizen = array[index];
                            if (citizen != null) {
                                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(citizen, writer);
                                Write(citizen, writer);
                                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                            }
                        }
                    }
                    // ground and walls are single optional sub-messages, written as fields 10 and
                    // 11 when present.
                    global::Belsavel.CellBoard.GroundMessage ground = message.ground;
                    if (ground != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(ground, writer);
                        Write(ground, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    global::Belsavel.CellBoard.WallFeatureMessage walls = message.walls;
                    if (walls != null) {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(walls, writer);
                        Write(walls, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                    // Purchased item ids are written unpacked: every value gets its own field-12
                    // Variant header. The reader below accepts this form and the packed form.
                    global::System.Collections.Generic.List<int> userPurchasedItems = message.userPurchasedItems;
                    if (userPurchasedItems != null) {
                        global::System.Collections.Generic.List<int> list = userPurchasedItems;
                        int index = 0;
                        int count = list.Count;
                        while (index < count) {
                            int purchasedItem = list[index];
                            index++;
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                            global::ProtoBuf.ProtoWriter.WriteInt32(purchasedItem, writer);
                        }
                    }
                }
                /// <summary>
                /// Reads a BoardMessage into the given instance or a new one. Nested single
                /// messages are merged into existing values, while the repeated fields cells,
                /// citizens and userPurchasedItems are rebuilt as new collections.
                /// </summary>
                private static global::Belsavel.CellBoard.BoardMessage Read(global::Belsavel.CellBoard.BoardMessage message, global::ProtoBuf.ProtoReader reader)
                {
                    int field;
                    while ((field = reader.ReadFieldHeader()) > 0) {
                        switch (field) {
                            case 1: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.x = value;
                                break;
                            }
                            case 2: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.z = value;
                                break;
                            }
                            case 3: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.width = value;
                                break;
                            }
                            case 4: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.height = value;
                                break;
                            }
                            case 5: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.boardVersion = value;
                                break;
                            }
                            case 6: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // A fresh cells list is made every time case 6 is entered and then
                                // assigned to the message. The property therefore ends up holding
                                // only the run of consecutive field-6 entries read last, and any
                                // list it had before is not appended to.
                                global::System.Collections.Generic.List<object> cells = null;
                                if (cells == null) {
                                    cells = new global::System.Collections.Generic.List<object>();
                                }
                                // TryReadFieldHeader continues the do-while only while the next
                                // header is also field 6, so one pass collects a contiguous run of
                                // cells.
                                int fieldNumber = reader.FieldNumber;
                                do {
                                    // Each cell is read with a null starting value and the same
                                    // DynamicType option used when writing, so each element comes
                                    // back as the runtime type recorded for it.
                                    cells.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, reader, (int) (-1), null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
                                } while (reader.TryReadFieldHeader(fieldNumber));
                                object value = cells;
                                if (value != null) {
                                    message.cells = (global::System.Collections.Generic.List<object>) value;
                                }
                                break;
                            }
                            case 7: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // userExpansions follows the merge pattern: the existing object is
                                // passed to Read and replaced only by a non-null result.
                                global::Belsavel.CellBoard.UserExpansionDictionaryMessage existing = message.userExpansions;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.CellBoard.UserExpansionDictionaryMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.CellBoard.UserExpansionDictionaryMessage value = result;
                                if (value != null) {
                                    message.userExpansions = value;
                                }
                                break;
                            }
                            case 8: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                global::Belsavel.CellBoard.UserItemDictionaryMessage existing = message.userItems;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.CellBoard.UserItemDictionaryMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.CellBoard.UserItemDictionaryMessage value = result;
                                if (value != null) {
                                    message.userItems = value;
                                }
                                break;
                            }
                            case 9: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // Citizens are first collected into a List because the count is
                                // unknown until the run of field-9 headers ends. The list is then
                                // copied into an array of exactly that size.
                                global::Belsavel.CellBoard.CitizenMessage[] array;
                                global::System.Collections.Generic.List<global::Belsavel.CellBoard.CitizenMessage> list = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.CitizenMessage>();
                                int fieldNumber = reader.FieldNumber;
                                do {
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // Each citizen is read with a null target, so every field-9
                                    // entry yields its own new CitizenMessage.
                                    global::Belsavel.CellBoard.CitizenMessage citizen = Read((global::Belsavel.CellBoard.CitizenMessage) null, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    list.Add(citizen);
                                } while (reader.TryReadFieldHeader(fieldNumber));
                                // The array length equals the number of entries just read. The old
                                // citizens array on the message is replaced, not extended.
                                array = new global::Belsavel.CellBoard.CitizenMessage[list.Count];
                                list.CopyTo(array, 0);
                                global::Belsavel.CellBoard.CitizenMessage[] value = array;
                                if (value != null) {
                                    message.citizens = value;
                                }
                                break;
                            }
                            case 10: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                global::Belsavel.CellBoard.GroundMessage existing = message.ground;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.CellBoard.GroundMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.CellBoard.GroundMessage value = result;
                                if (value != null) {
                                    message.ground = value;
                                }
                                break;
                            }
                            case 11: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // walls is merged in the same way as ground: the existing
                                // WallFeatureMessage is the starting point for the nested Read.
                                global::Belsavel.CellBoard.WallFeatureMessage existing = message.walls;
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Belsavel.CellBoard.WallFeatureMessage result = Read(existing, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                global::Belsavel.CellBoard.WallFeatureMessage value = result;
                                if (value != null) {
                                    message.walls = value;
                                }
                                break;
                            }
                            case 12: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                // A fresh list is created here too, so userPurchasedItems is
                                // replaced by whatever this occurrence of field 12 holds.
                                global::System.Collections.Generic.List<int> items = null;
                                if (items == null) {
                                    items = new global::System.Collections.Generic.List<int>();
                                }
                                // A non-String wire type means each id has its own header (the
                                // unpacked form the writer above produces). A String wire type
                                // means the ids are packed together in one length-delimited block.
                                if (reader.WireType != global::ProtoBuf.WireType.String) {
                                    int fieldNumber = reader.FieldNumber;
                                    do {
                                        // In the unpacked form, for example three headers carrying
                                        // 4, 9 and 4 add [4, 9, 4], duplicates and order
                                        // preserved.
                                        items.Add(reader.ReadInt32());
                                    } while (reader.TryReadFieldHeader(fieldNumber));
                                }
                                else {
                                    // In the packed form, StartSubItem bounds the block and
                                    // HasSubValue returns true while Variant values remain inside
                                    // it. A block holding 4, 9 and 4 gives the same list as the
                                    // unpacked example.
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                                        items.Add(reader.ReadInt32());
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                }
                                // items is never null at this point, so field 12 always overwrites
                                // userPurchasedItems once it appears, even with an empty packed
                                // block.
                                object value = items;
                                if (value != null) {
                                    message.userPurchasedItems = (global::System.Collections.Generic.List<int>) value;
                                }
                                break;
                            }
                            default: {
                                if (message == null) {
                                    global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                reader.SkipField();
                                break;
                            }
                        }
                    }
                    if (message == null) {
                        global::Belsavel.CellBoard.BoardMessage created = (global::Belsavel.CellBoard.BoardMessage) (message = new global::Belsavel.CellBoard.BoardMessage());
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    }
                    return message;
                }
                #endregion
                #region ====================  Belsavel.BundlePacks.BundlePackContentMessage  ====================
                /// <summary>
                /// Writes a BundlePackContentMessage as two int fields, itemId (1) and quantity
                /// (2), with no optional parts.
                /// </summary>
                private static void Write(global::Belsavel.BundlePacks.BundlePackContentMessage message, global::ProtoBuf.ProtoWriter writer)
                {
                    if (message.GetType() != typeof(global::Belsavel.BundlePacks.BundlePackContentMessage)) {
                        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.BundlePacks.BundlePackContentMessage), message.GetType());
                    }
                    // For example, itemId 5 and quantity 0 produce the bytes 0x08 0x05 0x10 0x00.
                    // The tags are (1 << 3) | 0 = 8 and (2 << 3) | 0 = 16, and the zero quantity
                    // is still written.
                    int itemId = message.itemId;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
                    int quantity = message.quantity;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                    global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
                }
                /// <summary>
                /// Reads a BundlePackContentMessage. Missing fields leave the target's current
                /// values untouched, and unknown fields are skipped.
                /// </summary>
                private static global::Belsavel.BundlePacks.BundlePackContentMessage Read(global::Belsavel.BundlePacks.BundlePackContentMessage message, global::ProtoBuf.ProtoReader reader)
                {
                    int field;
                    while ((field = reader.ReadFieldHeader()) > 0) {
                        switch (field) {
                            case 1: {
                                if (message == null) {
                                    global::Belsavel.BundlePacks.BundlePackContentMessage created = (global::Belsavel.BundlePacks.BundlePackContentMessage) (message = new global::Belsavel.BundlePacks.BundlePackContentMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.itemId = value;
                                break;
                            }
                            case 2: {
                                if (message == null) {
                                    global::Belsavel.BundlePacks.BundlePackContentMessage created = (global::Belsavel.BundlePacks.BundlePackContentMessage) (message = new global::Belsavel.BundlePacks.BundlePackContentMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                int value = reader.ReadInt32();
                                message.quantity = value;
                                break;
                            }
                            default: {
                                if (message == null) {
                                    global::Belsavel.BundlePacks.BundlePackContentMessage created = (global::Belsavel.BundlePacks.BundlePackContentMessage) (message = new global::Belsavel.BundlePacks.BundlePackContentMessage());
                                    global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                                }
                                reader.SkipField();
                                break;
                            }
                        }
                    }
                    // An empty input still produces a new, registered instance, so a bundle entry
                    // with no bytes reads back as a default object and not as null.
                    if (message == null) {
                        global::Belsavel.BundlePacks.BundlePackContentMessage created = (global::Belsavel.BundlePacks.BundlePackContentMessage) (message = new global::Belsavel.BundlePacks.BundlePackContentMessage());
                        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                    }
                    return message;
                }
                #endregion
            }
    }
