/*
 * Converts quest-related messages to and from the protobuf wire format through static Read and
 * Write overloads on a TypeModel subclass, chosen by the message type of the first parameter. Each
 * Read walks field headers until the reader reports none left, creates its target object only when
 * it needs one, and registers that object with the reader through NoteObject. It then assigns the
 * field numbers it knows and skips the rest. Repeated number fields are accepted in both packed
 * and unpacked encodings and are appended to whatever the object already holds. Each Write first
 * rejects any runtime subclass of its declared type, then emits fields in ascending field-number
 * order, nesting child messages as length-prefixed sub-items opened and closed around a call to
 * the matching Write overload.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Fills obj from the reader, or builds a new instance when obj is null, and returns it;
        /// callers must use the returned reference rather than the argument. Fields 1, 2, 4, 5 and
        /// 9 are repeated numbers merged onto existing arrays, field 3 grows a list, and fields 6
        /// to 8 are scalars where a later occurrence overwrites an earlier one.
        /// </summary>
        private static QuestProgressMessage Read(QuestProgressMessage obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which
            // ends the loop; num is the protobuf field number of the header just consumed.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            // The instance is created lazily on the first field so that a
                            // caller-supplied obj is merged into instead of replaced. NoteObject
                            // registers the new instance with the reader as soon as it exists,
                            // before any of its fields are set.
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage, reader);
                                obj = questProgressMessage;
                            }
                            // Keeps the array already on obj so the values read below are appended
                            // after it rather than replacing it.
                            int[] taskIds = obj.taskIds;
                            List<int> list = new List<int>();
                            int num2;
                            // A repeated scalar can arrive unpacked, with one header per value
                            // using the scalar's own wire type, or packed, as one length-delimited
                            // block of values. This check picks the decoder for whichever form the
                            // sender used.
                            if (reader.WireType != WireType.String)
                            {
                                // Unpacked form: num2 temporarily holds this field number so that
                                // TryReadFieldHeader only consumes the next header when it repeats
                                // the same field, leaving any other header for the outer loop. For
                                // example, headers 1,1,1,6 yield three ints, and field 6 is then
                                // handled by the switch.
                                num2 = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                // Packed form: StartSubItem reads the length prefix and bounds
                                // reading to it, HasSubValue turns false once that many bytes are
                                // used, and EndSubItem must be called with the same token to
                                // restore the outer bounds.
                                SubItemToken token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token, reader);
                            }
                            int num3;
                            // A missing existing array counts as length 0, so the merge below also
                            // covers the first time the field is seen.
                            if (taskIds == null)
                            {
                                num3 = 0;
                            }
                            else
                            {
                                num3 = taskIds.Length;
                            }
                            // num2 is reused here as the count of old values, which is also the
                            // offset where the new values start.
                            num2 = num3;
                            // The merged array holds the old values followed by the new ones. For
                            // example, existing [3, 5] plus a read of [7] gives a length of 2 + 1
                            // = 3 and the result [3, 5, 7]; a field split across several runs in
                            // one stream therefore accumulates in arrival order.
                            int[] mergedTaskIds = new int[num3 + list.Count];
                            if (num2 != 0)
                            {
                                // CopyTo is skipped when the old length is 0, which also avoids
                                // dereferencing a null taskIds.
                                taskIds.CopyTo(mergedTaskIds, 0);
                            }
                            list.CopyTo(mergedTaskIds, num2);
                            if (mergedTaskIds != null)
                            {
                                obj.taskIds = mergedTaskIds;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage2 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage2, reader);
                                obj = questProgressMessage2;
                            }
                            // Field 2 follows the same merge pattern with float elements.
                            float[] taskProgressDeprecated = obj.taskProgressDeprecated;
                            List<float> list2 = new List<float>();
                            int num2;
                            if (reader.WireType != WireType.String)
                            {
                                num2 = reader.FieldNumber;
                                do
                                {
                                    list2.Add(reader.ReadSingle());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                                // Packed floats are read as consecutive 4-byte Fixed32 values
                                // until the block's length is used up.
                                while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
                                {
                                    list2.Add(reader.ReadSingle());
                                }
                                ProtoReader.EndSubItem(token2, reader);
                            }
                            int num4;
                            if (taskProgressDeprecated == null)
                            {
                                num4 = 0;
                            }
                            else
                            {
                                num4 = taskProgressDeprecated.Length;
                            }
                            num2 = num4;
                            // For example, existing [0.5] plus a read of [1, 2] gives a length of
                            // 1 + 2 = 3 and the result [0.5, 1, 2].
                            float[] mergedProgressDeprecated = new float[num4 + list2.Count];
                            if (num2 != 0)
                            {
                                taskProgressDeprecated.CopyTo(mergedProgressDeprecated, 0);
                            }
                            list2.CopyTo(mergedProgressDeprecated, num2);
                            if (mergedProgressDeprecated != null)
                            {
                                obj.taskProgressDeprecated = mergedProgressDeprecated;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage3 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage3, reader);
                                obj = questProgressMessage3;
                            }
                            // Field 3 is a list, not an array, so values are appended in place.
                            // list3 remembers the original reference, which may be null, so the
                            // code can tell afterwards whether a new list was created.
                            List<int> skippedTaskIds = obj.skippedTaskIds;
                            List<int> list3 = skippedTaskIds;
                            if (skippedTaskIds == null)
                            {
                                // When obj has no list yet, a fresh one collects the values and is
                                // attached to obj after reading.
                                skippedTaskIds = new List<int>();
                            }
                            int num2;
                            if (reader.WireType != WireType.String)
                            {
                                num2 = reader.FieldNumber;
                                do
                                {
                                    skippedTaskIds.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                SubItemToken token3 = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    skippedTaskIds.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token3, reader);
                            }
                            // Assignment is needed only when a fresh list was created; an existing
                            // list already holds the appended values because it was modified in
                            // place.
                            List<int> newSkippedTaskIds = (list3 == skippedTaskIds) ? null : skippedTaskIds;
                            if (newSkippedTaskIds != null)
                            {
                                obj.skippedTaskIds = newSkippedTaskIds;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage4 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage4, reader);
                                obj = questProgressMessage4;
                            }
                            // Field 4 uses the same array merge as field 1, so repeated
                            // occurrences accumulate in arrival order.
                            int[] customTargetTaskIds = obj.customTargetTaskIds;
                            List<int> list4 = new List<int>();
                            int num2;
                            if (reader.WireType != WireType.String)
                            {
                                num2 = reader.FieldNumber;
                                do
                                {
                                    list4.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                SubItemToken token4 = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list4.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token4, reader);
                            }
                            int num5;
                            if (customTargetTaskIds == null)
                            {
                                num5 = 0;
                            }
                            else
                            {
                                num5 = customTargetTaskIds.Length;
                            }
                            num2 = num5;
                            // For example, existing [10] plus a read of [20, 30] gives a length of
                            // 1 + 2 = 3 and the result [10, 20, 30].
                            int[] mergedTargetTaskIds = new int[num5 + list4.Count];
                            if (num2 != 0)
                            {
                                customTargetTaskIds.CopyTo(mergedTargetTaskIds, 0);
                            }
                            list4.CopyTo(mergedTargetTaskIds, num2);
                            if (mergedTargetTaskIds != null)
                            {
                                obj.customTargetTaskIds = mergedTargetTaskIds;
                            }
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage5 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage5, reader);
                                obj = questProgressMessage5;
                            }
                            // Field 5 is merged onto its existing array in the same way as field
                            // 4.
                            int[] customTargetTaskValues = obj.customTargetTaskValues;
                            List<int> list5 = new List<int>();
                            int num2;
                            if (reader.WireType != WireType.String)
                            {
                                num2 = reader.FieldNumber;
                                do
                                {
                                    list5.Add(reader.ReadInt32());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                SubItemToken token5 = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                {
                                    list5.Add(reader.ReadInt32());
                                }
                                ProtoReader.EndSubItem(token5, reader);
                            }
                            int num6;
                            if (customTargetTaskValues == null)
                            {
                                num6 = 0;
                            }
                            else
                            {
                                num6 = customTargetTaskValues.Length;
                            }
                            num2 = num6;
                            int[] mergedTargetTaskValues = new int[num6 + list5.Count];
                            if (num2 != 0)
                            {
                                customTargetTaskValues.CopyTo(mergedTargetTaskValues, 0);
                            }
                            list5.CopyTo(mergedTargetTaskValues, num2);
                            if (mergedTargetTaskValues != null)
                            {
                                obj.customTargetTaskValues = mergedTargetTaskValues;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage6 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage6, reader);
                                obj = questProgressMessage6;
                            }
                            // Scalar field: when field 6 appears more than once, the last value
                            // read wins.
                            long startTime = reader.ReadInt64();
                            obj.startTime = startTime;
                            continue;
                        }
                    case 7:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage7 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage7, reader);
                                obj = questProgressMessage7;
                            }
                            // Reads a protobuf bool varint; as with the other scalars, a later
                            // occurrence overwrites an earlier one.
                            bool isComplete = reader.ReadBoolean();
                            obj.isComplete = isComplete;
                            continue;
                        }
                    case 8:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage8 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage8, reader);
                                obj = questProgressMessage8;
                            }
                            bool isExpired = reader.ReadBoolean();
                            obj.isExpired = isExpired;
                            continue;
                        }
                    case 9:
                        {
                            if (obj == null)
                            {
                                QuestProgressMessage questProgressMessage9 = new QuestProgressMessage();
                                ProtoReader.NoteObject(questProgressMessage9, reader);
                                obj = questProgressMessage9;
                            }
                            // Field 9 repeats the array merge with double elements, the same way
                            // field 2 handles floats.
                            double[] taskProgress = obj.taskProgress;
                            List<double> list6 = new List<double>();
                            int num2;
                            if (reader.WireType != WireType.String)
                            {
                                num2 = reader.FieldNumber;
                                do
                                {
                                    list6.Add(reader.ReadDouble());
                                }
                                while (reader.TryReadFieldHeader(num2));
                            }
                            else
                            {
                                SubItemToken token6 = ProtoReader.StartSubItem(reader);
                                // Packed doubles are read as consecutive 8-byte Fixed64 values
                                // until the block's length is used up.
                                while (ProtoReader.HasSubValue(WireType.Fixed64, reader))
                                {
                                    list6.Add(reader.ReadDouble());
                                }
                                ProtoReader.EndSubItem(token6, reader);
                            }
                            int num7;
                            if (taskProgress == null)
                            {
                                num7 = 0;
                            }
                            else
                            {
                                num7 = taskProgress.Length;
                            }
                            num2 = num7;
                            // For example, existing [0.25, 0.75] plus a read of [1.0] gives a
                            // length of 2 + 1 = 3 and the result [0.25, 0.75, 1.0].
                            double[] mergedTaskProgress = new double[num7 + list6.Count];
                            if (num2 != 0)
                            {
                                taskProgress.CopyTo(mergedTaskProgress, 0);
                            }
                            list6.CopyTo(mergedTaskProgress, num2);
                            if (mergedTaskProgress != null)
                            {
                                obj.taskProgress = mergedTaskProgress;
                            }
                            continue;
                        }
                }
                // Every known case ends with continue, so only unrecognised field numbers reach
                // this point. The object is still created so that a message made up only of
                // unknown fields yields an instance.
                if (obj == null)
                {
                    QuestProgressMessage questProgressMessage10 = new QuestProgressMessage();
                    ProtoReader.NoteObject(questProgressMessage10, reader);
                    obj = questProgressMessage10;
                }
                // SkipField uses the header's wire type to step over the unknown value, which
                // keeps the reader aligned with the next header.
                reader.SkipField();
            }
            // An empty message, where the first header read is 0, never enters the loop body, so
            // this step makes sure a non-null instance is always returned.
            if (obj == null)
            {
                QuestProgressMessage questProgressMessage11 = new QuestProgressMessage();
                ProtoReader.NoteObject(questProgressMessage11, reader);
                obj = questProgressMessage11;
            }
            return obj;
        }
        /// <summary>
        /// Only the exact-type check is performed; no fields are written, so the encoded message
        /// body is empty.
        /// </summary>
        private static void Write(QuestRewardsMessage obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(QuestRewardsMessage))
            {
                // ThrowUnexpectedSubtype raises an exception, so an instance of a derived type is
                // never serialized as its base type.
                TypeModel.ThrowUnexpectedSubtype(typeof(QuestRewardsMessage), obj.GetType());
            }
        }
        /// <summary>
        /// Builds or reuses a rewards message and returns it. Every field present in the stream is
        /// skipped, so the result carries only whatever state obj already had.
        /// </summary>
        private static QuestRewardsMessage Read(QuestRewardsMessage obj, ProtoReader reader)
        {
            while (reader.ReadFieldHeader() > 0)
            {
                if (obj == null)
                {
                    QuestRewardsMessage questRewardsMessage = new QuestRewardsMessage();
                    ProtoReader.NoteObject(questRewardsMessage, reader);
                    obj = questRewardsMessage;
                }
                // Skipping consumes each unknown field's value so that the next ReadFieldHeader
                // lands on a valid header.
                reader.SkipField();
            }
            if (obj == null)
            {
                QuestRewardsMessage questRewardsMessage2 = new QuestRewardsMessage();
                ProtoReader.NoteObject(questRewardsMessage2, reader);
                obj = questRewardsMessage2;
            }
            return obj;
        }
        /// <summary>
        /// Writes a task change event: field 1 holds the nested ChangeEventMessage, and fields 2 to
        /// 6 are written on every call, even when they hold 0, because no default check is made.
        /// </summary>
        private static void Write(QuestTaskChangeEventMessage obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(QuestTaskChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(QuestTaskChangeEventMessage), obj.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            // Field 1 is omitted entirely when there is no nested message, so a reader leaves its
            // own copy of that field untouched.
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem reserves space for the length prefix and EndSubItem fills it in
                // once the nested Write has finished, so the two calls must stay paired around
                // that Write.
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int questId = obj.questId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(questId, writer);
            float valueDeprecated = obj.valueDeprecated;
            // The float is encoded as 4 fixed bytes, and field 6 below holds a double as 8 fixed
            // bytes; each matches the wire type given in its header.
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(valueDeprecated, writer);
            int taskIndex = obj.taskIndex;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(taskIndex, writer);
            int taskType = obj.taskType;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(taskType, writer);
            double value = obj.value;
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, writer);
            ProtoWriter.WriteDouble(value, writer);
        }
        /// <summary>
        /// Fills obj from the reader, or builds a new event, and returns it. The switch ends each
        /// case with break instead of continue, and unknown fields are handled in default, which
        /// has the same effect as the progress reader's fall-through after the switch.
        /// </summary>
        private static QuestTaskChangeEventMessage Read(QuestTaskChangeEventMessage obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage, reader);
                                obj = questTaskChangeEventMessage;
                            }
                            // Passing the current nested message into Read makes a repeated field
                            // 1 merge into the existing nested object instead of replacing it.
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
                            // The nested message is length-delimited, so reading is bounded by
                            // StartSubItem, and EndSubItem must follow even when the nested
                            // message is empty.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage readMessage = Read(changeEventMessage, reader);
                            ProtoReader.EndSubItem(token, reader);
                            // The result replaces the stored reference only when it is non-null;
                            // when the nested Read creates a new object, that object is attached
                            // here.
                            if (readMessage != null)
                            {
                                obj.ChangeEventMessage = readMessage;
                            }
                            break;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage2 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage2, reader);
                                obj = questTaskChangeEventMessage2;
                            }
                            // Scalar fields 2 to 6 are overwritten by each occurrence, so the last
                            // one in the stream wins.
                            int questId = reader.ReadInt32();
                            obj.questId = questId;
                            break;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage3 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage3, reader);
                                obj = questTaskChangeEventMessage3;
                            }
                            float valueDeprecated = reader.ReadSingle();
                            obj.valueDeprecated = valueDeprecated;
                            break;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage4 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage4, reader);
                                obj = questTaskChangeEventMessage4;
                            }
                            int taskIndex = reader.ReadInt32();
                            obj.taskIndex = taskIndex;
                            break;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage5 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage5, reader);
                                obj = questTaskChangeEventMessage5;
                            }
                            int taskType = reader.ReadInt32();
                            obj.taskType = taskType;
                            break;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage6 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                                ProtoReader.NoteObject(questTaskChangeEventMessage6, reader);
                                obj = questTaskChangeEventMessage6;
                            }
                            double value = reader.ReadDouble();
                            obj.value = value;
                            break;
                        }
                    // Unknown field numbers still create the event before being skipped, so a
                    // message with only unrecognised fields is not returned as null.
                    default:
                        if (obj == null)
                        {
                            global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage7 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                            ProtoReader.NoteObject(questTaskChangeEventMessage7, reader);
                            obj = questTaskChangeEventMessage7;
                        }
                        reader.SkipField();
                        break;
                }
            }
            // Guarantees a non-null result when the stream held no fields at all.
            if (obj == null)
            {
                global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage questTaskChangeEventMessage8 = new global::Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage();
                ProtoReader.NoteObject(questTaskChangeEventMessage8, reader);
                obj = questTaskChangeEventMessage8;
            }
            return obj;
        }
        /// <summary>
        /// Writes a criterion: the int fields 1, 2, 3, 4 and 6 are always emitted, while the string
        /// fields 5 and 7 are written only when they are non-null.
        /// </summary>
        private static void Write(QuestCriterionMessage obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(QuestCriterionMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(QuestCriterionMessage), obj.GetType());
            }
            int itemId = obj.itemId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(itemId, writer);
            int category = obj.category;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(category, writer);
            int subcategory = obj.subcategory;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(subcategory, writer);
            int level = obj.level;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(level, writer);
            string name = obj.name;
            // A null name is omitted from the output, while an empty string is still written as a
            // zero-length field.
            if (name != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(name, writer);
            }
            int rating = obj.rating;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rating, writer);
            string exactTarget = obj.exactTarget;
            if (exactTarget != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(exactTarget, writer);
            }
        }
        /// <summary>
        /// Fills obj from the reader, or builds a new criterion, and returns it. Every field is
        /// scalar, so a repeated field number overwrites the earlier value.
        /// </summary>
        private static QuestCriterionMessage Read(QuestCriterionMessage obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage, reader);
                                obj = questCriterionMessage;
                            }
                            int itemId = reader.ReadInt32();
                            obj.itemId = itemId;
                            continue;
                        }
                    case 2:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage2 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage2, reader);
                                obj = questCriterionMessage2;
                            }
                            int category = reader.ReadInt32();
                            obj.category = category;
                            continue;
                        }
                    case 3:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage3 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage3, reader);
                                obj = questCriterionMessage3;
                            }
                            int subcategory = reader.ReadInt32();
                            obj.subcategory = subcategory;
                            continue;
                        }
                    case 4:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage4 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage4, reader);
                                obj = questCriterionMessage4;
                            }
                            int level = reader.ReadInt32();
                            obj.level = level;
                            continue;
                        }
                    case 5:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage5 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage5, reader);
                                obj = questCriterionMessage5;
                            }
                            string name = reader.ReadString();
                            // The string is assigned only when the reader returns non-null;
                            // otherwise any value already on obj is kept.
                            if (name != null)
                            {
                                obj.name = name;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage6 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage6, reader);
                                obj = questCriterionMessage6;
                            }
                            int rating = reader.ReadInt32();
                            obj.rating = rating;
                            continue;
                        }
                    case 7:
                        {
                            if (obj == null)
                            {
                                QuestCriterionMessage questCriterionMessage7 = new QuestCriterionMessage();
                                ProtoReader.NoteObject(questCriterionMessage7, reader);
                                obj = questCriterionMessage7;
                            }
                            string exactTarget = reader.ReadString();
                            if (exactTarget != null)
                            {
                                obj.exactTarget = exactTarget;
                            }
                            continue;
                        }
                }
                if (obj == null)
                {
                    QuestCriterionMessage questCriterionMessage8 = new QuestCriterionMessage();
                    ProtoReader.NoteObject(questCriterionMessage8, reader);
                    obj = questCriterionMessage8;
                }
                // Unknown fields fall through the switch to this point and are stepped over
                // without being stored.
                reader.SkipField();
            }
            if (obj == null)
            {
                QuestCriterionMessage questCriterionMessage9 = new QuestCriterionMessage();
                ProtoReader.NoteObject(questCriterionMessage9, reader);
                obj = questCriterionMessage9;
            }
            return obj;
        }
        /// <summary>
        /// Writes a quest task across nineteen fields. Number and bool fields are emitted on every
        /// call, string fields only when non-null, and the criteria array becomes one
        /// length-delimited field 7 entry for each non-null element, each entry serialized by the
        /// criterion Write above.
        /// </summary>
        private static void Write(QuestTaskMessage obj, ProtoWriter writer)
        {
            if (obj.GetType() != typeof(QuestTaskMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(QuestTaskMessage), obj.GetType());
            }
            int questId = obj.questId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(questId, writer);
            short taskIndex = obj.taskIndex;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // taskIndex is a short but is still encoded as a Variant through WriteInt16; negative
            // values are sign-extended by the protobuf varint encoding.
            ProtoWriter.WriteInt16(taskIndex, writer);
            string text = obj.text;
            if (text != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
            string hint = obj.hint;
            if (hint != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(hint, writer);
            }
            string image = obj.image;
            if (image != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(image, writer);
            }
            int taskType = obj.taskType;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(taskType, writer);
            // A null array writes nothing for field 7; an array whose elements are all null also
            // writes nothing.
            Belsavel.Core.GameContext.QuestCriterionMessage[] criteria = obj.criteria;
            if (criteria != null)
            {
                for (int i = 0; i < criteria.Length; i++)
                {
                    Belsavel.Core.GameContext.QuestCriterionMessage questCriterionMessage = criteria[i];
                    // Null elements are left out instead of being encoded, so the written sequence
                    // can be shorter than the array. For example, [a, null, b] produces two field
                    // 7 entries.
                    if (questCriterionMessage != null)
                    {
                        // Each element gets its own header for field 7, giving the unpacked
                        // repeated form, and is nested as a sub-item because it is a message
                        // rather than a scalar.
                        ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(questCriterionMessage, writer);
                        Write(questCriterionMessage, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Bools are written as Variant 0 or 1 and are always emitted, even when false.
            bool consumed = obj.consumed;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(consumed, writer);
            bool canAskFriends = obj.canAskFriends;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(canAskFriends, writer);
            // Fields 10 to 12 and 15 to 16 are int32 varints written unconditionally, so a value
            // of 0 still costs a header and one byte.
            int delta = obj.delta;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(delta, writer);
            int value = obj.value;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(value, writer);
            int skipCost = obj.skipCost;
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skipCost, writer);
            // Fields 13, 14 and 17 to 19 are optional strings and are emitted only when they are
            // non-null.
            string action = obj.action;
            if (action != null)
            {
                ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
                ProtoWriter.WriteString(action, writer);
            }
            string actionButtonText = obj.actionButtonText;
            if (actionButtonText != null)
            {
                ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
                ProtoWriter.WriteString(actionButtonText, writer);
            }
            int skipRewardItemId = obj.skipRewardItemId;
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skipRewardItemId, writer);
            int skipRewardItemQuantity = obj.skipRewardItemQuantity;
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteInt32(skipRewardItemQuantity, writer);
            string appHandler = obj.appHandler;
            if (appHandler != null)
            {
                ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
                ProtoWriter.WriteString(appHandler, writer);
            }
            string engagementUrl = obj.engagementUrl;
            if (engagementUrl != null)
            {
                ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
                ProtoWriter.WriteString(engagementUrl, writer);
            }
            string prefabName = obj.prefabName;
            if (prefabName != null)
            {
                ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
                ProtoWriter.WriteString(prefabName, writer);
            }
        }
    }
}
