/*
 * Static protobuf-net Read and Write overloads on the partial TypeModel GarnoLor convert
 * performance-test results, object-logger counters, performance change events and ground and wall
 * tile placement events to and from the protobuf wire format. Each Read loops over field headers
 * until the reader reports the end of the current message. It creates the target object on the
 * first field, dispatches on the field number and skips unknown fields. Each Write checks the
 * exact runtime type and then emits fields in ascending field-number order. Nested messages are
 * framed with StartSubItem and EndSubItem on both sides and passed to the Read or Write overload
 * for their type, so these methods call one another and sibling overloads in the class. Read never
 * returns null, repeated message fields are appended to existing arrays, and the wall orientation
 * enum is mapped member by member.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Decodes a test-results message, merging into message when one is passed in and creating
        /// one when it is null. There is no per-field presence tracking, so a field absent from the
        /// input keeps whatever value the passed-in instance already had.
        /// </summary>
        private static global::Belsavel.Test.PerformanceTestResultsMessage Read(global::Belsavel.Test.PerformanceTestResultsMessage message, ProtoReader reader){
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop
            // only consumes this message's own fields. Fields may arrive in any order and may
            // repeat.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0){
                if (fieldNumber == 1){
                    // The instance is created on the first field seen. NoteObject registers it
                    // with the reader right after construction, before any nested reads run.
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        // Assigning here, before the field is decoded, lets every later branch
                        // rely on message being non-null.
                        message = created;
                    }
                    // ReadString consumes the whole length-delimited payload of field 1.
                    string testCaseId = reader.ReadString();
                    // Only a non-null string replaces the current value, so a null result leaves
                    // an earlier testCaseId in place.
                    if (testCaseId != null){
                        message.testCaseId = testCaseId;
                    }
                }
                else if (fieldNumber == 2){
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The current value is passed into the nested Read, so a second occurrence of
                    // field 2 merges into the same object instead of replacing it. This matches
                    // protobuf's rule that a repeated singular message field is merged.
                    global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage loadTimeMessage = message.loadTimeMessage;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes. The token must go to EndSubItem after the nested Read so that the
                    // outer loop resumes exactly after the sub-message.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    loadTimeMessage = Read(loadTimeMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves the existing field untouched rather than clearing it.
                    if ((object) loadTimeMessage != null){
                        message.loadTimeMessage = loadTimeMessage;
                    }
                }
                else if (fieldNumber == 3){
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 3 uses the same merge-and-frame pattern as field 2, here for the
                    // object-logger results decoded further down in this class.
                    global::Belsavel.Test.ObjectLoggerResultsMessage objectLoggerResultsMessage = message.objectLoggerResultsMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    objectLoggerResultsMessage = Read(objectLoggerResultsMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) objectLoggerResultsMessage != null){
                        message.objectLoggerResultsMessage = objectLoggerResultsMessage;
                    }
                }
                else if (fieldNumber == 4){
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 4 follows the same merge, frame and null-guard steps for the FPS
                    // sample.
                    global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage fpsMessage = message.fpsMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    fpsMessage = Read(fpsMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) fpsMessage != null){
                        message.fpsMessage = fpsMessage;
                    }
                }
                else if (fieldNumber == 5){
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 5 follows the same steps for the stall sample.
                    global::Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallsMessage = message.stallsMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    stallsMessage = Read(stallsMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) stallsMessage != null){
                        message.stallsMessage = stallsMessage;
                    }
                }
                else if (fieldNumber == 6){
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 6 follows the same steps for the dialog show time.
                    global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage dialogShowTimeMessage = message.dialogShowTimeMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    dialogShowTimeMessage = Read(dialogShowTimeMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) dialogShowTimeMessage != null){
                        message.dialogShowTimeMessage = dialogShowTimeMessage;
                    }
                }
                else {
                    // An unknown field number still creates the instance. SkipField then consumes
                    // the value according to its wire type, so input carrying extra fields decodes
                    // without error.
                    if ((object) message == null){
                        global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    reader.SkipField();
                }
            }
            // This is reached when the input has no fields and no instance was passed in. Callers
            // therefore always get a non-null message.
            if ((object) message == null){
                global::Belsavel.Test.PerformanceTestResultsMessage created = new global::Belsavel.Test.PerformanceTestResultsMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Encodes the six object-logger counters as varint fields 1 through 6.
        /// </summary>
        private static void Write(global::Belsavel.Test.ObjectLoggerResultsMessage instance, ProtoWriter writer){
            // The check requires an exact type match. A subclass instance is rejected by
            // ThrowUnexpectedSubtype instead of being written as its base type.
            if (instance.GetType() != typeof(global::Belsavel.Test.ObjectLoggerResultsMessage)){
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Test.ObjectLoggerResultsMessage), instance.GetType());
            }
            // Every counter is written, zero included, because there is no default-value check.
            // Under the protobuf encoding a negative int written as a varint takes ten bytes.
            int numGameObjects = instance.numGameObjects;
            // The Variant wire type written here is the varint that ReadInt32 consumes on the
            // reading side.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numGameObjects, writer);
            int numRunningAnimations = instance.numRunningAnimations;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numRunningAnimations, writer);
            int numMeshRenderers = instance.numMeshRenderers;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numMeshRenderers, writer);
            int numSpriteRenderers = instance.numSpriteRenderers;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numSpriteRenderers, writer);
            int numUpdates = instance.numUpdates;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numUpdates, writer);
            int numFixedUpdates = instance.numFixedUpdates;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(numFixedUpdates, writer);
        }

        /// <summary>
        /// Decodes the counters field by field. A counter missing from the input keeps the current
        /// value of the instance being filled.
        /// </summary>
        private static global::Belsavel.Test.ObjectLoggerResultsMessage Read(global::Belsavel.Test.ObjectLoggerResultsMessage message, ProtoReader reader){
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0){
                // value is shared scratch for whichever int field the current header names.
                int value;
                if (fieldNumber == 1){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unlike the string and sub-message fields, int fields are overwritten
                    // unconditionally, so if field 1 appears twice the last value wins.
                    value = reader.ReadInt32();
                    message.numGameObjects = value;
                }
                else if (fieldNumber == 2){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.numRunningAnimations = value;
                }
                else if (fieldNumber == 3){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.numMeshRenderers = value;
                }
                else if (fieldNumber == 4){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.numSpriteRenderers = value;
                }
                else if (fieldNumber == 5){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.numUpdates = value;
                }
                else if (fieldNumber == 6){
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.numFixedUpdates = value;
                }
                else {
                    // Unrecognized fields are skipped as in the other Read methods, after the
                    // instance is created.
                    if ((object) message == null){
                        global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    reader.SkipField();
                }
            }
            // Empty input yields a fresh instance rather than null.
            if ((object) message == null){
                global::Belsavel.Test.ObjectLoggerResultsMessage created = new global::Belsavel.Test.ObjectLoggerResultsMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes the change event in two parts. The base ChangeEventMessage and the FPS sample go
        /// out as single sub-messages, then every element of the load-time and dialog-time arrays
        /// goes out as a repeated field.
        /// </summary>
        private static void Write(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage instance, ProtoWriter writer){
            if (instance.GetType() != typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage)){
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage), instance.GetType());
            }
            // One token variable is reused because each StartSubItem is closed by its EndSubItem
            // before the next one opens.
            SubItemToken token;
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            // A null sub-message is omitted entirely. The reader then sees no field 1 and keeps
            // its own value for it.
            if ((object) changeEventMessage != null){
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem takes the instance and returns a token. EndSubItem with that token
                // closes the length-prefixed frame, so the pair must stay balanced around the
                // nested Write.
                token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // The FPS sample goes out as field 2 with the same null check and framing as field 1.
            global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage fpsSample = instance.fpsSample;
            if ((object) fpsSample != null){
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                token = ProtoWriter.StartSubItem(fpsSample, writer);
                Write(fpsSample, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Each element becomes its own field-3 entry, and a null array writes nothing.
            global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] loadTimes = instance.loadTimes;
            if (loadTimes != null){
                foreach (global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage loadTime in loadTimes){
                    // Null elements are skipped, so the array read back can be shorter. For
                    // example, [a, null, b] is written as two entries and reads back with length
                    // 2.
                    if ((object) loadTime != null){
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(loadTime, writer);
                        Write(loadTime, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            // Dialog times follow the same rules under field 4, including dropping null elements.
            global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[] dialogTimes = instance.dialogTimes;
            if (dialogTimes != null){
                foreach (global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage dialogTime in dialogTimes){
                    if ((object) dialogTime != null){
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                        token = ProtoWriter.StartSubItem(dialogTime, writer);
                        Write(dialogTime, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the change event. Fields 1 and 2 merge into existing sub-messages, while repeated
        /// fields 3 and 4 are appended to any arrays already on the instance.
        /// </summary>
        private static global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage Read(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage message, ProtoReader reader){
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0){
                SubItemToken token;
                if (fieldNumber == 1){
                    if ((object) message == null){
                        global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Field 1 merges into the existing base ChangeEventMessage, as the other
                    // sub-messages in this file do.
                    global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    token = ProtoReader.StartSubItem(reader);
                    changeEventMessage = Read(changeEventMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) changeEventMessage != null){
                        message.ChangeEventMessage = changeEventMessage;
                    }
                }
                else if (fieldNumber == 2){
                    if ((object) message == null){
                        global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The FPS sample is merged the same way. A null result from the nested Read
                    // keeps the current sample.
                    global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage fpsSample = message.fpsSample;
                    token = ProtoReader.StartSubItem(reader);
                    fpsSample = Read(fpsSample, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) fpsSample != null){
                        message.fpsSample = fpsSample;
                    }
                }
                else if (fieldNumber == 3){
                    if ((object) message == null){
                        global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] existing = message.loadTimes;
                    // Consecutive field-3 entries are first gathered into a list so that the array
                    // is rebuilt only once per run.
                    List<global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage> items = new List<global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage>();
                    // reader.FieldNumber is the number of the header just read. The do/while uses
                    // it to keep consuming entries only while the next header carries the same
                    // number.
                    int itemField = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        // Each element starts from null, so the nested Read builds a fresh object
                        // instead of merging into the previous element.
                        global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage item = Read((global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage) null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(itemField));
                    // The merged length is the existing count plus the new run. With 2 existing
                    // entries and a run of 3, merged has 5 slots, with the old items at 0 and 1
                    // and the new ones at 2 through 4.
                    int existingCount = existing == null ? 0 : existing.Length;
                    global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[] merged = new global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage[existingCount + items.Count];
                    // The copy is skipped when existing is null or empty, because CopyTo cannot be
                    // called on a null array.
                    if (existingCount != 0){
                        existing.CopyTo(merged, 0);
                    }
                    items.CopyTo(merged, existingCount);
                    // If field 3 appears again later, for example after a field-4 run, the second
                    // run is appended the same way. Entries keep their arrival order across
                    // interleaved runs.
                    message.loadTimes = merged;
                }
                else if (fieldNumber == 4){
                    if ((object) message == null){
                        global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Dialog times use the same collect-then-append steps as load times, under
                    // field 4.
                    global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[] existing = message.dialogTimes;
                    List<global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage> items = new List<global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage>();
                    // The run-continuation number is taken from the reader, as in the field-3
                    // branch.
                    int itemField = reader.FieldNumber;
                    do {
                        token = ProtoReader.StartSubItem(reader);
                        global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage item = Read((global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage) null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(itemField));
                    // With 1 existing dialog time and a run of 2, the new array has 3 slots, with
                    // the new entries at 1 and 2.
                    int existingCount = existing == null ? 0 : existing.Length;
                    global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[] merged = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage[existingCount + items.Count];
                    if (existingCount != 0){
                        existing.CopyTo(merged, 0);
                    }
                    items.CopyTo(merged, existingCount);
                    message.dialogTimes = merged;
                }
                else {
                    if ((object) message == null){
                        global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unknown fields are consumed so that the loop stays aligned on the next
                    // header.
                    reader.SkipField();
                }
            }
            // Empty input still yields an instance, with its array fields left as construction set
            // them.
            if ((object) message == null){
                global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage created = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes the ground-tile event: the base message as sub-message field 1, then tileId, x
        /// and z as varint fields 2 to 4.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage instance, ProtoWriter writer){
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage)){
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            // The base message is omitted when null, so a reader keeps any value it already holds.
            if ((object) changeEventMessage != null){
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // tileId, x and z are always written, even when 0, so the reader receives an explicit
            // value for each.
            int tileId = instance.tileId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tileId, writer);
            int x = instance.x;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(x, writer);
            int z = instance.z;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(z, writer);
        }

        /// <summary>
        /// Reads the ground-tile event. Field 1 merges into the existing base message, and the
        /// three int fields are overwritten on each occurrence.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage message, ProtoReader reader){
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0){
                int value;
                if (fieldNumber == 1){
                    if ((object) message == null){
                        global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Passing the current base message in lets repeated field-1 entries merge
                    // rather than replace.
                    global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    changeEventMessage = Read(changeEventMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) changeEventMessage != null){
                        message.ChangeEventMessage = changeEventMessage;
                    }
                }
                else if (fieldNumber == 2){
                    if ((object) message == null){
                        global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.tileId = value;
                }
                else if (fieldNumber == 3){
                    if ((object) message == null){
                        global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.x = value;
                }
                else if (fieldNumber == 4){
                    if ((object) message == null){
                        global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.z = value;
                }
                else {
                    if ((object) message == null){
                        global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Skipping keeps the reader aligned when the input carries fields this method
                    // does not know.
                    reader.SkipField();
                }
            }
            // Empty input gives a fresh instance, never null.
            if ((object) message == null){
                global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage created = new global::Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Uses the same layout as the ground-tile writer, plus field 5 for the wall orientation as
        /// a varint.
        /// </summary>
        private static void Write(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage instance, ProtoWriter writer){
            if (instance.GetType() != typeof(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage)){
                TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage), instance.GetType());
            }
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
            if ((object) changeEventMessage != null){
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, writer);
                Write(changeEventMessage, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // The three ints are written unconditionally, zero included.
            int tileId = instance.tileId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tileId, writer);
            int x = instance.x;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(x, writer);
            int z = instance.z;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(z, writer);
            // The header for field 5 is written before the switch, so the value that follows must
            // be one of the listed members.
            global::Belsavel.CellBoard.WallOrientation orientation = instance.orientation;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            // The switch lists the three accepted orientations and writes each one's underlying
            // int. Any other value, such as an arbitrary integer cast to the enum, goes to
            // ThrowEnumException, so an out-of-range orientation cannot be serialized.
            switch (orientation){
                case global::Belsavel.CellBoard.WallOrientation.UpRight:
                    ProtoWriter.WriteInt32((int) global::Belsavel.CellBoard.WallOrientation.UpRight, writer);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.UpLeft:
                    ProtoWriter.WriteInt32((int) global::Belsavel.CellBoard.WallOrientation.UpLeft, writer);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.Ground:
                    ProtoWriter.WriteInt32((int) global::Belsavel.CellBoard.WallOrientation.Ground, writer);
                    break;
                default:
                    ProtoWriter.ThrowEnumException(writer, orientation);
                    break;
            }
        }

        /// <summary>
        /// Reads the wall-tile event. Field 5 is converted back to WallOrientation by comparing the
        /// int against each member's value.
        /// </summary>
        private static global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage message, ProtoReader reader){
            // Holds the decoded orientation. It is assigned on each accepted field 5 before being
            // stored on the message.
            global::Belsavel.CellBoard.WallOrientation orientation = default(global::Belsavel.CellBoard.WallOrientation);
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0){
                int value;
                if (fieldNumber == 1){
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // The base ChangeEventMessage merges across repeated field-1 entries, as in
                    // the ground-tile reader.
                    global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    changeEventMessage = Read(changeEventMessage, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if ((object) changeEventMessage != null){
                        message.ChangeEventMessage = changeEventMessage;
                    }
                }
                else if (fieldNumber == 2){
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.tileId = value;
                }
                else if (fieldNumber == 3){
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.x = value;
                }
                else if (fieldNumber == 4){
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    value = reader.ReadInt32();
                    message.z = value;
                }
                else if (fieldNumber == 5){
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Values are matched member by member rather than cast, so only the three
                    // defined members are accepted.
                    value = reader.ReadInt32();
                    if (value == (int) global::Belsavel.CellBoard.WallOrientation.UpRight){
                        orientation = global::Belsavel.CellBoard.WallOrientation.UpRight;
                    }
                    else if (value == (int) global::Belsavel.CellBoard.WallOrientation.UpLeft){
                        orientation = global::Belsavel.CellBoard.WallOrientation.UpLeft;
                    }
                    else if (value == (int) global::Belsavel.CellBoard.WallOrientation.Ground){
                        orientation = global::Belsavel.CellBoard.WallOrientation.Ground;
                    }
                    else {
                        // Any other number throws through the reader. A wall message with an
                        // undefined orientation therefore fails the whole decode instead of being
                        // stored.
                        reader.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), value);
                    }
                    // When field 5 repeats, the last valid value is the one kept.
                    message.orientation = orientation;
                }
                else {
                    if ((object) message == null){
                        global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                        ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unknown fields are skipped after the instance is created, so the result is
                    // non-null even then.
                    reader.SkipField();
                }
            }
            // Empty input returns a new instance whose fields are at whatever values construction
            // gives them.
            if ((object) message == null){
                global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage created = new global::Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage();
                ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
    }
}
