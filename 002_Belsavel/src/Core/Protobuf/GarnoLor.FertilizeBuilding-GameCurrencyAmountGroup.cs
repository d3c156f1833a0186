/*
 * Converts several game message types to and from the protobuf wire format using protobuf-net's
 * ProtoWriter and ProtoReader, with one Write and one Read overload per message type. Each Write
 * checks the exact runtime type, then emits field headers and values in ascending field-number
 * order, wrapping nested messages in length-delimited sub-items and handing them to the matching
 * Write overload. Each Read loops over field headers until ReadFieldHeader returns zero and
 * dispatches on the field number, skipping numbers it does not know. A Read takes an optional
 * existing instance and merges incoming fields into it; if none is given, it creates one and
 * registers it with NoteObject when the first field arrives or at the end, so it never returns
 * null. Every StartSubItem must be closed by EndSubItem with the same token, in nested order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Writes a building-fertilize event. The exact-type check throws for subclasses because
        /// this writer knows only this type's fields. Field 1, the nested cell change event, is
        /// omitted when null. Field 2 is always written, so a prorated cost of zero still appears
        /// on the wire as a field-2 varint.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage), message.GetType());
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEvent = message.cellChangeEventMessage;
            if (cellChangeEvent != null) {
                // A nested message goes out as a length-delimited field (WireType.String). Its
                // length is recorded when EndSubItem closes the token.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem((object) cellChangeEvent, writer);
                // Delegates to the CellChangeEventMessage overload of Write. That call must sit
                // between StartSubItem and EndSubItem so its bytes fall inside the sub-item's
                // length.
                Write(cellChangeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int proratedFertilizedCost = message.proratedFertilizedCost;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(proratedFertilizedCost, writer);
        }
        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0, the end of this message or sub-item. Field
        /// 1 merges into the nested event, field 2 overwrites the cost, and any other number is
        /// skipped. Wire order does not matter. If field 2 appears twice, the last value wins.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage Read(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage message, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                if (num != 1) {
                    if (num != 2) {
                        // The instance is created only when a field first needs a target. It is
                        // registered with NoteObject immediately, before any field is filled, so
                        // the reader can track it.
                        if (message == null) {
                            Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            message = created;
                        }
                        // Unknown field numbers are consumed and discarded rather than rejected,
                        // so data carrying extra fields can still be read.
                        reader.SkipField();
                    } else {
                        if (message == null) {
                            Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            message = created;
                        }
                        int proratedFertilizedCost = reader.ReadInt32();
                        message.proratedFertilizedCost = proratedFertilizedCost;
                    }
                } else {
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    // Passing the current nested event to its Read lets that Read merge into the
                    // object instead of replacing it. If field 1 arrives twice, the second
                    // occurrence updates the object built from the first.
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage existing = message.cellChangeEventMessage;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage readEvent = Read(existing, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    // The stored reference is replaced only by a non-null result; otherwise the
                    // previous nested event stays in place.
                    if (readEvent != null) message.cellChangeEventMessage = readEvent;
                }
            // A message with no fields at all still yields a freshly created, registered instance,
            // so callers never receive null.
            if (message == null) {
                Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage();
                ProtoReader.NoteObject((object) created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// The craft-fertilize event carries only the nested cell change event. When that event is
        /// null, the message body is empty.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage), message.GetType());
            Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEvent = message.cellChangeEventMessage;
            if (cellChangeEvent != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem((object) cellChangeEvent, writer);
                Write(cellChangeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Same lazy-create and merge pattern as the building reader, but with a single known
        /// field. Every field number other than 1 is skipped.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage message, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                if (num != 1) {
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    reader.SkipField();
                } else {
                    if (message == null) {
                        Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    // Merges into the existing nested event. A second field-1 entry updates that
                    // object rather than starting over.
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage existing = message.cellChangeEventMessage;
                    SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                    Belsavel.Core.ChangeEvents.CellChangeEventMessage readEvent = Read(existing, reader);
                    ProtoReader.EndSubItem(subItemToken, reader);
                    if (readEvent != null) message.cellChangeEventMessage = readEvent;
                }
            if (message == null) {
                Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage created = new Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage();
                ProtoReader.NoteObject((object) created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// The expansion event nests a ChangeEventMessage rather than a CellChangeEventMessage in
        /// field 1. It always writes expansionId (field 2) and proratedFertilizeCost (field 3) as
        /// varints, even when they are zero.
        /// </summary>
        private static void Write(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage), message.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem((object) changeEvent, writer);
                Write(changeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int expansionId = message.expansionId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(expansionId, writer);
            int proratedFertilizeCost = message.proratedFertilizeCost;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(proratedFertilizeCost, writer);
        }
        /// <summary>
        /// Dispatches with continue after each handled field instead of else branches. The
        /// innermost branch, which skips the field, is reached only when the number is not 1, 2 or
        /// 3.
        /// </summary>
        private static Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage Read(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage message, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                if (num != 1) {
                    if (num != 2) {
                        if (num != 3) {
                            if (message == null) {
                                Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
                                ProtoReader.NoteObject((object) created, reader);
                                message = created;
                            }
                            // Skips the unknown field and continues with the next header. Without
                            // the continue, control would fall through into the field-3 handling.
                            reader.SkipField();
                            continue;
                        }
                        if (message == null) {
                            Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            message = created;
                        }
                        int proratedFertilizeCost = reader.ReadInt32();
                        message.proratedFertilizeCost = proratedFertilizeCost;
                        continue;
                    }
                    if (message == null) {
                        Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    int expansionId = reader.ReadInt32();
                    message.expansionId = expansionId;
                    continue;
                }
                if (message == null) {
                    Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
                    ProtoReader.NoteObject((object) created, reader);
                    message = created;
                }
                // Field 1 is merged into the existing ChangeEventMessage through its own Read
                // overload, inside a sub-item whose token must be ended before the next header is
                // read.
                Belsavel.Core.ChangeEvents.ChangeEventMessage existing = message.ChangeEventMessage;
                SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                Belsavel.Core.ChangeEvents.ChangeEventMessage readEvent = Read(existing, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                if (readEvent != null) message.ChangeEventMessage = readEvent;
            }
            if (message == null) {
                Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage created = new Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage();
                ProtoReader.NoteObject((object) created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// The global craft event writes the nested ChangeEventMessage in field 1 when present,
        /// then four Int32 values in fields 2 to 5, all written unconditionally. A negative value,
        /// for example a slotIndex of -1, takes ten bytes, because protobuf sign-extends Int32
        /// varints.
        /// </summary>
        private static void Write(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage), message.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem((object) changeEvent, writer);
                Write(changeEvent, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int craftQueueId = message.craftQueueId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(craftQueueId, writer);
            int craftId = message.craftId;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(craftId, writer);
            int slotIndex = message.slotIndex;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(slotIndex, writer);
            int favorCost = message.favorCost;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(favorCost, writer);
        }
        /// <summary>
        /// Reads fields 1 to 5 in any order, overwriting each scalar with the last value seen.
        /// Fields 2 to 5 each map to one int member, and any other number is skipped.
        /// </summary>
        private static Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage message, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                if (num != 1) {
                    if (num != 2) {
                        if (num != 3) {
                            if (num != 4) {
                                if (num != 5) {
                                    if (message == null) {
                                        Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                                        ProtoReader.NoteObject((object) created, reader);
                                        message = created;
                                    }
                                    reader.SkipField();
                                    continue;
                                }
                                if (message == null) {
                                    Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                                    ProtoReader.NoteObject((object) created, reader);
                                    message = created;
                                }
                                int favorCost = reader.ReadInt32();
                                message.favorCost = favorCost;
                                continue;
                            }
                            if (message == null) {
                                Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                                ProtoReader.NoteObject((object) created, reader);
                                message = created;
                            }
                            int slotIndex = reader.ReadInt32();
                            message.slotIndex = slotIndex;
                            continue;
                        }
                        if (message == null) {
                            Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            message = created;
                        }
                        int craftId = reader.ReadInt32();
                        message.craftId = craftId;
                        continue;
                    }
                    if (message == null) {
                        Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    // If a field is absent from the data, its member keeps whatever value the
                    // target already held. A passed-in instance therefore retains its old value
                    // for that field.
                    int craftQueueId = reader.ReadInt32();
                    message.craftQueueId = craftQueueId;
                    continue;
                }
                if (message == null) {
                    Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                    ProtoReader.NoteObject((object) created, reader);
                    message = created;
                }
                // The nested ChangeEventMessage is merged the same way as in the expansion reader:
                // the existing object is handed to its Read inside a sub-item.
                Belsavel.Core.ChangeEvents.ChangeEventMessage existing = message.ChangeEventMessage;
                SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
                Belsavel.Core.ChangeEvents.ChangeEventMessage readEvent = Read(existing, reader);
                ProtoReader.EndSubItem(subItemToken, reader);
                if (readEvent != null) message.ChangeEventMessage = readEvent;
            }
            if (message == null) {
                Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage created = new Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage();
                ProtoReader.NoteObject((object) created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes an FPS sample. The three floats are written as Fixed32, four bytes each, and
        /// always included. The three arrays are written unpacked, each element with its own
        /// header: buckets [10, 20, 30] emit three field-4 entries. A null or empty array writes
        /// nothing.
        /// </summary>
        private static void Write(Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage), message.GetType());
            float fpsAvg = message.fpsAvg;
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fpsAvg, writer);
            float fpsStdDeviation = message.fpsStdDeviation;
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fpsStdDeviation, writer);
            float fpsMin = message.fpsMin;
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(fpsMin, writer);
            // Field 4 repeats once per element. The values are varints, so small bucket values
            // stay short on the wire.
            int[] buckets = message.fpsBuckets;
            if (buckets != null)
                foreach (int bucket in buckets) {
                    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(bucket, writer);
                }
            int[] bucketCounts = message.fpsBucketCounts;
            if (bucketCounts != null)
                foreach (int bucketCount in bucketCounts) {
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(bucketCount, writer);
                }
            float[] bucketTimes = message.fpsBucketTimes;
            // The early return ends the method because field 6 is the last one written. Any field
            // added after this point would be silently skipped whenever fpsBucketTimes is null.
            if (bucketTimes == null) return;
            foreach (float bucketTime in bucketTimes) {
                ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
                ProtoWriter.WriteSingle(bucketTime, writer);
            }
        }
        /// <summary>
        /// Reads an FPS sample. The scalar floats overwrite their members. Each repeated field
        /// accepts both packed and unpacked encodings and appends to the array already held by the
        /// target.
        /// </summary>
        private static Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage Read(Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage message, ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
                if (num != 1) {
                    if (num != 2) {
                        if (num != 3) {
                            if (num != 4) {
                                if (num != 5) {
                                    if (num != 6) {
                                        if (message == null) {
                                            Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                                            ProtoReader.NoteObject((object) created, reader);
                                            message = created;
                                        }
                                        reader.SkipField();
                                        continue;
                                    }
                                    if (message == null) {
                                        Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                                        ProtoReader.NoteObject((object) created, reader);
                                        message = created;
                                    }
                                    // Field 6 can arrive as a packed, length-delimited block
                                    // (WireType.String) holding back-to-back Fixed32 floats, or as
                                    // separate entries each with its own header. Both forms fill
                                    // the same list.
                                    float[] existingTimes = message.fpsBucketTimes;
                                    List<Single> timeList = new List<Single>();
                                    if (reader.WireType != WireType.String) {
                                        int timeField = reader.FieldNumber;
                                        // In the unpacked form, TryReadFieldHeader consumes the
                                        // next header only when it has the same field number. A
                                        // run of consecutive field-6 entries is collected here,
                                        // and a different field is left for the outer loop.
                                        do
                                            timeList.Add(reader.ReadSingle());
                                        while (reader.TryReadFieldHeader(timeField));
                                    } else {
                                        SubItemToken timeToken = ProtoReader.StartSubItem(reader);
                                        // HasSubValue reports whether the packed block still holds
                                        // another value of the given wire type. The loop ends at
                                        // the block's length boundary.
                                        while (ProtoReader.HasSubValue(WireType.Fixed32, reader))
                                            timeList.Add(reader.ReadSingle());
                                        ProtoReader.EndSubItem(timeToken, reader);
                                    }
                                    // Appends rather than replaces. With existing times [1.5, 2.0]
                                    // and three newly read values, the result is a new
                                    // five-element array with the old values first. A null
                                    // existing array counts as length 0, so its copy is skipped.
                                    int timeLength = (existingTimes == null ? 0 : existingTimes.Length);
                                    float[] allTimes = new Single[timeLength + timeList.Count];
                                    if (timeLength != 0) existingTimes.CopyTo(allTimes, 0);
                                    timeList.CopyTo(allTimes, timeLength);
                                    if (allTimes != null) message.fpsBucketTimes = allTimes;
                                    continue;
                                }
                                if (message == null) {
                                    Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                                    ProtoReader.NoteObject((object) created, reader);
                                    message = created;
                                }
                                // Field 5 is decoded the same two ways, but with varint Int32
                                // values.
                                int[] existingCounts = message.fpsBucketCounts;
                                List<Int32> countList = new List<Int32>();
                                if (reader.WireType != WireType.String) {
                                    int countField = reader.FieldNumber;
                                    do
                                        countList.Add(reader.ReadInt32());
                                    while (reader.TryReadFieldHeader(countField));
                                } else {
                                    SubItemToken countToken = ProtoReader.StartSubItem(reader);
                                    while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                        countList.Add(reader.ReadInt32());
                                    ProtoReader.EndSubItem(countToken, reader);
                                }
                                // Each run of field 5 grows the array. If the data holds two runs
                                // split by another field, for example 2 values then 3, the outer
                                // loop handles them separately and the array ends with 5 entries.
                                int countLength = (existingCounts == null ? 0 : existingCounts.Length);
                                int[] allCounts = new Int32[countLength + countList.Count];
                                if (countLength != 0) existingCounts.CopyTo(allCounts, 0);
                                countList.CopyTo(allCounts, countLength);
                                if (allCounts != null) message.fpsBucketCounts = allCounts;
                                continue;
                            }
                            if (message == null) {
                                Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                                ProtoReader.NoteObject((object) created, reader);
                                message = created;
                            }
                            // Field 4, the buckets, follows the same dual decoding and append
                            // logic as fields 5 and 6.
                            int[] existingBuckets = message.fpsBuckets;
                            List<Int32> bucketList = new List<Int32>();
                            if (reader.WireType != WireType.String) {
                                int bucketField = reader.FieldNumber;
                                do
                                    bucketList.Add(reader.ReadInt32());
                                while (reader.TryReadFieldHeader(bucketField));
                            } else {
                                SubItemToken bucketToken = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                    bucketList.Add(reader.ReadInt32());
                                ProtoReader.EndSubItem(bucketToken, reader);
                            }
                            // The merged length is the old length plus the newly read count: an
                            // existing 4 buckets plus 2 read gives 6. The old entries stay at the
                            // front.
                            int bucketLength = (existingBuckets == null ? 0 : existingBuckets.Length);
                            int[] allBuckets = new Int32[bucketLength + bucketList.Count];
                            if (bucketLength != 0) existingBuckets.CopyTo(allBuckets, 0);
                            bucketList.CopyTo(allBuckets, bucketLength);
                            if (allBuckets != null) message.fpsBuckets = allBuckets;
                            continue;
                        }
                        if (message == null) {
                            Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            message = created;
                        }
                        // Scalar floats are read as Fixed32 and simply overwrite the member. If a
                        // field repeats, the last occurrence wins.
                        float fpsMin = reader.ReadSingle();
                        message.fpsMin = fpsMin;
                        continue;
                    }
                    if (message == null) {
                        Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        message = created;
                    }
                    float fpsStdDeviation = reader.ReadSingle();
                    message.fpsStdDeviation = fpsStdDeviation;
                    continue;
                }
                if (message == null) {
                    Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                    ProtoReader.NoteObject((object) created, reader);
                    message = created;
                }
                float fpsAvg = reader.ReadSingle();
                message.fpsAvg = fpsAvg;
            }
            if (message == null) {
                Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage created = new Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage();
                ProtoReader.NoteObject((object) created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes the game context. String fields 1, 2, 3 and 13 are written only when non-null.
        /// ChangeEventVersion in field 4 is written only when nonzero. Field numbers 5 to 12 are
        /// not used by this writer.
        /// </summary>
        private static void Write(Belsavel.Core.GameContext.GameContextMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.Core.GameContext.GameContextMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Core.GameContext.GameContextMessage), message.GetType());
            string systemDataVersion = message.SystemDataVersion;
            if (systemDataVersion != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(systemDataVersion, writer);
            }
            string contentCdnVersion = message.contentCdnVersion;
            if (contentCdnVersion != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(contentCdnVersion, writer);
            }
            string cdnVersion = message.cdnVersion;
            if (cdnVersion != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(cdnVersion, writer);
            }
            // Unlike the int fields in the other writers, this unsigned value is omitted when
            // zero. On reading, the field is then absent and the target keeps its prior value.
            uint changeEventVersion = message.ChangeEventVersion;
            if (changeEventVersion != 0U) {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(changeEventVersion, writer);
            }
            string systemDataPatchId = message.SystemDataPatchId;
            // Returning here is valid only because field 13 is the last one written. Any field
            // added below would be skipped whenever SystemDataPatchId is null.
            if (systemDataPatchId == null) return;
            ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
            ProtoWriter.WriteString(systemDataPatchId, writer);
        }
        /// <summary>
        /// Reads the game context between two hooks. BeforeDeserialization runs exactly once,
        /// either on the passed-in instance here or on a newly created one right after NoteObject.
        /// AfterDeserialization runs once after the loop, even for an empty message.
        /// </summary>
        private static Belsavel.Core.GameContext.GameContextMessage Read(Belsavel.Core.GameContext.GameContextMessage message, ProtoReader reader) {
            if (message != null)
                message.BeforeDeserialization();
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
                if (num != 1) {
                    if (num != 2) {
                        if (num != 3) {
                            if (num != 4) {
                                if (num != 13) {
                                    if (message == null) {
                                        Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                                        ProtoReader.NoteObject((object) created, reader);
                                        // A created instance gets BeforeDeserialization before any
                                        // field is assigned, matching the call made on a passed-in
                                        // instance before the loop.
                                        created.BeforeDeserialization();
                                        message = created;
                                    }
                                    reader.SkipField();
                                } else {
                                    if (message == null) {
                                        Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                                        ProtoReader.NoteObject((object) created, reader);
                                        created.BeforeDeserialization();
                                        message = created;
                                    }
                                    string patchId = reader.ReadString();
                                    // A null string from the reader leaves the current value
                                    // untouched instead of clearing it. The same guard is used for
                                    // the other string fields.
                                    if (patchId != null) message.SystemDataPatchId = patchId;
                                }
                            } else {
                                if (message == null) {
                                    Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                                    ProtoReader.NoteObject((object) created, reader);
                                    created.BeforeDeserialization();
                                    message = created;
                                }
                                // ChangeEventVersion is read as an unsigned varint and overwrites
                                // the current value. Because the writer omits zero, this branch
                                // runs only when a nonzero value was sent, or when the data came
                                // from another writer.
                                uint changeEventVersion = reader.ReadUInt32();
                                message.ChangeEventVersion = changeEventVersion;
                            }
                        } else {
                            if (message == null) {
                                Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                                ProtoReader.NoteObject((object) created, reader);
                                created.BeforeDeserialization();
                                message = created;
                            }
                            string text = reader.ReadString();
                            if (text != null) message.cdnVersion = text;
                        }
                    } else {
                        if (message == null) {
                            Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                            ProtoReader.NoteObject((object) created, reader);
                            created.BeforeDeserialization();
                            message = created;
                        }
                        string text = reader.ReadString();
                        if (text != null) message.contentCdnVersion = text;
                    }
                } else {
                    if (message == null) {
                        Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                        ProtoReader.NoteObject((object) created, reader);
                        created.BeforeDeserialization();
                        message = created;
                    }
                    string text = reader.ReadString();
                    if (text != null) message.SystemDataVersion = text;
                }
            if (message == null) {
                Belsavel.Core.GameContext.GameContextMessage created = new Belsavel.Core.GameContext.GameContextMessage();
                ProtoReader.NoteObject((object) created, reader);
                created.BeforeDeserialization();
                message = created;
            }
            // AfterDeserialization runs only after every field has been applied, so it sees the
            // fully merged state.
            message.AfterDeserialization();
            return message;
        }
        /// <summary>
        /// Writes a currency amount group. Each non-null element of currencyAmounts becomes its own
        /// field-1 sub-item, written by the GameCurrencyAmountMessage overload of Write. Null
        /// elements are dropped, so [a, null, b] produces two field-1 entries.
        /// </summary>
        private static void Write(Belsavel.Currency.GameCurrencyAmountGroupMessage message, ProtoWriter writer) {
            if ((object) message.GetType() != (object) typeof (Belsavel.Currency.GameCurrencyAmountGroupMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Belsavel.Currency.GameCurrencyAmountGroupMessage), message.GetType());
            Belsavel.Currency.GameCurrencyAmountMessage[] currencyAmounts = message.currencyAmounts;
            if (currencyAmounts != null)
                foreach (Belsavel.Currency.GameCurrencyAmountMessage currencyAmount in currencyAmounts) {
                    // Skipping null elements avoids calling the element writer on null. It also
                    // means element positions on the wire do not match array indices once a null
                    // is present.
                    if (currencyAmount == null) continue;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem((object) currencyAmount, writer);
                    Write(currencyAmount, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            // requireAll is always written, as a varint 0 or 1, so a false value is still sent
            // explicitly as field 2.
            bool requireAll = message.requireAll;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(requireAll, writer);
        }
    }
}
