/*
 * Converts several message types to and from the protobuf wire format by hand, as static Write and
 * Read overload pairs on the partial GarnoLor type model, using protobuf-net's ProtoWriter and
 * ProtoReader. Each Write rejects subclasses, then emits fields in ascending field-number order:
 * null strings, lists and sub-messages are left out, but integer fields are written even when
 * zero. Nested messages go through the matching Write or Read overload inside a length-prefixed
 * sub-item opened by StartSubItem and closed by EndSubItem. The Read methods loop over field
 * headers until the reader reports the end and dispatch on the field number, skipping unknown
 * numbers. Repeated fields append to an existing list and nested reads receive the current nested
 * value, so reading into a live object merges into it.
 */
namespace Belsavel.Core.Protobuf {
    using ProtoBuf;
    using System;
    using System.Collections.Generic;

    public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {

        /// <summary>
        /// Builds or fills an OutOfEnergyPromotionMessage from the reader's current message. Fields
        /// 1 and 7 are varint integers and fields 2 through 6 and 8 through 10 are strings. A field
        /// that is absent from the input keeps whatever value the passed-in instance already had.
        /// When the caller passes null, the result is a new object.
        /// </summary>
        private static global::Belsavel.Energy.OutOfEnergyPromotionMessage Read(global::Belsavel.Energy.OutOfEnergyPromotionMessage instance, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the current
            // sub-item, which ends the loop. Field numbers are always positive, so 0 can never be
            // mistaken for a real field.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        // The instance is created only when a field actually arrives. NoteObject
                        // registers it with the reader, so reference tracking can resolve the
                        // object while its fields are still being read.
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // For example, the bytes 0x08 0x05 are header (1<<3)|0 = 8, meaning field
                        // 1 as a varint, followed by the value 5, so priority becomes 5. A
                        // repeated field 1 later in the stream overwrites the earlier value.
                        global::System.Int32 newInt32_3 = source.ReadInt32();
                        instance.priority = newInt32_3;
                        continue;
                    case 2:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_4 = source.ReadString();
                        // The null check keeps any existing imagePath rather than clearing it. The
                        // same pattern is used for every string field below.
                        if ((newString_4 != null)) {
                            instance.imagePath = newString_4;
                        }
                        continue;
                    case 3:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_0 = source.ReadString();
                        if ((newString_0 != null)) {
                            instance.iconImage = newString_0;
                        }
                        continue;
                    case 4:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_1 = source.ReadString();
                        if ((newString_1 != null)) {
                            instance.titleImage = newString_1;
                        }
                        continue;
                    case 5:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_2 = source.ReadString();
                        if ((newString_2 != null)) {
                            instance.gameName = newString_2;
                        }
                        continue;
                    case 6:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_5 = source.ReadString();
                        if ((newString_5 != null)) {
                            instance.shortName = newString_5;
                        }
                        continue;
                    case 7:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.Int32 newInt32_4 = source.ReadInt32();
                        instance.points = newInt32_4;
                        continue;
                    case 8:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_3 = source.ReadString();
                        if ((newString_3 != null)) {
                            instance.installUrl = newString_3;
                        }
                        continue;
                    case 9:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_6 = source.ReadString();
                        if ((newString_6 != null)) {
                            instance.appId = newString_6;
                        }
                        continue;
                    case 10:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_7 = source.ReadString();
                        if ((newString_7 != null)) {
                            instance.appHandler = newString_7;
                        }
                        continue;
                    // Field numbers outside 1 to 10 are consumed by SkipField according to their
                    // wire type. Input that carries extra fields therefore still reads, and those
                    // values are discarded.
                    default:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // When the input has no fields at all and the caller passed null, a default instance
            // is returned. This method therefore does not return null.
            if ((instance == null)) {
                instance = new global::Belsavel.Energy.OutOfEnergyPromotionMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }

        /// <summary>
        /// Writes a PackageMessage in the order bundles (field 1, repeated), name (2), priority (3)
        /// and minLevel (4). Reading the result with the matching Read overload below restores the
        /// same values.
        /// </summary>
        private static void Write(global::Belsavel.Core.PackageMessage instance, global::ProtoBuf.ProtoWriter dest) {
            // Only the exact type is accepted. A subclass would be written with just these four
            // fields and would read back as the base type, so ThrowUnexpectedSubtype stops it here
            // instead.
            if ((instance.GetType() != typeof(global::Belsavel.Core.PackageMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.PackageMessage), instance.GetType());
            }
            // Each bundle string gets its own field-1 header, and the list is not packed. For
            // example, ["a","b"] becomes 0x0A 0x01 'a' 0x0A 0x01 'b', where 0x0A = (1<<3)|2. A
            // null or empty list writes nothing, so it reads back as whatever list the target
            // already holds.
            global::System.Collections.Generic.List<System.String> list_2 = instance.bundles;
            if ((list_2 != null)) {
                global::System.Collections.Generic.List<System.String>.Enumerator en = list_2.GetEnumerator();
                while (en.MoveNext()) {
                    System.String item = en.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
            System.String str_1 = instance.name;
            if ((str_1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(str_1, dest);
            }
            // The integers are written even when they are 0, so priority 0 still costs 2 bytes
            // (0x18 0x00). A negative value such as minLevel -1 is encoded as a 10-byte varint,
            // because Int32 is sign-extended to 64 bits on the wire.
            global::System.Int32 val_1 = instance.priority;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_1, dest);
            global::System.Int32 val_2 = instance.minLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_2, dest);
        }
        /// <summary>
        /// Reads a PackageMessage and merges it into the given instance when there is one. New
        /// bundles are appended, and name, priority and minLevel overwrite the existing values when
        /// present.
        /// </summary>
        private static global::Belsavel.Core.PackageMessage Read(global::Belsavel.Core.PackageMessage instance, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.PackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The existing bundles list is reused, so reading into an instance that
                        // already holds ["x"] and then reading ["a"] leaves ["x","a"]. A fresh
                        // list is made only when the field was null.
                        global::System.Collections.Generic.List<System.String> list_3 = instance.bundles;
                        global::System.Collections.Generic.List<System.String> oldList_4 = list_3;
                        if ((list_3 == null)) {
                            list_3 = new global::System.Collections.Generic.List<System.String>();
                        }
                        // The current field number is captured so that TryReadFieldHeader below
                        // only consumes further headers that belong to the same repeated field.
                        int num5 = source.FieldNumber;
                        // The first item is read unconditionally because its header has already
                        // been consumed. TryReadFieldHeader then advances only when the next
                        // header is also field 1. For 0x0A 0x01 'a' 0x0A 0x01 'b' 0x12, it reads
                        // "a" and "b" and stops at the field-2 header, leaving that header to the
                        // outer loop.
                        do {
                            System.String newString_3 = source.ReadString();
                            list_3.Add(newString_3);
                        }
                        while (source.TryReadFieldHeader(num5));
                        // The list is assigned back only when a new one was created. An existing
                        // list has already been updated in place.
                        if ((oldList_4 != (object)list_3)) {
                            instance.bundles = list_3;
                        }
                        continue;
                    case 2:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.PackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_2 = source.ReadString();
                        if ((newString_2 != null)) {
                            instance.name = newString_2;
                        }
                        continue;
                    case 3:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.PackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.Int32 newInt32_2 = source.ReadInt32();
                        instance.priority = newInt32_2;
                        continue;
                    case 4:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.PackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.Int32 newInt32_3 = source.ReadInt32();
                        instance.minLevel = newInt32_3;
                        continue;
                    default:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.PackageMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if ((instance == null)) {
                instance = new global::Belsavel.Core.PackageMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a PassGateChangeEventMessage as a nested ChangeEventMessage (field 1), sourceId
        /// (2), favorCost (3) and a nested GatePassOptionsMessage (4). The nested parts are
        /// delegated to their own Write overloads.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if ((instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage), instance.GetType());
            }
            // A sub-message uses wire type String, meaning length-delimited. StartSubItem reserves
            // the length, the nested Write fills in the body, and EndSubItem with the same token
            // writes the final length. The pairing must stay balanced, or the writer's length
            // bookkeeping breaks.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage val_1 = instance.ChangeEventMessage;
            if ((val_1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val_1, dest);
                Write(val_1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            // sourceId and favorCost are always written, even as 0. Because of this, a reader
            // always sees fields 2 and 3.
            global::System.Int32 val_0 = instance.sourceId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_0, dest);
            global::System.Int32 val_3 = instance.favorCost;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_3, dest);
            global::Belsavel.Gate.GatePassOptionsMessage val_2 = instance.optionsMessage;
            if ((val_2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_1 = global::ProtoBuf.ProtoWriter.StartSubItem(val_2, dest);
                Write(val_2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_1, dest);
            }
        }
        /// <summary>
        /// Reads a PassGateChangeEventMessage. The two nested messages are read through their own
        /// Read overloads, and the integer fields overwrite any values already present.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage instance, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The current nested ChangeEventMessage is passed in so that its Read can
                        // merge into it. StartSubItem limits the nested Read to the declared
                        // length, so that Read's loop stops at the sub-item boundary, and
                        // EndSubItem then restores the outer message's limit.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage z_Type_param_0_val = instance.ChangeEventMessage;
                        global::ProtoBuf.SubItemToken token_0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage z_out_param = Read(z_Type_param_0_val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage val_0 = z_out_param;
                        // The result is assigned only when it is non-null, so an existing nested
                        // value is not replaced with null.
                        if ((val_0 != null)) {
                            instance.ChangeEventMessage = val_0;
                        }
                        continue;
                    case 2:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.Int32 newInt32_2 = source.ReadInt32();
                        instance.sourceId = newInt32_2;
                        continue;
                    case 3:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.Int32 newInt32_3 = source.ReadInt32();
                        instance.favorCost = newInt32_3;
                        continue;
                    case 4:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The same merge pattern is used for the options message: the existing
                        // GatePassOptionsMessage is handed to its Read overload and is replaced
                        // only by a non-null result.
                        global::Belsavel.Gate.GatePassOptionsMessage z_Type_param_1_val = instance.optionsMessage;
                        global::ProtoBuf.SubItemToken token_1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Gate.GatePassOptionsMessage z_out_param_1 = Read(z_Type_param_1_val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_1, source);
                        global::Belsavel.Gate.GatePassOptionsMessage val_1 = z_out_param_1;
                        if ((val_1 != null)) {
                            instance.optionsMessage = val_1;
                        }
                        continue;
                    default:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if ((instance == null)) {
                instance = new global::Belsavel.Core.ChangeEvents.PassGateChangeEventMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes six integer counters as fields 1 through 6, all as varints and all
        /// unconditionally. An all-zero message therefore takes exactly 12 bytes: headers 0x08,
        /// 0x10, 0x18, 0x20, 0x28 and 0x30, each followed by 0x00.
        /// </summary>
        private static void Write(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if ((instance.GetType() != typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage), instance.GetType());
            }
            // The field order here must match the case numbers in the Read overload below.
            // Swapping two header numbers would silently swap those counters on the reading side.
            global::System.Int32 val_0 = instance.gameObjects;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_0, dest);
            global::System.Int32 val_1 = instance.activeGameObjects;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_1, dest);
            global::System.Int32 val_2 = instance.visibleRenderers;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_2, dest);
            global::System.Int32 val_3 = instance.visibleVertices;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_3, dest);
            global::System.Int32 val_4 = instance.visibleMaterials;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_4, dest);
            global::System.Int32 val_5 = instance.visibleShaders;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val_5, dest);
        }
        /// <summary>
        /// Reads the six counters of a PerformanceDiagnosticsMessage. Headers may arrive in any
        /// order. A repeated number simply overwrites the earlier value, so 0x08 0x03 0x08 0x07
        /// leaves gameObjects at 7.
        /// </summary>
        private static global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage Read(global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage instance, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            // The loop stops at 0, which is either the end of input or the end of the enclosing
            // sub-item when this is read as a nested message.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_4 = source.ReadInt32();
                        instance.gameObjects = newInt32_4;
                        continue;
                    case 2:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_3 = source.ReadInt32();
                        instance.activeGameObjects = newInt32_3;
                        continue;
                    case 3:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_5 = source.ReadInt32();
                        instance.visibleRenderers = newInt32_5;
                        continue;
                    case 4:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_2 = source.ReadInt32();
                        instance.visibleVertices = newInt32_2;
                        continue;
                    case 5:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_1 = source.ReadInt32();
                        instance.visibleMaterials = newInt32_1;
                        continue;
                    case 6:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        global::System.Int32 newInt32_0 = source.ReadInt32();
                        instance.visibleShaders = newInt32_0;
                        continue;
                    default:
                        if ((instance == null)) {
                            instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if ((instance == null)) {
                instance = new global::Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a PerformanceTestMessage as a nested RequestMessage (field 1), testRunId (2),
        /// dataUsed (3) and a repeated list of PerformanceTestResultsMessage entries (4). The
        /// nested parts are delegated to the matching Write overloads.
        /// </summary>
        private static void Write(global::Belsavel.Test.PerformanceTestMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if ((instance.GetType() != typeof(global::Belsavel.Test.PerformanceTestMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Test.PerformanceTestMessage), instance.GetType());
            }
            // The request is written as a length-delimited sub-item only when it is present.
            // Otherwise field 1 is absent from the output.
            global::Belsavel.Core.API.RequestMessage val_4 = instance.RequestMessage;
            if ((val_4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val_4, dest);
                Write(val_4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            System.String str_1 = instance.testRunId;
            if ((str_1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(str_1, dest);
            }
            System.String str_0 = instance.dataUsed;
            if ((str_0 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(str_0, dest);
            }
            // Each result gets its own field-4 header and its own length-prefixed sub-item, so
            // three results produce three separate field-4 entries in list order. A null or empty
            // list writes no field 4.
            global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> val_0 = instance.testCaseResults;
            if ((val_0 != null)) {
                global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage>.Enumerator en = val_0.GetEnumerator();
                while (en.MoveNext()) {
                    global::Belsavel.Test.PerformanceTestResultsMessage z_Type_param_0_val = en.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token_1 = global::ProtoBuf.ProtoWriter.StartSubItem(z_Type_param_0_val, dest);
                    Write(z_Type_param_0_val, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_1, dest);
                }
            }
        }
        /// <summary>
        /// Reads a PerformanceTestMessage. Strings overwrite existing values, the nested request
        /// merges into any existing one, and test-case results are appended to the current list.
        /// </summary>
        private static global::Belsavel.Test.PerformanceTestMessage Read(global::Belsavel.Test.PerformanceTestMessage instance, global::ProtoBuf.ProtoReader source) {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) {
                switch (fieldNumber) {
                    case 1:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Test.PerformanceTestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // The existing RequestMessage is passed into its Read overload so that
                        // fields already set on it survive unless the input overrides them.
                        global::Belsavel.Core.API.RequestMessage z_Type_param_0_val = instance.RequestMessage;
                        global::ProtoBuf.SubItemToken token_0 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.API.RequestMessage z_out_param = Read(z_Type_param_0_val, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_0, source);
                        global::Belsavel.Core.API.RequestMessage val_3 = z_out_param;
                        if ((val_3 != null)) {
                            instance.RequestMessage = val_3;
                        }
                        continue;
                    case 2:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Test.PerformanceTestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_3 = source.ReadString();
                        if ((newString_3 != null)) {
                            instance.testRunId = newString_3;
                        }
                        continue;
                    case 3:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Test.PerformanceTestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        System.String newString_2 = source.ReadString();
                        if ((newString_2 != null)) {
                            instance.dataUsed = newString_2;
                        }
                        continue;
                    case 4:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Test.PerformanceTestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Results are appended to the existing testCaseResults when the list is
                        // non-null. Reading the same bytes twice into one instance therefore
                        // doubles the entries.
                        global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> list_4 = instance.testCaseResults;
                        global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> oldList_5 = list_4;
                        if ((list_4 == null)) {
                            list_4 = new global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage>();
                        }
                        // The field number is kept so that the do-while loop gathers consecutive
                        // field-4 entries. A later, non-adjacent field-4 entry comes back through
                        // the outer switch and is appended to the same list.
                        int num8 = source.FieldNumber;
                        do {
                            // Each element is read starting from null, so the Read overload for
                            // PerformanceTestResultsMessage builds a new object for every entry
                            // instead of merging into an earlier one.
                            global::Belsavel.Test.PerformanceTestResultsMessage z_Type_param_4_val = default(global::Belsavel.Test.PerformanceTestResultsMessage);
                            global::System.Collections.Generic.List<global::Belsavel.Test.PerformanceTestResultsMessage> targetList = list_4;
                            global::ProtoBuf.SubItemToken token_1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            global::Belsavel.Test.PerformanceTestResultsMessage z_out_param_4 = Read(z_Type_param_4_val, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token_1, source);
                            targetList.Add(z_out_param_4);
                        }
                        while (source.TryReadFieldHeader(num8));
                        // The list is written back to the instance only when it was newly created
                        // here.
                        if ((oldList_5 != (object)list_4)) {
                            instance.testCaseResults = list_4;
                        }
                        continue;
                    default:
                        if ((instance == null)) {
                            instance = new global::Belsavel.Test.PerformanceTestMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if ((instance == null)) {
                instance = new global::Belsavel.Test.PerformanceTestMessage();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a PerformanceTestResultsMessage: the testCaseId string (field 1) plus five
        /// optional nested messages (fields 2 to 6). Each nested message goes to its own Write
        /// overload.
        /// </summary>
        private static void Write(global::Belsavel.Test.PerformanceTestResultsMessage instance, global::ProtoBuf.ProtoWriter dest) {
            if ((instance.GetType() != typeof(global::Belsavel.Test.PerformanceTestResultsMessage))) {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Test.PerformanceTestResultsMessage), instance.GetType());
            }
            // Every field of this message is a reference that is skipped when null. An instance
            // with all of them null writes zero bytes, so when nested inside a
            // PerformanceTestMessage it appears as a field-4 entry with length 0.
            System.String str_3 = instance.testCaseId;
            if ((str_3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(str_3, dest);
            }
            // The nested sub-items follow the same Start, Write, End sequence. Their tokens are
            // opened and closed one at a time, so they never overlap.
            global::Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage val_3 = instance.loadTimeMessage;
            if ((val_3 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val_3, dest);
                Write(val_3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_0, dest);
            }
            global::Belsavel.Test.ObjectLoggerResultsMessage val_2 = instance.objectLoggerResultsMessage;
            if ((val_2 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_2 = global::ProtoBuf.ProtoWriter.StartSubItem(val_2, dest);
                Write(val_2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_2, dest);
            }
            global::Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage val_1 = instance.fpsMessage;
            if ((val_1 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_1 = global::ProtoBuf.ProtoWriter.StartSubItem(val_1, dest);
                Write(val_1, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_1, dest);
            }
            global::Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage val_4 = instance.stallsMessage;
            if ((val_4 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_3 = global::ProtoBuf.ProtoWriter.StartSubItem(val_4, dest);
                Write(val_4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_3, dest);
            }
            // dialogShowTimeMessage is the last field, number 6. A newly added field would need
            // the next number, and the Read overload for this type would need a matching case, or
            // that field would be skipped as unknown.
            global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage val_0 = instance.dialogShowTimeMessage;
            if ((val_0 != null)) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_4 = global::ProtoBuf.ProtoWriter.StartSubItem(val_0, dest);
                Write(val_0, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_4, dest);
            }
        }
    }
}
