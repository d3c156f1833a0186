/*
 * Serializes and deserializes several keyed collections as protobuf messages, each held as a
 * ProtobufDictionary with parallel keys and values arrays. Every Write calls
 * BeforeProtbufSerialize first, then emits all keys as repeated field 1 and then all values as
 * repeated field 2. Every Read walks field headers to the end of the current message or sub-item,
 * fills keys and values from those two fields, skips any other field, and finishes with
 * AfterProtobufDeserialize. Nested value messages go through the matching Read or Write overload
 * inside StartSubItem and EndSubItem, so the static parameter type picks the serializer at each
 * level. Integer keys are read in both packed and unpacked form, and object values carry embedded
 * type information.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.DecorationNodes;
using Belsavel.OrderBoard;
using Belsavel.Social;
using Belsavel.Items;
using Belsavel.Core;
using BclItems = System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Fills a TrackingPreferenceMessage from the reader's current message; a caller passing
        /// null gets a new instance, while a caller passing an existing one has its keys and values
        /// replaced by the ones read. The instance is created at the first field met, or after the
        /// loop when there were none, so an empty input still returns an empty message that has
        /// been through AfterProtobufDeserialize.
        /// </summary>
        private static AppConstants.TrackingPreferenceMessage Read(AppConstants.TrackingPreferenceMessage message, ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 once the current message or sub-item is used up, which
            // ends the loop; inside a sub-item that is the sub-item's end, not the end of the
            // whole stream.
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                // Scratch variables for the two cases; they are set afresh each time their field
                // is met, so nothing carries over from one run of a field to the next.
                AppConstants.TrackingPreferenceDetailsMessage[] arrTrackingPreferenceDetailsMessagevalues;
                BclItems.List<AppConstants.TrackingPreferenceDetailsMessage> valuesList;
                int fieldNumberForValuesList;
                string[] arrStringkeys;
                BclItems.List<string> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                case 1:
                    if(message == null)
                    {
                        // The new instance is registered with the reader through NoteObject before
                        // anything is stored into it; the same three steps appear in every case so
                        // whichever field comes first creates the object.
                        var obj = new AppConstants.TrackingPreferenceMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                    }
                    keysList = new BclItems.List<string>();
                    // The field number is kept so TryReadFieldHeader below consumes the next
                    // header only when it repeats this same field; for fields arriving as 1, 1, 1,
                    // 2 the loop reads three keys and leaves the header for field 2 to the outer
                    // while loop.
                    fieldNumberForKeysList = reader.FieldNumber;
                    do
                    {
                        keysList.Add(reader.ReadString());
                    } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                    arrStringkeys = new string[keysList.Count];
                    keysList.CopyTo(arrStringkeys, 0);
                    // Assigning replaces whatever keys were set before, so the keys have to arrive
                    // as one contiguous run of field 1; the Write methods give that by emitting
                    // every key before any value.
                    if(arrStringkeys != null)
                        ((ProtobufDictionary<string, AppConstants.TrackingPreferenceDetailsMessage>)message).keys = arrStringkeys;
                    continue;
                case 2:
                    if(message == null)
                    {
                        var obj = new AppConstants.TrackingPreferenceMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                    }
                    valuesList = new BclItems.List<AppConstants.TrackingPreferenceDetailsMessage>();
                    // Same run-gathering as for keys: consecutive field-2 entries are read in one
                    // pass and keep their stream order in the values array.
                    fieldNumberForValuesList = reader.FieldNumber;
                    do
                    {
                        // Each value is a length-prefixed sub-message; StartSubItem limits the
                        // reader to that length so the nested Read stops at the value's end, and
                        // EndSubItem returns the reader to the enclosing message.
                        var token = ProtoReader.StartSubItem(reader);
                        // Passing a typed null selects the TrackingPreferenceDetailsMessage
                        // overload and makes it build a fresh instance for every entry rather than
                        // reusing one.
                        var item = Read((AppConstants.TrackingPreferenceDetailsMessage)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        valuesList.Add(item);
                    } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                    arrTrackingPreferenceDetailsMessagevalues = new AppConstants.TrackingPreferenceDetailsMessage[valuesList.Count];
                    valuesList.CopyTo(arrTrackingPreferenceDetailsMessagevalues, 0);
                    if(arrTrackingPreferenceDetailsMessagevalues != null)
                        ((ProtobufDictionary<string, AppConstants.TrackingPreferenceDetailsMessage>)message).values = arrTrackingPreferenceDetailsMessagevalues;
                    continue;
                default:
                    // Fields other than 1 and 2 are skipped rather than rejected, and the instance
                    // is still created, so input that holds only unknown fields yields an empty
                    // dictionary instead of null.
                    if(message == null)
                    {
                        var obj = new AppConstants.TrackingPreferenceMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                    }
                    reader.SkipField();
                    continue;
                }
            }
            // Reached with null only when no field at all was read; creating the instance here
            // gives the AfterProtobufDeserialize call below a target, and that call always runs
            // after both arrays have been set.
            if(message == null)
            {
                var obj = new AppConstants.TrackingPreferenceMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<string, AppConstants.TrackingPreferenceDetailsMessage>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes the body of a UserDefinedNodesMessage; the caller supplies any enclosing field
        /// header and sub-item framing. BeforeProtbufSerialize runs first so the keys and values
        /// arrays are filled before they are read here.
        /// </summary>
        private static void Write(UserDefinedNodesMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            // Only the exact type is accepted: an instance of a derived type makes
            // ThrowUnexpectedSubtype raise an error instead of silently writing just the base
            // fields.
            if(message.GetType() != typeof(UserDefinedNodesMessage))
                ThrowUnexpectedSubtype(typeof(UserDefinedNodesMessage), message.GetType());
            int[] arrKeyint = message.keys;
            if(arrKeyint != null)
            {
                // Int keys are written unpacked, each as its own field-1 header plus varint; keys
                // 3 and 7 become two separate field-1 entries. The matching Read accepts this
                // layout as well as a packed block.
                foreach(int Key in arrKeyint)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(Key, writer);
                }
            }
            // A null values array writes nothing for field 2, and a null keys array likewise
            // writes nothing for field 1; Read then leaves that array as the instance already has
            // it.
            UserDefinedNodeMessage[] arrValueUserDefinedNodeMessage = message.values;
            if(arrValueUserDefinedNodeMessage != null)
            {
                foreach(UserDefinedNodeMessage Value in arrValueUserDefinedNodeMessage)
                {
                    // A null value is not written, because a sub-message needs an object to frame.
                    if(Value == null)
                        continue;
                    // Field 2 uses the length-delimited wire type; StartSubItem opens the
                    // length-prefixed block and EndSubItem closes it once the nested Write has
                    // emitted the body.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var pair = ProtoWriter.StartSubItem(Value, writer);
                    // Overload resolution on the UserDefinedNodeMessage type chooses that type's
                    // own Write, which handles the inner fields.
                    Write(Value, writer);
                    ProtoWriter.EndSubItem(pair, writer);
                }
            }
        }
        /// <summary>
        /// Mirror of the Write above: field 1 becomes int keys, field 2 becomes
        /// UserDefinedNodeMessage values, anything else is skipped.
        /// </summary>
        private static UserDefinedNodesMessage Read(UserDefinedNodesMessage message, ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                UserDefinedNodeMessage[] arrUserDefinedNodeMessagevalues;
                BclItems.List<UserDefinedNodeMessage> valuesList;
                int fieldNumberForValuesList;
                int[] arrKeyint;
                BclItems.List<int> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                    case 1:
                        if(message == null)
                        {
                            var obj = new UserDefinedNodesMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        keysList = new BclItems.List<int>();
                        // A length-delimited wire type on an int field marks packed encoding with
                        // all keys in one block; any other wire type means one varint per header.
                        // A packed field-1 block holding keys 3 and 7 goes through the else branch
                        // and yields the same keys as two unpacked entries would.
                        if(reader.WireType != WireType.String)
                        {
                            fieldNumberForKeysList = reader.FieldNumber;
                            do
                            {
                                keysList.Add(reader.ReadInt32());
                            } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                        }
                        else
                        {
                            var pair = ProtoReader.StartSubItem(reader);
                            // HasSubValue stays true while bytes remain in the packed block, so
                            // the loop reads exactly the varints inside it, and none for an empty
                            // block, which leaves an empty keys array.
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                keysList.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(pair, reader);
                        }
                        arrKeyint = new int[keysList.Count];
                        keysList.CopyTo(arrKeyint, 0);
                        // Whichever branch ran, the keys end up in a new array that replaces the
                        // previous keys on the instance.
                        if(arrKeyint != null)
                            ((ProtobufDictionary<int, UserDefinedNodeMessage>)message).keys = arrKeyint;
                        continue;
                    case 2:
                        if(message == null)
                        {
                            var obj = new UserDefinedNodesMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        valuesList = new BclItems.List<UserDefinedNodeMessage>();
                        fieldNumberForValuesList = reader.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            // Each node value gets a fresh instance from the
                            // UserDefinedNodeMessage overload and is framed by the sub-item calls
                            // around it.
                            var item = Read((UserDefinedNodeMessage)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            valuesList.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                        arrUserDefinedNodeMessagevalues = new UserDefinedNodeMessage[valuesList.Count];
                        valuesList.CopyTo(arrUserDefinedNodeMessagevalues, 0);
                        if(arrUserDefinedNodeMessagevalues != null)
                            ((ProtobufDictionary<int, UserDefinedNodeMessage>)message).values = arrUserDefinedNodeMessagevalues;
                        continue;
                    default:
                        if(message == null)
                        {
                            var obj = new UserDefinedNodesMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        // Unknown fields are passed over with SkipField so the remaining fields
                        // still line up with their headers.
                        reader.SkipField();
                        continue;
                }
            }
            // An input with no fields still produces an instance, and AfterProtobufDeserialize
            // runs on it below.
            if(message == null)
            {
                var obj = new UserDefinedNodesMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<int, UserDefinedNodeMessage>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes a UserScheduledItemGrantsMessage: string keys under field 1, then one nested
        /// per-schedule dictionary per value under field 2.
        /// </summary>
        private static void Write(UserScheduledItemGrantsMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            if(message.GetType() != typeof(UserScheduledItemGrantsMessage))
                ThrowUnexpectedSubtype(typeof(UserScheduledItemGrantsMessage), message.GetType());
            string[] arrKeystring = message.keys;
            if(arrKeystring != null)
            {
                foreach(string Key in arrKeystring)
                {
                    // A null string key is not written; only non-null keys reach WriteString.
                    if(Key == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(Key, writer);
                }
            }
            UserScheduledItemGrantsPerScheduleMessage[] arrValueUserScheduledItemGrantsPerScheduleMessage = message.values;
            if(arrValueUserScheduledItemGrantsPerScheduleMessage != null)
            {
                foreach(UserScheduledItemGrantsPerScheduleMessage Value in arrValueUserScheduledItemGrantsPerScheduleMessage)
                {
                    // Null values are dropped the same way as null keys, so only non-null entries
                    // appear in the output.
                    if(Value == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var pair = ProtoWriter.StartSubItem(Value, writer);
                    // This calls the UserScheduledItemGrantsPerScheduleMessage Write further down,
                    // so each value is written as a complete dictionary of its own inside the
                    // sub-item.
                    Write(Value, writer);
                    ProtoWriter.EndSubItem(pair, writer);
                }
            }
        }
        /// <summary>
        /// Mirror of the Write above: field 1 gives string keys, field 2 gives nested per-schedule
        /// dictionaries.
        /// </summary>
        private static UserScheduledItemGrantsMessage Read(UserScheduledItemGrantsMessage message, ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                UserScheduledItemGrantsPerScheduleMessage[] arrUserScheduledItemGrantsPerScheduleMessagevalues;
                BclItems.List<UserScheduledItemGrantsPerScheduleMessage> valuesList;
                int fieldNumberForValuesList;
                string[] arrStringkeys;
                BclItems.List<string> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                    case 1:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        keysList = new BclItems.List<string>();
                        // Repeated string keys are gathered in one pass; string keys have no
                        // packed form, so no wire-type check is needed here.
                        fieldNumberForKeysList = reader.FieldNumber;
                        do
                        {
                            keysList.Add(reader.ReadString());
                        } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                        arrStringkeys = new string[keysList.Count];
                        keysList.CopyTo(arrStringkeys, 0);
                        if(arrStringkeys != null)
                            ((ProtobufDictionary<string, UserScheduledItemGrantsPerScheduleMessage>)message).keys = arrStringkeys;
                        continue;
                    case 2:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        valuesList = new BclItems.List<UserScheduledItemGrantsPerScheduleMessage>();
                        fieldNumberForValuesList = reader.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            // Each value is itself a dictionary read by the per-schedule overload
                            // below; its own AfterProtobufDeserialize runs when that nested Read
                            // returns, before this outer message reaches its own call.
                            var item = Read((UserScheduledItemGrantsPerScheduleMessage)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            valuesList.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                        arrUserScheduledItemGrantsPerScheduleMessagevalues = new UserScheduledItemGrantsPerScheduleMessage[valuesList.Count];
                        valuesList.CopyTo(arrUserScheduledItemGrantsPerScheduleMessagevalues, 0);
                        if(arrUserScheduledItemGrantsPerScheduleMessagevalues != null)
                            ((ProtobufDictionary<string, UserScheduledItemGrantsPerScheduleMessage>)message).values = arrUserScheduledItemGrantsPerScheduleMessagevalues;
                        continue;
                    default:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if(message == null)
            {
                var obj = new UserScheduledItemGrantsMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<string, UserScheduledItemGrantsPerScheduleMessage>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes one per-schedule dictionary: int keys unpacked under field 1 and threshold
        /// messages under field 2, with the same exact-type check and null-value skipping as the
        /// other writers.
        /// </summary>
        private static void Write(UserScheduledItemGrantsPerScheduleMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            if(message.GetType() != typeof(UserScheduledItemGrantsPerScheduleMessage))
                ThrowUnexpectedSubtype(typeof(UserScheduledItemGrantsPerScheduleMessage), message.GetType());
            int[] arrKeyint = message.keys;
            if(arrKeyint != null)
            {
                foreach(int Key in arrKeyint)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // Each key is written as a plain int32 varint.
                    ProtoWriter.WriteInt32(Key, writer);
                }
            }
            UserScheduledItemGrantPerThresholdMessage[] arrValueUserScheduledItemGrantPerThresholdMessage = message.values;
            if(arrValueUserScheduledItemGrantPerThresholdMessage != null)
            {
                foreach(UserScheduledItemGrantPerThresholdMessage Value in arrValueUserScheduledItemGrantPerThresholdMessage)
                {
                    if(Value == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var pair = ProtoWriter.StartSubItem(Value, writer);
                    // The threshold message's own Write overload emits the inner fields inside
                    // this sub-item.
                    Write(Value, writer);
                    ProtoWriter.EndSubItem(pair, writer);
                }
            }
        }
        /// <summary>
        /// Reads one per-schedule dictionary, the inner level of the nesting that the
        /// UserScheduledItemGrantsMessage Read starts.
        /// </summary>
        private static UserScheduledItemGrantsPerScheduleMessage Read(UserScheduledItemGrantsPerScheduleMessage message, ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                UserScheduledItemGrantPerThresholdMessage[] arrUserScheduledItemGrantPerThresholdMessagevalues;
                BclItems.List<UserScheduledItemGrantPerThresholdMessage> valuesList;
                int fieldNumberForValuesList;
                int[] arrKeyint;
                BclItems.List<int> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                    case 1:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsPerScheduleMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        keysList = new BclItems.List<int>();
                        // Packed and unpacked int keys are both accepted, as in the other
                        // int-keyed readers, so either layout gives the same keys array.
                        if(reader.WireType != WireType.String)
                        {
                            fieldNumberForKeysList = reader.FieldNumber;
                            do
                            {
                                keysList.Add(reader.ReadInt32());
                            } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                        }
                        else
                        {
                            var pair = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                keysList.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(pair, reader);
                        }
                        arrKeyint = new int[keysList.Count];
                        keysList.CopyTo(arrKeyint, 0);
                        if(arrKeyint != null)
                            ((ProtobufDictionary<int, UserScheduledItemGrantPerThresholdMessage>)message).keys = arrKeyint;
                        continue;
                    case 2:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsPerScheduleMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        valuesList = new BclItems.List<UserScheduledItemGrantPerThresholdMessage>();
                        fieldNumberForValuesList = reader.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            // Each threshold value is read into a new instance by its own
                            // overload, bounded by the surrounding sub-item.
                            var item = Read((UserScheduledItemGrantPerThresholdMessage)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            valuesList.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                        arrUserScheduledItemGrantPerThresholdMessagevalues = new UserScheduledItemGrantPerThresholdMessage[valuesList.Count];
                        valuesList.CopyTo(arrUserScheduledItemGrantPerThresholdMessagevalues, 0);
                        if(arrUserScheduledItemGrantPerThresholdMessagevalues != null)
                            ((ProtobufDictionary<int, UserScheduledItemGrantPerThresholdMessage>)message).values = arrUserScheduledItemGrantPerThresholdMessagevalues;
                        continue;
                    default:
                        if(message == null)
                        {
                            var obj = new UserScheduledItemGrantsPerScheduleMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        // Skipping unknown fields keeps this inner dictionary readable when the
                        // stream holds fields it does not know.
                        reader.SkipField();
                        continue;
                }
            }
            // A per-schedule dictionary with no fields still comes back as an instance that has
            // run AfterProtobufDeserialize.
            if(message == null)
            {
                var obj = new UserScheduledItemGrantsPerScheduleMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<int, UserScheduledItemGrantPerThresholdMessage>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes an ActiveOrdersDictionaryMessage whose values are typed only as object, so each
        /// value's concrete type has to travel with it.
        /// </summary>
        private static void Write(ActiveOrdersDictionaryMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            if(message.GetType() != typeof(ActiveOrdersDictionaryMessage))
                ThrowUnexpectedSubtype(typeof(ActiveOrdersDictionaryMessage), message.GetType());
            string[] arrKeystring = message.keys;
            if(arrKeystring != null)
            {
                foreach(string Key in arrKeystring)
                {
                    // Null keys are not written, as in the other string-keyed writers.
                    if(Key == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(Key, writer);
                }
            }
            object[] arrValueobject = message.values;
            if(arrValueobject != null)
            {
                foreach(object Value in arrValueobject)
                {
                    if(Value == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // WriteNetObject with DynamicType records the value's runtime type along with
                    // its data, which lets Read rebuild it without knowing the type in advance; it
                    // frames the value itself, so there is no StartSubItem or EndSubItem pair
                    // here.
                    BclHelpers.WriteNetObject(Value, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
                }
            }
        }
        /// <summary>
        /// Mirror of the Write above: string keys from field 1 and values of arbitrary runtime type
        /// from field 2.
        /// </summary>
        private static ActiveOrdersDictionaryMessage Read(ActiveOrdersDictionaryMessage message, ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                object[] arrobjectvalues;
                BclItems.List<object> valuesList;
                int fieldNumberForValuesList;
                string[] arrStringkeys;
                BclItems.List<string> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                    case 1:
                        if(message == null)
                        {
                            var obj = new ActiveOrdersDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        keysList = new BclItems.List<string>();
                        fieldNumberForKeysList = reader.FieldNumber;
                        do
                        {
                            keysList.Add(reader.ReadString());
                        } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                        arrStringkeys = new string[keysList.Count];
                        keysList.CopyTo(arrStringkeys, 0);
                        if(arrStringkeys != null)
                            ((ProtobufDictionary<string, object>)message).keys = arrStringkeys;
                        continue;
                    case 2:
                        if(message == null)
                        {
                            var obj = new ActiveOrdersDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        valuesList = new BclItems.List<object>();
                        fieldNumberForValuesList = reader.FieldNumber;
                        do
                        {
                            // ReadNetObject is given no expected type and relies on the type
                            // information written with each value, so elements in one dictionary
                            // can have different runtime types and are held as object.
                            valuesList.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
                        } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                        arrobjectvalues = new object[valuesList.Count];
                        valuesList.CopyTo(arrobjectvalues, 0);
                        if(arrobjectvalues != null)
                            ((ProtobufDictionary<string, object>)message).values = arrobjectvalues;
                        continue;
                    default:
                        if(message == null)
                        {
                            var obj = new ActiveOrdersDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        reader.SkipField();
                        continue;
                }
            }
            if(message == null)
            {
                var obj = new ActiveOrdersDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<string, object>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes an AppRequestInfoDictionaryMessage: int keys as unpacked varints under field 1
        /// and AppRequestInfoMessage values as sub-messages under field 2.
        /// </summary>
        private static void Write(AppRequestInfoDictionaryMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            if(message.GetType() != typeof(AppRequestInfoDictionaryMessage))
                ThrowUnexpectedSubtype(typeof(AppRequestInfoDictionaryMessage), message.GetType());
            int[] arrKeyint = message.keys;
            if(arrKeyint != null)
            {
                foreach(int Key in arrKeyint)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // Negative keys are still written as int32 varints; the matching ReadInt32
                    // restores the same value.
                    ProtoWriter.WriteInt32(Key, writer);
                }
            }
            AppRequestInfoMessage[] arrValueAppRequestInfoMessage = message.values;
            if(arrValueAppRequestInfoMessage != null)
            {
                foreach(AppRequestInfoMessage Value in arrValueAppRequestInfoMessage)
                {
                    if(Value == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var pair = ProtoWriter.StartSubItem(Value, writer);
                    // The AppRequestInfoMessage overload of Write emits the inner fields of each
                    // value.
                    Write(Value, writer);
                    ProtoWriter.EndSubItem(pair, writer);
                }
            }
        }
        /// <summary>
        /// Mirror of the Write above, with both packed and unpacked key layouts accepted for field
        /// 1.
        /// </summary>
        private static AppRequestInfoDictionaryMessage Read(AppRequestInfoDictionaryMessage message, ProtoReader reader)
        {
            int fieldNumber;
            while((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                AppRequestInfoMessage[] arrAppRequestInfoMessagevalues;
                BclItems.List<AppRequestInfoMessage> valuesList;
                int fieldNumberForValuesList;
                int[] arrKeyint;
                BclItems.List<int> keysList;
                int fieldNumberForKeysList;
                switch(fieldNumber)
                {
                    case 1:
                        if(message == null)
                        {
                            var obj = new AppRequestInfoDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        keysList = new BclItems.List<int>();
                        // A length-delimited wire type means the keys arrive as one packed block;
                        // otherwise each key has its own header.
                        if(reader.WireType != WireType.String)
                        {
                            fieldNumberForKeysList = reader.FieldNumber;
                            do
                            {
                                keysList.Add(reader.ReadInt32());
                            } while(reader.TryReadFieldHeader(fieldNumberForKeysList));
                        }
                        else
                        {
                            var pair = ProtoReader.StartSubItem(reader);
                            while(ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                keysList.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(pair, reader);
                        }
                        arrKeyint = new int[keysList.Count];
                        keysList.CopyTo(arrKeyint, 0);
                        if(arrKeyint != null)
                            ((ProtobufDictionary<int, AppRequestInfoMessage>)message).keys = arrKeyint;
                        continue;
                    case 2:
                        if(message == null)
                        {
                            var obj = new AppRequestInfoDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        valuesList = new BclItems.List<AppRequestInfoMessage>();
                        fieldNumberForValuesList = reader.FieldNumber;
                        do
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            // Each value is built fresh by the AppRequestInfoMessage Read and
                            // bounded by its sub-item.
                            var item = Read((AppRequestInfoMessage)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            valuesList.Add(item);
                        } while(reader.TryReadFieldHeader(fieldNumberForValuesList));
                        arrAppRequestInfoMessagevalues = new AppRequestInfoMessage[valuesList.Count];
                        valuesList.CopyTo(arrAppRequestInfoMessagevalues, 0);
                        if(arrAppRequestInfoMessagevalues != null)
                            ((ProtobufDictionary<int, AppRequestInfoMessage>)message).values = arrAppRequestInfoMessagevalues;
                        continue;
                    default:
                        if(message == null)
                        {
                            var obj = new AppRequestInfoDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
                        }
                        // Other field numbers are skipped so the remaining fields still decode.
                        reader.SkipField();
                        continue;
                }
            }
            // An input with no fields still returns an instance that has run
            // AfterProtobufDeserialize.
            if(message == null)
            {
                var obj = new AppRequestInfoDictionaryMessage(); ProtoReader.NoteObject(obj, reader); message = obj;
            }
            ((ProtobufDictionary<int, AppRequestInfoMessage>)message).AfterProtobufDeserialize();
            return message;
        }
        /// <summary>
        /// Writes an AssetMetaInfoDictionaryMessage: string keys under field 1 and
        /// AssetMetaInfoMessage values as sub-messages under field 2. A derived instance is
        /// rejected by the type check.
        /// </summary>
        private static void Write(AssetMetaInfoDictionaryMessage message, ProtoWriter writer)
        {
            message.BeforeProtbufSerialize();
            if(message.GetType() != typeof(AssetMetaInfoDictionaryMessage))
                ThrowUnexpectedSubtype(typeof(AssetMetaInfoDictionaryMessage), message.GetType());
            string[] arrKeystring = message.keys;
            if(arrKeystring != null)
            {
                foreach(string Key in arrKeystring)
                {
                    // Null keys are left out of the output, as in the other string-keyed writers.
                    if(Key == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    ProtoWriter.WriteString(Key, writer);
                }
            }
            AssetMetaInfoMessage[] arrValueAssetMetaInfoMessage = message.values;
            if(arrValueAssetMetaInfoMessage != null)
            {
                foreach(AssetMetaInfoMessage Value in arrValueAssetMetaInfoMessage)
                {
                    // Null values are left out, since a sub-message needs an object to frame.
                    if(Value == null)
                        continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var pair = ProtoWriter.StartSubItem(Value, writer);
                    // The AssetMetaInfoMessage overload of Write emits each value's inner fields
                    // inside the sub-item opened just above.
                    Write(Value, writer);
                    ProtoWriter.EndSubItem(pair, writer);
                }
            }
        }
    }
}
