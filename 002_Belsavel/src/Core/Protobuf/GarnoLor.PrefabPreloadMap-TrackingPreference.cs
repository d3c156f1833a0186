/*
 * Hand-written protobuf-net read and write routines for several map-like messages. Each message is
 * handled as a ProtobufDictionary whose parallel keys and values arrays travel as repeated field 1
 * and repeated field 2. Each Write calls BeforeProtbufSerialize first, rejects any subclass, then
 * emits every key followed by every value, with nested value messages framed as length-delimited
 * sub-items and passed to the matching Write overload of this class. Each Read creates its message
 * on the first field it meets, gathers runs of keys or values into lists, installs them as arrays,
 * skips unknown fields and ends with AfterProtobufDeserialize. Integer keys and values are read in
 * packed or one-header-per-element form but are always written one header per element.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Decodes a PrefabPreloadMapMessage whose keys are strings in field 1 and whose values are
        /// PrefabPreloadInfoMessage sub-messages in field 2. A non-null message passed in is filled
        /// in place; a null one makes the method build its own, so callers must use the returned
        /// reference rather than the argument.
        /// </summary>
        private static Belsavel.Core.Initialization.PrefabPreloadMapMessage Read(Belsavel.Core.Initialization.PrefabPreloadMapMessage message, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 when the end of the current message or sub-item bound is
            // reached, which is the only way this loop ends; any real header has a positive field
            // number and keeps it going.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // The message is created only when a field is actually seen, and
                        // NoteObject registers the new instance with the reader before anything
                        // nested is read, so the reader's object tracking knows about it from the
                        // start.
                        if (message == null)
                        {
                            global::Belsavel.Core.Initialization.PrefabPreloadMapMessage prefabPreloadMapMessage = new global::Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                            ProtoReader.NoteObject(prefabPreloadMapMessage, reader);
                            message = prefabPreloadMapMessage;
                        }
                        {
                            // Strings cannot be packed, so every key arrives under its own field-1
                            // header. The do/while reads the string under the header already
                            // consumed, then continues only while the very next header is field 1
                            // again. For three consecutive keys the list ends with three items,
                            // and a header for any other field is left unread for the outer loop.
                            List<string> list = new List<string>();
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadString());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            // The run is copied into an exact-size array. If field 1 shows up
                            // again later, after some other field, that second run replaces the
                            // keys stored from the first run instead of being appended to them.
                            string[] array = new string[list.Count];
                            list.CopyTo(array, 0);
                            string[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)message).keys = array2;
                            }
                            continue;
                        }
                        // Values are nested messages, so each occurrence is length-delimited and
                        // is read as a sub-item rather than as a plain scalar.
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.Core.Initialization.PrefabPreloadMapMessage prefabPreloadMapMessage2 = new global::Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                            ProtoReader.NoteObject(prefabPreloadMapMessage2, reader);
                            message = prefabPreloadMapMessage2;
                        }
                        {
                            List<global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage> list2 = new List<global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage>();
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                List<global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage> targetList = list2;
                                // StartSubItem narrows the reader to this element's declared
                                // length, so the nested Read sees its end-of-message at the
                                // element boundary instead of running on into the next field.
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                // Passing null makes the nested Read allocate a fresh
                                // PrefabPreloadInfoMessage for every element instead of reusing
                                // one.
                                global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage item = GarnoLor.Read((global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage)null, reader);
                                // EndSubItem closes the bound opened by the matching token; the
                                // two calls must stay paired around the nested Read, in this
                                // order.
                                ProtoReader.EndSubItem(token, reader);
                                targetList.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                            // Values land in their own array, matched to keys only by position:
                            // the value at index i belongs to the key at index i. The code here
                            // does not compare the two counts.
                            global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] array3 = new global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage[list2.Count];
                            list2.CopyTo(array3, 0);
                            global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Any other field number falls out of the switch. The message is still created, so
                // the result is non-null even when every field is unknown, and SkipField then
                // consumes that field's payload according to its wire type.
                if (message == null)
                {
                    global::Belsavel.Core.Initialization.PrefabPreloadMapMessage prefabPreloadMapMessage3 = new global::Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                    ProtoReader.NoteObject(prefabPreloadMapMessage3, reader);
                    message = prefabPreloadMapMessage3;
                }
                reader.SkipField();
            }
            // Reached with message still null when the input holds no fields at all, such as a
            // zero-length sub-item; an empty message is produced rather than returning null.
            if (message == null)
            {
                global::Belsavel.Core.Initialization.PrefabPreloadMapMessage prefabPreloadMapMessage4 = new global::Belsavel.Core.Initialization.PrefabPreloadMapMessage();
                ProtoReader.NoteObject(prefabPreloadMapMessage4, reader);
                message = prefabPreloadMapMessage4;
            }
            ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)message).AfterProtobufDeserialize();
            // AfterProtobufDeserialize has just run once, after every field was consumed,
            // including in the empty-input case, so the returned message has been through that
            // hook before the caller sees it.
            return message;
        }
        /// <summary>
        /// Encodes a ReplayEventLeaderboardRewardsMessage as int keys in field 1 and
        /// ReplayEventRewardTierDictionaryMessage values in field 2. BeforeProtbufSerialize runs
        /// first so that the keys and values arrays read below reflect the message's current
        /// contents.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).BeforeProtbufSerialize();
            // Only the exact type is accepted; a subclass instance raises ThrowUnexpectedSubtype,
            // since this routine writes only fields 1 and 2 of the base shape.
            if (message.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage), message.GetType());
            }
            int[] array = ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).keys;
            if (array != null)
            {
                // Each key gets its own header rather than one packed block. For keys [3, 7] the
                // bytes are 08 03 08 07, where 08 is field 1 with the varint wire type. In varint
                // encoding a negative Int32 is sign-extended and takes ten bytes.
                for (int i = 0; i < array.Length; i++)
                {
                    int value = array[i];
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array2 = ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage replayEventRewardTierDictionaryMessage = array2[i];
                    // A null element writes nothing at all, not an empty sub-message.
                    if (replayEventRewardTierDictionaryMessage != null)
                    {
                        // Field 2 with wire type String gives the tag byte 0x12. StartSubItem
                        // opens a length-prefixed frame, the recursive Write fills it and
                        // EndSubItem settles its length, so the three calls must stay in this
                        // order.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(replayEventRewardTierDictionaryMessage, writer);
                        GarnoLor.Write(replayEventRewardTierDictionaryMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Decodes the leaderboard rewards map. Int keys are accepted in packed or unpacked form,
        /// and values are nested tier dictionaries read one sub-item at a time.
        /// </summary>
        private static global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage Read(global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage message, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage replayEventLeaderboardRewardsMessage = new global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage();
                            ProtoReader.NoteObject(replayEventLeaderboardRewardsMessage, reader);
                            message = replayEventLeaderboardRewardsMessage;
                        }
                        {
                            List<int> list = new List<int>();
                            // Wire type String on an integer field marks a packed block: one
                            // header, a byte length, then bare varints. For the bytes 0A 02 03 07
                            // the block is two bytes long, and HasSubValue lets the loop read 3
                            // and then 7 before reporting the end of the block.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                // Otherwise each key carried its own field-1 header, the form
                                // Write produces; TryReadFieldHeader consumes the next header only
                                // when it is field 1 again and otherwise leaves it for the outer
                                // loop.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            // Whichever form arrived, the keys end up in a single array. An empty
                            // packed block yields a zero-length array, not null.
                            int[] array = new int[list.Count];
                            list.CopyTo(array, 0);
                            int[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).keys = array2;
                            }
                            continue;
                        }
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage replayEventLeaderboardRewardsMessage2 = new global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage();
                            ProtoReader.NoteObject(replayEventLeaderboardRewardsMessage2, reader);
                            message = replayEventLeaderboardRewardsMessage2;
                        }
                        {
                            // Values are nested messages and cannot be packed, so only the
                            // repeated-header form is handled for field 2.
                            List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage> list2 = new List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>();
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage> targetList = list2;
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                // Each tier dictionary is read into a new instance by the matching
                                // Read overload, chosen by the static type of the null argument.
                                global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage item = GarnoLor.Read((global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage)null, reader);
                                ProtoReader.EndSubItem(token2, reader);
                                targetList.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array3 = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[list2.Count];
                            list2.CopyTo(array3, 0);
                            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Unknown fields are skipped, but they still force the message into existence
                // first, so a stream holding only unknown fields gives an empty map.
                if (message == null)
                {
                    global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage replayEventLeaderboardRewardsMessage3 = new global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage();
                    ProtoReader.NoteObject(replayEventLeaderboardRewardsMessage3, reader);
                    message = replayEventLeaderboardRewardsMessage3;
                }
                reader.SkipField();
            }
            // With no fields in the input the loop body never ran, so the message is built here to
            // keep the result non-null.
            if (message == null)
            {
                global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage replayEventLeaderboardRewardsMessage4 = new global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage();
                ProtoReader.NoteObject(replayEventLeaderboardRewardsMessage4, reader);
                message = replayEventLeaderboardRewardsMessage4;
            }
            ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).AfterProtobufDeserialize();
            // The returned message has already been passed through AfterProtobufDeserialize.
            return message;
        }
        /// <summary>
        /// Encodes an int-to-int map. Keys and values are both varints, in field 1 and field 2, and
        /// there are no nested messages, so no sub-item framing is involved.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<int, int>)message).BeforeProtbufSerialize();
            // Exact-type guard: a derived instance is refused rather than written with only these
            // two fields.
            if (message.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage), message.GetType());
            }
            int[] array = ((ProtobufDictionary<int, int>)message).keys;
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    int value = array[i];
                    // Keys are written one header at a time with tag 0x08; the reader below
                    // accepts this form as well as a packed block.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value, writer);
                }
            }
            int[] array2 = ((ProtobufDictionary<int, int>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    int value2 = array2[i];
                    // Field 2 with the varint wire type gives the tag 0x10. For values [10, 300]
                    // the output is 0x10 0x0A 0x10 0xAC 0x02, since 300 needs two varint bytes.
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value2, writer);
                }
            }
        }
        /// <summary>
        /// Decodes the int-to-int map. Both fields may arrive packed or unpacked, and each is
        /// decoded independently of the other.
        /// </summary>
        private static global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage Read(global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage message, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage replayEventLifetimeLeagueMessage = new global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage();
                            ProtoReader.NoteObject(replayEventLifetimeLeagueMessage, reader);
                            message = replayEventLifetimeLeagueMessage;
                        }
                        {
                            List<int> list = new List<int>();
                            // Packed form for the keys: the loop reads varints until the
                            // length-delimited block is used up.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                // Unpacked form: keep reading while the next header is still field
                                // 1.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            // The whole run of keys becomes one array, replacing any keys stored
                            // earlier in the same call.
                            int[] array = new int[list.Count];
                            list.CopyTo(array, 0);
                            int[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<int, int>)message).keys = array2;
                            }
                            continue;
                        }
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage replayEventLifetimeLeagueMessage2 = new global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage();
                            ProtoReader.NoteObject(replayEventLifetimeLeagueMessage2, reader);
                            message = replayEventLifetimeLeagueMessage2;
                        }
                        {
                            List<int> list2 = new List<int>();
                            // Values are ints too, so field 2 gets the same packed-or-unpacked
                            // handling as field 1. For 12 02 0A 14 the block carries the two
                            // values 10 and 20, with 12 being field 2 under the length-delimited
                            // wire type.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list2.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token2, reader);
                            }
                            else
                            {
                                // Repeated-header form, which is what Write produces for this
                                // message.
                                int fieldNumber2 = reader.FieldNumber;
                                do
                                {
                                    list2.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber2));
                            }
                            // Values are stored apart from the keys, and pairing is by index only.
                            int[] array3 = new int[list2.Count];
                            list2.CopyTo(array3, 0);
                            int[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<int, int>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Any field other than 1 or 2 is consumed and discarded after the message is
                // ensured.
                if (message == null)
                {
                    global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage replayEventLifetimeLeagueMessage3 = new global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage();
                    ProtoReader.NoteObject(replayEventLifetimeLeagueMessage3, reader);
                    message = replayEventLifetimeLeagueMessage3;
                }
                reader.SkipField();
            }
            // Empty input still yields a message instead of null.
            if (message == null)
            {
                global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage replayEventLifetimeLeagueMessage4 = new global::Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage();
                ProtoReader.NoteObject(replayEventLifetimeLeagueMessage4, reader);
                message = replayEventLifetimeLeagueMessage4;
            }
            ((ProtobufDictionary<int, int>)message).AfterProtobufDeserialize();
            // Returns the populated message, after AfterProtobufDeserialize has run.
            return message;
        }
        /// <summary>
        /// Encodes a ReplayEventSoloRewardsMessage with the same layout as the leaderboard rewards
        /// writer: int keys in field 1 and tier dictionaries nested in field 2.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).BeforeProtbufSerialize();
            // The type check runs after BeforeProtbufSerialize, so that hook is called even on an
            // instance that is then rejected.
            if (message.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage), message.GetType());
            }
            int[] array = ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).keys;
            if (array != null)
            {
                // One varint per key, each preceded by the field-1 header byte 08.
                for (int i = 0; i < array.Length; i++)
                {
                    int value = array[i];
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array2 = ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage replayEventRewardTierDictionaryMessage = array2[i];
                    // A null tier entry is passed over without writing a header or a frame.
                    if (replayEventRewardTierDictionaryMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(replayEventRewardTierDictionaryMessage, writer);
                        // The nested tier dictionary goes through its own Write overload in this
                        // class, picked at compile time by the static type of the argument.
                        GarnoLor.Write(replayEventRewardTierDictionaryMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Decodes the solo rewards map, with int keys in either encoding and nested tier
        /// dictionaries as values.
        /// </summary>
        private static global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage Read(global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage message, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage replayEventSoloRewardsMessage = new global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage();
                            ProtoReader.NoteObject(replayEventSoloRewardsMessage, reader);
                            message = replayEventSoloRewardsMessage;
                        }
                        {
                            List<int> list = new List<int>();
                            // A length-delimited key field is treated as a packed run of varints.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                // Otherwise the keys arrive one header each, and the loop stops at
                                // the first header that is not field 1.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            // Keys are installed as an exact-size array copied from the list.
                            int[] array = new int[list.Count];
                            list.CopyTo(array, 0);
                            int[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).keys = array2;
                            }
                            continue;
                        }
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage replayEventSoloRewardsMessage2 = new global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage();
                            ProtoReader.NoteObject(replayEventSoloRewardsMessage2, reader);
                            message = replayEventSoloRewardsMessage2;
                        }
                        {
                            // Tier dictionaries can only arrive one sub-item per header.
                            List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage> list2 = new List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>();
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                List<global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage> targetList = list2;
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                // Each element is decoded fresh inside its own sub-item bound.
                                global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage item = GarnoLor.Read((global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage)null, reader);
                                ProtoReader.EndSubItem(token2, reader);
                                targetList.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array3 = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[list2.Count];
                            list2.CopyTo(array3, 0);
                            global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Unknown fields are skipped by wire type after the message has been created.
                if (message == null)
                {
                    global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage replayEventSoloRewardsMessage3 = new global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage();
                    ProtoReader.NoteObject(replayEventSoloRewardsMessage3, reader);
                    message = replayEventSoloRewardsMessage3;
                }
                reader.SkipField();
            }
            // Guarantees a non-null result when the stream carried no fields.
            if (message == null)
            {
                global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage replayEventSoloRewardsMessage4 = new global::Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage();
                ProtoReader.NoteObject(replayEventSoloRewardsMessage4, reader);
                message = replayEventSoloRewardsMessage4;
            }
            ((ProtobufDictionary<int, Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage>)message).AfterProtobufDeserialize();
            // Returns the message after the post-deserialize hook has run.
            return message;
        }
        /// <summary>
        /// Encodes a SharedQuestProgressMapMessage: int keys in field 1 and QuestProgressMessage
        /// values as nested sub-items in field 2.
        /// </summary>
        private static void Write(Belsavel.Core.GameContext.SharedQuestProgressMapMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).BeforeProtbufSerialize();
            // Rejects any type other than the exact message type before anything is written.
            if (message.GetType() != typeof(global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage), message.GetType());
            }
            int[] array = ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).keys;
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    int value = array[i];
                    // Keys go out unpacked, one 08 header per value, so N keys cost N header bytes
                    // plus their varints.
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value, writer);
                }
            }
            global::Belsavel.Core.GameContext.QuestProgressMessage[] array2 = ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    global::Belsavel.Core.GameContext.QuestProgressMessage questProgressMessage = array2[i];
                    // A null quest progress entry produces no output at all.
                    if (questProgressMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        // The frame opened here holds exactly one QuestProgressMessage, written by
                        // its own overload and closed by EndSubItem.
                        SubItemToken token = ProtoWriter.StartSubItem(questProgressMessage, writer);
                        GarnoLor.Write(questProgressMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Decodes the shared quest progress map. It accepts keys in either encoding and reads each
        /// QuestProgressMessage value as a separate sub-item.
        /// </summary>
        private static global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage Read(global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage message, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (message == null)
                        {
                            global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage sharedQuestProgressMapMessage = new global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                            ProtoReader.NoteObject(sharedQuestProgressMapMessage, reader);
                            message = sharedQuestProgressMapMessage;
                        }
                        {
                            List<int> list = new List<int>();
                            // Packed keys: a single length-delimited block of varints.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    // Unpacked keys: one value per field-1 header, as Write emits
                                    // them.
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            int[] array = new int[list.Count];
                            list.CopyTo(array, 0);
                            int[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).keys = array2;
                            }
                            continue;
                        }
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage sharedQuestProgressMapMessage2 = new global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                            ProtoReader.NoteObject(sharedQuestProgressMapMessage2, reader);
                            message = sharedQuestProgressMapMessage2;
                        }
                        {
                            // Collects consecutive field-2 sub-items into a list before turning it
                            // into the values array.
                            List<global::Belsavel.Core.GameContext.QuestProgressMessage> list2 = new List<global::Belsavel.Core.GameContext.QuestProgressMessage>();
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                List<global::Belsavel.Core.GameContext.QuestProgressMessage> targetList = list2;
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                // A null argument makes the nested Read build a new
                                // QuestProgressMessage for each element.
                                global::Belsavel.Core.GameContext.QuestProgressMessage item = GarnoLor.Read((global::Belsavel.Core.GameContext.QuestProgressMessage)null, reader);
                                ProtoReader.EndSubItem(token2, reader);
                                targetList.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                            global::Belsavel.Core.GameContext.QuestProgressMessage[] array3 = new global::Belsavel.Core.GameContext.QuestProgressMessage[list2.Count];
                            list2.CopyTo(array3, 0);
                            global::Belsavel.Core.GameContext.QuestProgressMessage[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Fields other than 1 and 2 are skipped after the message exists.
                if (message == null)
                {
                    global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage sharedQuestProgressMapMessage3 = new global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                    ProtoReader.NoteObject(sharedQuestProgressMapMessage3, reader);
                    message = sharedQuestProgressMapMessage3;
                }
                reader.SkipField();
            }
            // An empty stream yields an empty message instead of null.
            if (message == null)
            {
                global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage sharedQuestProgressMapMessage4 = new global::Belsavel.Core.GameContext.SharedQuestProgressMapMessage();
                ProtoReader.NoteObject(sharedQuestProgressMapMessage4, reader);
                message = sharedQuestProgressMapMessage4;
            }
            ((ProtobufDictionary<int, Belsavel.Core.GameContext.QuestProgressMessage>)message).AfterProtobufDeserialize();
            // Returns the message after the post-deserialize hook has run.
            return message;
        }
        /// <summary>
        /// Encodes a StoreProductTypeToMapMessage: int keys in field 1, and values that are
        /// themselves StringToStringDictionaryMessage maps nested in field 2.
        /// </summary>
        private static void Write(Belsavel.Shop.StoreProductTypeToMapMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).BeforeProtbufSerialize();
            // Exact-type guard, raised before any field is written.
            if (message.GetType() != typeof(global::Belsavel.Shop.StoreProductTypeToMapMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.StoreProductTypeToMapMessage), message.GetType());
            }
            int[] array = ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).keys;
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    // Each key is written as its own varint field; for key 0 that is the two bytes
                    // 08 00.
                    int value = array[i];
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(value, writer);
                }
            }
            StringToStringDictionaryMessage[] array2 = ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    StringToStringDictionaryMessage stringToStringDictionaryMessage = array2[i];
                    // A null inner map is left out entirely rather than written as an empty frame.
                    if (stringToStringDictionaryMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(stringToStringDictionaryMessage, writer);
                        // Each value is a string-to-string dictionary message written by its own
                        // overload inside the frame, so the output nests one map inside another.
                        GarnoLor.Write(stringToStringDictionaryMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Decodes the store product map: int keys in either encoding, and values that are nested
        /// string-to-string dictionary messages.
        /// </summary>
        private static global::Belsavel.Shop.StoreProductTypeToMapMessage Read(global::Belsavel.Shop.StoreProductTypeToMapMessage message, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (message == null)
                        {
                            global::Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage = new global::Belsavel.Shop.StoreProductTypeToMapMessage();
                            ProtoReader.NoteObject(storeProductTypeToMapMessage, reader);
                            message = storeProductTypeToMapMessage;
                        }
                        {
                            List<int> list = new List<int>();
                            // A length-delimited key field is read as a packed block of varints
                            // until HasSubValue reports its end.
                            if (reader.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            else
                            {
                                // Repeated-header keys are read while the next header stays field
                                // 1.
                                int fieldNumber = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(fieldNumber));
                            }
                            int[] array = new int[list.Count];
                            list.CopyTo(array, 0);
                            int[] array2 = array;
                            if (array2 != null)
                            {
                                ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).keys = array2;
                            }
                            continue;
                        }
                        case 2:
                        if (message == null)
                        {
                            global::Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage2 = new global::Belsavel.Shop.StoreProductTypeToMapMessage();
                            ProtoReader.NoteObject(storeProductTypeToMapMessage2, reader);
                            message = storeProductTypeToMapMessage2;
                        }
                        {
                            // Inner maps are read one sub-item per field-2 header.
                            List<StringToStringDictionaryMessage> list2 = new List<StringToStringDictionaryMessage>();
                            int fieldNumber2 = reader.FieldNumber;
                            do
                            {
                                List<StringToStringDictionaryMessage> targetList = list2;
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                // The nested Read returns a new StringToStringDictionaryMessage
                                // for each sub-item, since null is passed in.
                                StringToStringDictionaryMessage item = GarnoLor.Read((StringToStringDictionaryMessage)null, reader);
                                ProtoReader.EndSubItem(token2, reader);
                                targetList.Add(item);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber2));
                            StringToStringDictionaryMessage[] array3 = new StringToStringDictionaryMessage[list2.Count];
                            list2.CopyTo(array3, 0);
                            StringToStringDictionaryMessage[] array4 = array3;
                            if (array4 != null)
                            {
                                ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).values = array4;
                            }
                            continue;
                        }
                }
                // Unknown fields still cause the message to be created before SkipField discards
                // their payload.
                if (message == null)
                {
                    global::Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage3 = new global::Belsavel.Shop.StoreProductTypeToMapMessage();
                    ProtoReader.NoteObject(storeProductTypeToMapMessage3, reader);
                    message = storeProductTypeToMapMessage3;
                }
                reader.SkipField();
            }
            // Empty input produces an empty map message rather than null.
            if (message == null)
            {
                global::Belsavel.Shop.StoreProductTypeToMapMessage storeProductTypeToMapMessage4 = new global::Belsavel.Shop.StoreProductTypeToMapMessage();
                ProtoReader.NoteObject(storeProductTypeToMapMessage4, reader);
                message = storeProductTypeToMapMessage4;
            }
            ((ProtobufDictionary<int, StringToStringDictionaryMessage>)message).AfterProtobufDeserialize();
            // Returns the populated message after AfterProtobufDeserialize.
            return message;
        }
        /// <summary>
        /// Encodes a TrackingPreferenceMessage: string keys in field 1 and
        /// TrackingPreferenceDetailsMessage values nested in field 2.
        /// </summary>
        private static void Write(Belsavel.Core.AppConstants.TrackingPreferenceMessage message, ProtoWriter writer)
        {
            ((ProtobufDictionary<string, Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>)message).BeforeProtbufSerialize();
            // Only the exact message type may be written; any subclass is rejected.
            if (message.GetType() != typeof(global::Belsavel.Core.AppConstants.TrackingPreferenceMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.AppConstants.TrackingPreferenceMessage), message.GetType());
            }
            string[] array = ((ProtobufDictionary<string, Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>)message).keys;
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    string text = array[i];
                    // Unlike the int writers, a key here can be null; such a key is left out of
                    // the output entirely.
                    if (text != null)
                    {
                        // Field 1 with wire type String is the tag 0x0A followed by the byte
                        // length and the UTF-8 bytes; for "ab" that is 0A 02 61 62.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        ProtoWriter.WriteString(text, writer);
                    }
                }
            }
            global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage[] array2 = ((ProtobufDictionary<string, Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>)message).values;
            if (array2 != null)
            {
                for (int i = 0; i < array2.Length; i++)
                {
                    global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage trackingPreferenceDetailsMessage = array2[i];
                    // A null details entry writes nothing.
                    if (trackingPreferenceDetailsMessage != null)
                    {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        // StartSubItem opens a length-prefixed frame for the details message,
                        // which the overload call fills and EndSubItem closes.
                        SubItemToken token = ProtoWriter.StartSubItem(trackingPreferenceDetailsMessage, writer);
                        GarnoLor.Write(trackingPreferenceDetailsMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }
    }
}
