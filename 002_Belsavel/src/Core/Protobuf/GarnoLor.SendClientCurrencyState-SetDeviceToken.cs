/*
 * Reads and writes protobuf wire data for five message types on a protobuf-net TypeModel subclass;
 * the currency-state message gets only a Read routine here. Each Write checks that the object is
 * exactly the expected type, then emits its fields in ascending field-number order, skipping null
 * references. Each Read loops over field headers until the reader reports the end of the current
 * message. It merges into the instance it is given, or creates one lazily and registers it with
 * NoteObject. Nested messages are bracketed by StartSubItem/EndSubItem calls and delegated to
 * other Read/Write overloads of the same class; unknown fields are skipped.
 */
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.API;
using Belsavel.Social.ChangeEvents;
namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Fills the passed message, or a new one when it is null, from the current message's
        /// fields. It always returns a non-null instance, because the check after the loop creates
        /// one if no field created it.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage Read(Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            // ReadFieldHeader yields 0 at the end of the current message or sub-item, so this loop
            // consumes exactly one message body. Repeated or out-of-order fields are handled by
            // re-entering the matching branch.
            while ((field = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken subItemToken;
                if (field != 1) {
                } else {
                    // The instance is created only once a field arrives, so a caller-supplied
                    // message is reused rather than replaced. NoteObject registers each new
                    // instance with the reader before its fields are filled.
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage created = new Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The existing nested value is handed to the nested Read, so a second
                    // occurrence of field 1 merges into the first instead of discarding it.
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    // StartSubItem limits the reader to the nested message's length-delimited
                    // bytes, and EndSubItem must follow the nested Read to restore the outer
                    // position; skipping it would leave the reader misaligned for the next field.
                    subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEventMessage = Belsavel.Core.Protobuf.GarnoLor.Read(changeEventMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage resultChangeEventMessage = readChangeEventMessage;
                    // Only a non-null result replaces the property; otherwise the current value is
                    // left as it was.
                    if (resultChangeEventMessage != null) {
                        message.ChangeEventMessage = resultChangeEventMessage;
                    }
                    continue;
                }
                if (field != 2) {
                } else {
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage created = new Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // New elements are appended to any list already on the message, so merging
                    // into an existing instance accumulates entries rather than resetting the
                    // list.
                    List<Belsavel.Currency.GameCurrencyAmountMessage> userCurrencyState = message.userCurrencyState;
                    List<Belsavel.Currency.GameCurrencyAmountMessage> originalList = userCurrencyState;
                    if (userCurrencyState == null) {
                        userCurrencyState = new List<Belsavel.Currency.GameCurrencyAmountMessage>();
                    }
                    // The field number is captured so TryReadFieldHeader keeps consuming only
                    // consecutive field-2 entries. For example, three adjacent field-2 items are
                    // read in one pass of the do loop. A field-2 item that arrives after field 3
                    // re-enters this branch and appends to the same list.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        List<Belsavel.Currency.GameCurrencyAmountMessage> targetList = userCurrencyState;
                        subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element starts from null, so every entry becomes a separate new
                        // object and is never merged into an earlier element.
                        Belsavel.Currency.GameCurrencyAmountMessage item = Belsavel.Core.Protobuf.GarnoLor.Read((Belsavel.Currency.GameCurrencyAmountMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        targetList.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // The property is assigned only when a new list was created above, because an
                    // existing list has already been filled in place.
                    List<Belsavel.Currency.GameCurrencyAmountMessage> newList = (originalList != userCurrencyState) ? userCurrencyState : null;
                    if (newList != null) {
                        message.userCurrencyState = newList;
                    }
                    continue;
                }
                if (field != 3) {
                } else {
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage created = new Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The legacy dictionary follows the same merge rule as field 1: an existing
                    // instance is passed in and updated, and a non-null result replaces it.
                    IntToIntDictionaryMessage intToIntDictionaryMessage = message.legacyUserCurrencyState;
                    subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    IntToIntDictionaryMessage readDictionaryMessage = Belsavel.Core.Protobuf.GarnoLor.Read(intToIntDictionaryMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    IntToIntDictionaryMessage resultDictionaryMessage = readDictionaryMessage;
                    if (resultDictionaryMessage != null) {
                        message.legacyUserCurrencyState = resultDictionaryMessage;
                    }
                    continue;
                }
                // An unrecognised field still forces an instance to exist, so any non-empty
                // payload yields a message. SkipField then discards the field's bytes according to
                // its wire type.
                if (message == null) {
                    Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage created = new Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            // An empty body, with no fields at all, reaches here with a null message and still
            // returns a fresh default instance.
            if (message == null) {
                Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage created = new Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes a gift event as field 1 (nested change event), field 2 (repeated profile ids) and
        /// field 3 (item id). A subclass instance is rejected through ThrowUnexpectedSubtype,
        /// because only this exact type's layout is known here.
        /// </summary>
        private static void Write(SendGiftChangeEventMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(SendGiftChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SendGiftChangeEventMessage), message.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
            // A null change event writes nothing at all, so the Read side leaves that property at
            // its default.
            if (changeEventMessage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The length prefix of the nested message is settled by EndSubItem after the
                // nested Write finishes. Both calls must pair around the nested Write.
                SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
                Belsavel.Core.Protobuf.GarnoLor.Write(changeEventMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
            }
            // Each id gets its own field-2 header, an unpacked repeated string. A null list and an
            // empty list both produce no bytes, so Read cannot tell them apart.
            List<string> toProfileIds = message.toProfileIds;
            if (toProfileIds != null) {
                List<string>.Enumerator enumerator = toProfileIds.GetEnumerator();
                while (enumerator.MoveNext()) {
                    string current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(current, writer);
                }
            }
            // The item id is written unconditionally, even when it is 0. For example, 0 becomes
            // the field-3 header followed by a single zero byte, while a negative value takes the
            // full ten-byte varint form.
            int giftItemId = message.giftItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(giftItemId, writer);
        }
        /// <summary>
        /// Reads a gift event with the same lazy-creation and merge rules as the currency-state
        /// Read, and always returns a non-null message.
        /// </summary>
        private static SendGiftChangeEventMessage Read(SendGiftChangeEventMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken subItemToken;
                if (field != 1) {
                } else {
                    if (message == null) {
                        SendGiftChangeEventMessage created = new SendGiftChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEventMessage = Belsavel.Core.Protobuf.GarnoLor.Read(changeEventMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage resultChangeEventMessage = readChangeEventMessage;
                    if (resultChangeEventMessage != null) {
                        message.ChangeEventMessage = resultChangeEventMessage;
                        continue;
                    }
                    continue;
                }
                if (field != 2) {
                } else {
                    if (message == null) {
                        SendGiftChangeEventMessage created = new SendGiftChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    List<string> targetList;
                    // currentList and targetList both alias the existing list; when none exists,
                    // both are pointed at the new list, so the comparison below detects the
                    // creation.
                    List<string> currentList = (targetList = message.toProfileIds);
                    List<string> originalList = targetList;
                    if (targetList == null) {
                        targetList = (currentList = new List<string>());
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        // Consecutive field-2 strings are appended in wire order until a different
                        // field number appears.
                        targetList.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    List<string> newList = ((originalList != currentList) ? currentList : null);
                    if (newList != null) {
                        message.toProfileIds = newList;
                        continue;
                    }
                    continue;
                }
                if (field != 3) {
                } else {
                    if (message == null) {
                        SendGiftChangeEventMessage created = new SendGiftChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // A scalar field simply overwrites, so if field 3 occurs more than once the
                    // last value read wins.
                    int giftItemId = reader.ReadInt32();
                    message.giftItemId = giftItemId;
                    continue;
                }
                // Unknown fields are skipped after making sure an instance exists, which keeps the
                // non-null return guarantee.
                if (message == null) {
                    SendGiftChangeEventMessage created = new SendGiftChangeEventMessage();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if (message == null) {
                SendGiftChangeEventMessage created = new SendGiftChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes a request event with the same field numbers and wire types as the gift event,
        /// field 3 holding the request item id instead. The two messages therefore have an
        /// identical byte layout.
        /// </summary>
        private static void Write(SendRequestChangeEventMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(SendRequestChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SendRequestChangeEventMessage), message.GetType());
            }
            // As with the other nested writes, a null change event is left out entirely rather
            // than written as an empty sub-message.
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
            if (changeEventMessage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
                Belsavel.Core.Protobuf.GarnoLor.Write(changeEventMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
            }
            List<string> toProfileIds = message.toProfileIds;
            if (toProfileIds != null) {
                List<string>.Enumerator enumerator = toProfileIds.GetEnumerator();
                while (enumerator.MoveNext()) {
                    string current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(current, writer);
                }
            }
            // Written even when 0, so a reader always sees field 3 for messages produced here.
            int requestItemId = message.requestItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(requestItemId, writer);
        }
        /// <summary>
        /// Reads a request event; field 1 merges into any existing change event, field 2 appends to
        /// the id list, and field 3 overwrites the item id.
        /// </summary>
        private static SendRequestChangeEventMessage Read(SendRequestChangeEventMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken subItemToken;
                if (field != 1) {
                } else {
                    if (message == null) {
                        SendRequestChangeEventMessage created = new SendRequestChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEventMessage = Belsavel.Core.Protobuf.GarnoLor.Read(changeEventMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage resultChangeEventMessage = readChangeEventMessage;
                    if (resultChangeEventMessage != null) {
                        message.ChangeEventMessage = resultChangeEventMessage;
                        continue;
                    }
                    continue;
                }
                if (field != 2) {
                } else {
                    if (message == null) {
                        SendRequestChangeEventMessage created = new SendRequestChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    List<string> targetList;
                    // Appending to the existing list means reading into a reused message adds ids
                    // to those already present.
                    List<string> currentList = (targetList = message.toProfileIds);
                    List<string> originalList = targetList;
                    if (targetList == null) {
                        targetList = (currentList = new List<string>());
                    }
                    int fieldNumber = reader.FieldNumber;
                    do {
                        targetList.Add(reader.ReadString());
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    List<string> newList = ((originalList != currentList) ? currentList : null);
                    if (newList != null) {
                        message.toProfileIds = newList;
                        continue;
                    }
                    continue;
                }
                if (field != 3) {
                } else {
                    if (message == null) {
                        SendRequestChangeEventMessage created = new SendRequestChangeEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The last occurrence of field 3 determines the stored request item id.
                    int requestItemId = reader.ReadInt32();
                    message.requestItemId = requestItemId;
                    continue;
                }
                // Any field other than 1, 2 or 3 is discarded after the instance is ensured.
                if (message == null) {
                    SendRequestChangeEventMessage created = new SendRequestChangeEventMessage();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            // With no fields read and no message supplied, a default instance is returned.
            if (message == null) {
                SendRequestChangeEventMessage created = new SendRequestChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes a session message whose only field is the token string as field 1.
        /// </summary>
        private static void Write(SessionMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(SessionMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SessionMessage), message.GetType());
            }
            string token = message.token;
            // A null token emits nothing, so the serialized message is empty and reads back as a
            // default instance.
            if (token != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(token, writer);
            }
        }
        /// <summary>
        /// Reads a session message; every field other than 1 is skipped.
        /// </summary>
        private static SessionMessage Read(SessionMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field != 1) {
                } else {
                    if (message == null) {
                        SessionMessage created = new SessionMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Only a non-null string replaces the token, so an existing value is kept
                    // otherwise.
                    string value = reader.ReadString();
                    if (value != null) {
                        message.token = value;
                        continue;
                    }
                    continue;
                }
                if (message == null) {
                    SessionMessage created = new SessionMessage();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            if (message == null) {
                SessionMessage created = new SessionMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes a device-token request: field 1 holds the nested request message and field 2 the
        /// token string.
        /// </summary>
        private static void Write(SetDeviceTokenMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(SetDeviceTokenMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SetDeviceTokenMessage), message.GetType());
            }
            Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
            // The nested request is framed by StartSubItem/EndSubItem and written by its own Write
            // overload; a null request is omitted.
            if (requestMessage != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem(requestMessage, writer);
                Belsavel.Core.Protobuf.GarnoLor.Write(requestMessage, writer);
                ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
            }
            string deviceToken = message.deviceToken;
            // A null token adds no field 2, so Read leaves deviceToken unchanged on the target
            // instance.
            if (deviceToken != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(deviceToken, writer);
            }
        }
        /// <summary>
        /// Reads a device-token request, merging field 1 into any existing nested request and
        /// overwriting the token from field 2.
        /// </summary>
        private static SetDeviceTokenMessage Read(SetDeviceTokenMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken subItemToken;
                if (field != 1) {
                } else {
                    if (message == null) {
                        SetDeviceTokenMessage created = new SetDeviceTokenMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The current nested request is passed in so that repeated field-1 occurrences
                    // merge into one object.
                    Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
                    subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Belsavel.Core.API.RequestMessage readRequestMessage = Belsavel.Core.Protobuf.GarnoLor.Read(requestMessage, reader);
                    // EndSubItem must run before the next header is read, or the outer loop would
                    // misread the remaining bytes.
                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                    Belsavel.Core.API.RequestMessage resultRequestMessage = readRequestMessage;
                    if (resultRequestMessage != null) {
                        message.RequestMessage = resultRequestMessage;
                        continue;
                    }
                    continue;
                }
                if (field != 2) {
                } else {
                    if (message == null) {
                        SetDeviceTokenMessage created = new SetDeviceTokenMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // If field 2 appears more than once, the last non-null string read is the one
                    // kept.
                    string value = reader.ReadString();
                    if (value != null) {
                        message.deviceToken = value;
                        continue;
                    }
                    continue;
                }
                // Unknown fields cause creation of the instance and are then skipped by wire type.
                if (message == null) {
                    SetDeviceTokenMessage created = new SetDeviceTokenMessage();
                    ProtoBuf.ProtoReader.NoteObject(created, reader);
                    message = created;
                }
                reader.SkipField();
            }
            // An empty body still yields a new, registered instance, so callers never receive
            // null.
            if (message == null) {
                SetDeviceTokenMessage created = new SetDeviceTokenMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
    }
}
