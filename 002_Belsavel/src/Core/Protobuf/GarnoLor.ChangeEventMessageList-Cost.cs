/*
 * Converts several game message types to and from protobuf binary form through protobuf-net's
 * ProtoWriter and ProtoReader, as static helpers inside a TypeModel subclass. Each Write first
 * insists on the exact runtime type, then emits fields in rising field-number order as a header
 * followed by a value. Nested messages go between StartSubItem and EndSubItem so they travel as
 * length-delimited bodies, and their contents come from the matching Write or Read overload,
 * chosen by static type. Each Read loops over field headers until the reader reports none, creates
 * its target the first time any field appears, merges repeated fields into the existing
 * collection, and skips unknown fields. A message with no fields at all still yields a fresh,
 * non-null instance.
 */
using System;
using System.Collections.Generic;

using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Fills value from the reader, or builds a new list message when value is null, and
        /// returns it. Field 1 is a repeated nested message kept in an array, so each run of
        /// field-1 entries grows the array by copying the old elements and then the new ones. Other
        /// field numbers are skipped. Passing an existing instance merges into it rather than
        /// replacing its contents.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.ChangeEventMessageList Read(global::Belsavel.Core.ChangeEvents.ChangeEventMessageList value, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item,
            // which ends the loop; any positive value is the field number of the next entry.
            while ((field = source.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                        {
                            // The object is only created once the first field arrives, so a
                            // caller-supplied instance is used as is. NoteObject records the new
                            // instance with the reader before its fields are filled in.
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The current array is kept so that newly read elements are added
                            // after it. Repeated fields in protobuf may be split across several
                            // runs in the stream, and each run must add to the array rather than
                            // replace it.
                            SelfDescribingProtobufMessage[] existing = value.changeEvents;
                            List<SelfDescribingProtobufMessage> readItems = new List<SelfDescribingProtobufMessage>();
                            // The current field number is captured so that TryReadFieldHeader
                            // below only consumes a following header with this same number. A
                            // header with any other number is left unread for the outer
                            // ReadFieldHeader call.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                // Each element is a length-delimited body. StartSubItem limits
                                // reading to that length, so the nested Read stops at the
                                // element's end, and EndSubItem checks the boundary and resumes
                                // the outer message.
                                global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Null is passed so every element is a new instance; elements are
                                // never merged into existing array entries.
                                SelfDescribingProtobufMessage item = Read((SelfDescribingProtobufMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                readItems.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // The fieldNumber variable is reused here to hold how many elements
                            // the array already had: zero when there was no array.
                            if (existing == null)
                            {
                                fieldNumber = 0;
                            }
                            else
                            {
                                fieldNumber = existing.Length;
                            }
                            // Old and new elements are joined into one new array. For example, 2
                            // existing elements plus 3 just read give an array of length 5, with
                            // the old ones at indices 0–1 and the new ones at 2–4.
                            SelfDescribingProtobufMessage[] array = new SelfDescribingProtobufMessage[fieldNumber + readItems.Count];
                            // The copy is skipped when there were no old elements, which also
                            // keeps CopyTo from being called on a null array.
                            if (fieldNumber != 0)
                            {
                                existing.CopyTo(array, 0);
                            }
                            readItems.CopyTo(array, fieldNumber);
                            // The field is always given a new array, even when a previous array
                            // existed, so earlier references to the old array do not see the added
                            // elements.
                            value.changeEvents = array;
                            continue;
                        }
                    // Unknown field numbers still cause the object to be created, so a message
                    // made only of unknown fields returns an instance. SkipField then moves past
                    // the payload according to its wire type.
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty body (no field headers at all) still returns a new, registered instance
            // rather than null.
            if (value == null)
            {
                value = new global::Belsavel.Core.ChangeEvents.ChangeEventMessageList();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the id and item id as fields 1 and 2 every time, zero included, so both are
        /// always present on the wire. The name goes in field 3 only when it is not null.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.CitizenMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype
            // throw, because this writer knows only the base type's fields.
            if (value.GetType() != typeof(global::Belsavel.CellBoard.CitizenMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.CitizenMessage), value.GetType());
            }
            int id = value.id;
            // Variant marks a varint payload. By the protobuf encoding, non-negative int32 values
            // take one to five bytes, and negative values are sign-extended to ten.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            int itemId = value.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            string name = value.name;
            // Name is the last field, so returning early on null has the same effect as skipping
            // its header and value.
            if (name == null)
            {
                return;
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        /// <summary>
        /// Reads fields 1–3 into value, or into a new instance when value is null, and returns it.
        /// When a field number occurs more than once, the last value read overwrites the earlier
        /// ones.
        /// </summary>
        private static global::Belsavel.CellBoard.CitizenMessage Read(global::Belsavel.CellBoard.CitizenMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.CellBoard.CitizenMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.id = number;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CitizenMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.itemId = number;
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CellBoard.CitizenMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            // A null string from the reader leaves any name already on the
                            // instance unchanged instead of clearing it.
                            if (text != null)
                            {
                                value.name = text;
                            }
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.CellBoard.CitizenMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.CellBoard.CitizenMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the item id (field 1) and favor cost (field 3) every time, and the name (field 2)
        /// only when it is set. Because the name is not the last field, a null name is skipped with
        /// an if rather than an early return, so the favor cost is still written.
        /// </summary>
        private static void Write(global::Belsavel.CurrencyShop.CoinPackageMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.CurrencyShop.CoinPackageMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CurrencyShop.CoinPackageMessage), value.GetType());
            }
            int itemId = value._itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
            string name = value._name;
            if (name != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(name, dest);
            }
            int favorCost = value._favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(favorCost, dest);
        }
        /// <summary>
        /// Reads the item id, name and favor cost into value, creating it on the first field when
        /// value is null. Integer fields take the last value seen, and a null string keeps the
        /// current name.
        /// </summary>
        private static global::Belsavel.CurrencyShop.CoinPackageMessage Read(global::Belsavel.CurrencyShop.CoinPackageMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value._itemId = number;
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value._name = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value._favorCost = number;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.CurrencyShop.CoinPackageMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the nested change-event message as field 1 when it is set, then one field-2 entry
        /// per gift id and one field-3 entry per profile id. Each list element gets its own header,
        /// with no packing. A null list and an empty list both write nothing.
        /// </summary>
        private static void Write(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage), value.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem makes the writer length-prefix the nested body that Write produces.
                // EndSubItem must be called with the same token once that body is complete.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            List<string> ids = value.giftIds;
            List<string> list;
            if (ids != null)
            {
                list = ids;
                for (int i = 0; i < list.Count; i++)
                {
                    string item = list[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
            // The ids variable is reused for the second list; its gift-id value is no longer
            // needed once field 2 has been written.
            ids = value.profileIds;
            if (ids != null)
            {
                list = ids;
                for (int i = 0; i < list.Count; i++)
                {
                    string item = list[i];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
        }
        /// <summary>
        /// Reads a nested change-event message from field 1 and two repeated string lists from
        /// fields 2 and 3, into value or into a new instance. Lists are appended to when they
        /// already exist. The nested message is merged into the one already held.
        /// </summary>
        private static global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage Read(global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The current nested instance is passed on, so its fields are updated
                            // in place, and a new one is built only when none exists.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = value.ChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(current, source);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            // The result is assigned only when it is non-null, so a null return
                            // leaves the existing nested message in place.
                            if (changeEventMessage != null)
                            {
                                value.ChangeEventMessage = changeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            // The existing list is reused when present, and a new one is made only
                            // when the field is null. With an existing list ["a"] and a stream
                            // holding "b" then "c", the same list ends as ["a", "b", "c"].
                            List<string> existing = value.giftIds;
                            List<string> list = existing;
                            if (existing == null)
                            {
                                list = new List<string>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                // Each consecutive field-2 entry adds one string. The loop stops
                                // at the first header with a different number, which the outer
                                // loop then reads.
                                list.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // The replacement is non-null only when a new list was created above,
                            // so the property is assigned only in that case. An existing list has
                            // already been updated in place.
                            object replacement = (!object.ReferenceEquals(list, existing)) ? list : null;
                            if (replacement != null)
                            {
                                value.giftIds = list;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            List<string> existing = value.profileIds;
                            List<string> list = existing;
                            if (existing == null)
                            {
                                list = new List<string>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            object replacement = (!object.ReferenceEquals(list, existing)) ? list : null;
                            if (replacement != null)
                            {
                                value.profileIds = list;
                            }
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes the nested request message as field 1 only when it is set, and the event id as
        /// field 2 every time, zero included.
        /// </summary>
        private static void Write(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage), value.GetType());
            }
            global::Belsavel.Core.API.RequestMessage requestMessage = value.RequestMessage;
            if (requestMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestMessage, dest);
                Write(requestMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            int eventId = value.eventId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(eventId, dest);
        }
        /// <summary>
        /// Reads a nested request message (field 1) and an event id (field 2). The request is
        /// merged into any instance already on value, and a new one is assigned only when the
        /// nested Read returns a non-null result.
        /// </summary>
        private static global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage Read(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.API.RequestMessage current = value.RequestMessage;
                            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing the current request lets the nested Read update it in place;
                            // when current is null, the nested Read creates the instance.
                            global::Belsavel.Core.API.RequestMessage requestMessage = Read(current, source);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            if (requestMessage != null)
                            {
                                value.RequestMessage = requestMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.eventId = number;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes only the event id, as field 1 and every time. Here the id uses field number 1,
        /// not the 2 used in the request writer above.
        /// </summary>
        private static void Write(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage), value.GetType());
            }
            int eventId = value.eventId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(eventId, dest);
        }
        /// <summary>
        /// Reads the event id from field 1 and skips every other field. The last event id seen is
        /// kept.
        /// </summary>
        private static global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage Read(global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.eventId = number;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the nested change-event message as field 1 when it is set, then the quest id
        /// (field 2) and reward cost (field 3) every time, including when they are zero.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage), value.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            int questId = value.questId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
            int rewardCost = value.rewardCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(rewardCost, dest);
        }
        /// <summary>
        /// Reads the nested change-event message, the quest id and the reward cost into value,
        /// creating it on the first field when value is null. The nested message is merged into the
        /// existing one, and the integers keep the last value read.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = value.ChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                            // The nested Read fills current when it exists, so an instance already
                            // attached is updated instead of replaced.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(current, source);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            if (changeEventMessage != null)
                            {
                                value.ChangeEventMessage = changeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.questId = number;
                            continue;
                        }
                    case 3:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            int number = source.ReadInt32();
                            value.rewardCost = number;
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the nested change-event message as field 1 when it is set, then the payload
        /// string as field 2. A null payload is the last field and ends the method without writing
        /// anything more.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage), value.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = value.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            string payload = value.payload;
            if (payload == null)
            {
                return;
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(payload, dest);
        }
        /// <summary>
        /// Reads the nested change-event message (field 1) and the payload string (field 2). A null
        /// string from the reader keeps the current payload, and the nested message is merged into
        /// any existing one.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = value.ChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(current, source);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                            if (changeEventMessage != null)
                            {
                                value.ChangeEventMessage = changeEventMessage;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (value == null)
                            {
                                value = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.payload = text;
                            }
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes each package as its own field-1 length-delimited entry, in list order. A null
        /// list returns at once and writes no field, so it gives the same bytes as an empty list.
        /// </summary>
        private static void Write(global::Belsavel.Core.ContentPackagesMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Core.ContentPackagesMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ContentPackagesMessage), value.GetType());
            }
            List<global::Belsavel.Core.PackageMessage> packages = value.packages;
            if (packages == null)
            {
                return;
            }
            List<global::Belsavel.Core.PackageMessage> list = packages;
            for (int i = 0; i < list.Count; i++)
            {
                global::Belsavel.Core.PackageMessage item = list[i];
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // Each package body is bracketed separately, so every element carries its own
                // length prefix.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        /// <summary>
        /// Reads repeated field-1 package bodies and appends them to the existing list, or to a new
        /// list that is then assigned. Each element is read into a new instance.
        /// </summary>
        private static global::Belsavel.Core.ContentPackagesMessage Read(global::Belsavel.Core.ContentPackagesMessage value, global::ProtoBuf.ProtoReader source)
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
                                value = new global::Belsavel.Core.ContentPackagesMessage();
                                ProtoBuf.ProtoReader.NoteObject(value, source);
                            }
                            List<global::Belsavel.Core.PackageMessage> existing = value.packages;
                            List<global::Belsavel.Core.PackageMessage> list = existing;
                            if (existing == null)
                            {
                                list = new List<global::Belsavel.Core.PackageMessage>();
                            }
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Null is passed so each package is built fresh rather than merged
                                // into an existing element.
                                global::Belsavel.Core.PackageMessage item = Read((global::Belsavel.Core.PackageMessage)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list.Add(item);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // The list is assigned back only when it was created here; an existing
                            // list has already received the new items.
                            object replacement = (!object.ReferenceEquals(list, existing)) ? list : null;
                            if (replacement != null)
                            {
                                value.packages = list;
                            }
                            continue;
                        }
                    default:
                        if (value == null)
                        {
                            value = new global::Belsavel.Core.ContentPackagesMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (value == null)
            {
                value = new global::Belsavel.Core.ContentPackagesMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }

        /// <summary>
        /// Writes coin cost (field 1) and favor cost (field 2) every time. The item parts follow as
        /// one field-3 entry per non-null array element, then the currency amount group as field 4
        /// when it is set.
        /// </summary>
        private static void Write(global::Belsavel.Currency.CostMessage value, global::ProtoBuf.ProtoWriter dest)
        {
            if (value.GetType() != typeof(global::Belsavel.Currency.CostMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.CostMessage), value.GetType());
            }
            int coinCost = value.coinCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(coinCost, dest);
            int favorCost = value.favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(favorCost, dest);
            // A null items array writes no field-3 entries at all.
            global::Belsavel.Items.ItemPartMessage[] array = value.items;
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    global::Belsavel.Items.ItemPartMessage itemPartMessage = array[i];
                    // Null elements are skipped, so the entries written can be fewer than the
                    // array length. For example, [a, null, b] produces two field-3 entries.
                    if (itemPartMessage != null)
                    {
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(itemPartMessage, dest);
                        Write(itemPartMessage, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyAmountGroup = value.currencyAmountGroup;
            // The currency amount group is the last field, so returning early when it is null
            // writes nothing further.
            if (currencyAmountGroup == null)
            {
                return;
            }
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            // A second token is used for the field-4 body; each StartSubItem needs its own
            // matching EndSubItem.
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(currencyAmountGroup, dest);
            Write(currencyAmountGroup, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
        }
    }
}
