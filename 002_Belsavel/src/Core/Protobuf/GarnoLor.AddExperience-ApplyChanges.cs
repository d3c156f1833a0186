/*
 * Converts several message types to and from the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per type,
 * picked by the argument's static type. Each Write first checks that the object is exactly the
 * declared type, then emits its fields in ascending field-number order. Nested messages are framed
 * with StartSubItem and EndSubItem, so the inner Write or Read runs inside a length prefix. Each
 * Read loops over field headers, creates the target on the first field it meets, merges values
 * into it and skips unknown numbers. Enums map to fixed integers both ways, and unmapped values
 * throw.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Fills value from the reader until ReadFieldHeader returns zero, which in protobuf-net
        /// marks the end of the current message or sub-item. A null value means a new instance is
        /// built, and the method never returns null.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage value, ProtoBuf.ProtoReader source) {
            int num;
            // Each known case ends with continue, and the default case's break only leaves the
            // switch, so every path goes on to the next header.
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // The instance is created lazily and noted with the reader before any
                        // member is set. The same block repeats in every case, so whichever field
                        // comes first, known or not, produces the object.
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // tmp0 is the current nested object, which is null on a freshly created
                        // instance.
                        var tmp0 = value.ChangeEventMessage;
                        // The nested message is length-delimited. StartSubItem limits the reader
                        // to its bytes and returns a token that EndSubItem needs to restore the
                        // outer limit, so the two calls must stay paired around the inner Read.
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the existing ChangeEventMessage lets a repeated field 1 merge
                        // into the object already read instead of replacing it. The overload is
                        // chosen by the static type ChangeEventMessage.
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage tmpobj0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                        var tmp00 = tmpobj0;
                        // Only a non-null result replaces the property, so a null return leaves
                        // any nested object already there in place.
                        if (tmp00 is object) {
                            value.ChangeEventMessage = tmp00;
                        }
                        continue;
                    case 2:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // If field 2 appears more than once, each read overwrites experience, so
                        // the last value in the stream wins.
                        var tmpValue1 = source.ReadInt32();
                        value.experience = tmpValue1;
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Unknown field numbers are skipped according to their wire type rather
                        // than rejected, so data carrying extra fields still loads.
                        source.SkipField();
                        break;
                }
            }
            // Reached when the stream held no fields at all, for example an empty sub-item. The
            // caller then gets a new default instance instead of null.
            if (value is null) {
                value = new global::Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes fields 1 to 5 in ascending order. The nested ChangeEventMessage is left out when
        /// null, while x, z, itemId and orientation are written every time, even when they are
        /// zero.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage value, ProtoBuf.ProtoWriter dest) {
            // Only the exact type is accepted, and a subclass instance throws through
            // ThrowUnexpectedSubtype, because this method writes only the members listed here.
            if (!(value.GetType() == typeof(global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage), value.GetType());
            }
            var tmp0 = value.ChangeEventMessage;
            if (tmp0 is object) {
                // WireType.String means length-delimited, the protocol buffers wire type used for
                // nested messages as well as for strings.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
                // The static type ChangeEventMessage selects that type's Write overload. It must
                // run between StartSubItem and EndSubItem so that the bytes it writes fall inside
                // the length prefix.
                Write(tmp0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
            var tmpValue1 = value.x;
            // Int32 values go out as varints. Under the protocol buffers rules, x = 5 takes one
            // byte, while a negative int32 such as x = -1 takes ten.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmpValue1, dest);
            var tmpValue2 = value.z;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmpValue2, dest);
            var tmpValue3 = value.itemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmpValue3, dest);
            var tmpValue4 = value.orientation;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            // Orientation is written as a fixed number rather than the enum's own underlying
            // value: Left gives 0, Right gives 1 and LeftAndRight gives 2. For Right the output is
            // the header for field 5 followed by varint 1.
            switch (tmpValue4) {
                case global::Belsavel.CellBoard.WallOrientation.Left:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.Right:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::Belsavel.CellBoard.WallOrientation.LeftAndRight:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                default:
                    // Any other value, such as an integer cast to WallOrientation that matches
                    // none of the three members, is passed to ThrowEnumException.
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmpValue4);
                    break;
            }
        }
        /// <summary>
        /// Uses the same loop as the other Read overloads. Fields 1 to 5 fill the nested message,
        /// x, z, itemId and orientation, and an empty message still returns a new instance.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // As with AddExperienceChangeEventMessage, the existing nested object is
                        // passed in, so data from a repeated field 1 merges into it.
                        var tmp0 = value.ChangeEventMessage;
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage tmpobj0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                        var tmp00 = tmpobj0;
                        if (tmp00 is object) {
                            value.ChangeEventMessage = tmp00;
                        }
                        continue;
                    case 2:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // x, z and itemId each consume one varint. Any of them absent from the
                        // stream keeps the value the instance already had.
                        var tmpValue4 = source.ReadInt32();
                        value.x = tmpValue4;
                        continue;
                    case 3:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue5 = source.ReadInt32();
                        value.z = tmpValue5;
                        continue;
                    case 4:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue6 = source.ReadInt32();
                        value.itemId = tmpValue6;
                        continue;
                    case 5:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue7 = source.ReadInt32();
                        global::Belsavel.CellBoard.WallOrientation tmpoption;
                        // Maps the wire number back to the enum, the inverse of the Write switch:
                        // 0 gives Left, 1 gives Right and 2 gives LeftAndRight. A stream value
                        // such as 3 or -1 reaches the default branch.
                        switch (tmpValue7) {
                            case 0:
                                tmpoption = global::Belsavel.CellBoard.WallOrientation.Left;
                                break;
                            case 1:
                                tmpoption = global::Belsavel.CellBoard.WallOrientation.Right;
                                break;
                            case 2:
                                tmpoption = global::Belsavel.CellBoard.WallOrientation.LeftAndRight;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), tmpValue7);
                                // This assignment only gives tmpoption a value on every path, as
                                // C# definite assignment requires before tmpoption is stored.
                                tmpoption = default;
                                break;
                        }
                        value.orientation = tmpoption;
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value is null) {
                value = new global::Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Writes the RequestMessage sub-item and the userId, token and sku strings as fields 1 to
        /// 4. Each is omitted when null, so an object with only sku set produces just field 4.
        /// </summary>
        private static void Write(global::Belsavel.Shop.AmazonMarketTransactionMessage value, ProtoBuf.ProtoWriter dest) {
            if (!(value.GetType() == typeof(global::Belsavel.Shop.AmazonMarketTransactionMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.AmazonMarketTransactionMessage), value.GetType());
            }
            var tmp0 = value.RequestMessage;
            if (tmp0 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
                // The static type RequestMessage selects that type's Write overload, nested inside
                // field 1's length prefix.
                Write(tmp0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
            var tmpValue1 = value.userId;
            // A null string is skipped rather than written. An empty string is not null, so it is
            // written as a zero-length field.
            if (tmpValue1 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue1, dest);
            }
            var tmpValue2 = value.token;
            if (tmpValue2 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue2, dest);
            }
            var tmpValue3 = value.sku;
            if (tmpValue3 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue3, dest);
            }
        }
        /// <summary>
        /// Reads fields 1 to 4 back. Because Write omits null strings, a field missing from the
        /// stream leaves the property as the new or passed-in instance already holds it.
        /// </summary>
        private static global::Belsavel.Shop.AmazonMarketTransactionMessage Read(global::Belsavel.Shop.AmazonMarketTransactionMessage value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmp0 = value.RequestMessage;
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The RequestMessage read here merges into the existing property value
                        // when one is present.
                        global::Belsavel.Core.API.RequestMessage tmpobj0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                        var tmp00 = tmpobj0;
                        if (tmp00 is object) {
                            value.RequestMessage = tmp00;
                        }
                        continue;
                    case 2:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue4 = source.ReadString();
                        // Only a non-null string is stored, so a null from ReadString never clears
                        // userId. The same rule applies to token and sku below.
                        if (tmpValue4 is object) {
                            value.userId = tmpValue4;
                        }
                        continue;
                    case 3:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue5 = source.ReadString();
                        if (tmpValue5 is object) {
                            value.token = tmpValue5;
                        }
                        continue;
                    case 4:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue6 = source.ReadString();
                        if (tmpValue6 is object) {
                            value.sku = tmpValue6;
                        }
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value is null) {
                value = new global::Belsavel.Shop.AmazonMarketTransactionMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Follows the same pattern: a DisplayNoticeMessage sub-item as field 1, then text and
        /// backgroundImageUrl as strings 2 and 3. All three are omitted when null, so an object
        /// with every member null writes no bytes.
        /// </summary>
        private static void Write(global::Belsavel.DisplayNotice.AnnouncementNoticeMessage value, ProtoBuf.ProtoWriter dest) {
            if (!(value.GetType() == typeof(global::Belsavel.DisplayNotice.AnnouncementNoticeMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.AnnouncementNoticeMessage), value.GetType());
            }
            var tmp0 = value.displayNotice;
            if (tmp0 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
                // Selects the DisplayNoticeMessage Write overload, whose bytes land inside field
                // 1's length prefix.
                Write(tmp0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
            var tmpValue1 = value.text;
            if (tmpValue1 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue1, dest);
            }
            var tmpValue2 = value.backgroundImageUrl;
            if (tmpValue2 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue2, dest);
            }
        }
        /// <summary>
        /// Reverses the Write above. An empty message, such as one written with every member null,
        /// comes back as a new default AnnouncementNoticeMessage.
        /// </summary>
        private static global::Belsavel.DisplayNotice.AnnouncementNoticeMessage Read(global::Belsavel.DisplayNotice.AnnouncementNoticeMessage value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value is null) {
                            value = new global::Belsavel.DisplayNotice.AnnouncementNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmp0 = value.displayNotice;
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // displayNotice may be null here, so the nested Read either builds a new
                        // DisplayNoticeMessage or merges into the existing one.
                        global::Belsavel.DisplayNotice.DisplayNoticeMessage tmpobj0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                        var tmp00 = tmpobj0;
                        if (tmp00 is object) {
                            value.displayNotice = tmp00;
                        }
                        continue;
                    case 2:
                        if (value is null) {
                            value = new global::Belsavel.DisplayNotice.AnnouncementNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue4 = source.ReadString();
                        if (tmpValue4 is object) {
                            value.text = tmpValue4;
                        }
                        continue;
                    case 3:
                        if (value is null) {
                            value = new global::Belsavel.DisplayNotice.AnnouncementNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue5 = source.ReadString();
                        if (tmpValue5 is object) {
                            value.backgroundImageUrl = tmpValue5;
                        }
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.DisplayNotice.AnnouncementNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value is null) {
                value = new global::Belsavel.DisplayNotice.AnnouncementNoticeMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Always writes environment as field 1, then the two optional strings as fields 6 and 7.
        /// This method writes no field numbered 2 to 5.
        /// </summary>
        private static void Write(global::Belsavel.Core.Initialization.AppConfigFieldsMessage value, ProtoBuf.ProtoWriter dest) {
            if (!(value.GetType() == typeof(global::Belsavel.Core.Initialization.AppConfigFieldsMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Initialization.AppConfigFieldsMessage), value.GetType());
            }
            var tmpValue1 = value.environment;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // The mapping is fixed and independent of the enum's declared values: Localhost 0,
            // AwsDevelopment 1, Development 2, Staging 3, QualityAssurance 4, AutomatedTest 5,
            // Production 6. For example, Staging is written as the field 1 header followed by
            // varint 3.
            switch (tmpValue1) {
                case global::Belsavel.Core.Initialization.BuildEnvironment.Localhost:
                    ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.AwsDevelopment:
                    ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.Development:
                    ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.Staging:
                    ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.QualityAssurance:
                    ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.AutomatedTest:
                    ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                    break;
                case global::Belsavel.Core.Initialization.BuildEnvironment.Production:
                    ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                    break;
                default:
                    ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmpValue1);
                    break;
            }
            // customDeviceIdentifier and customConnectUrl are optional, and a null value leaves
            // field 6 or 7 out entirely.
            var tmpValue2 = value.customDeviceIdentifier;
            if (tmpValue2 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue2, dest);
            }
            var tmpValue3 = value.customConnectUrl;
            if (tmpValue3 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue3, dest);
            }
        }
        /// <summary>
        /// Recognises only fields 1, 6 and 7. A stream that carries numbers 2 to 5 falls through to
        /// the default case, which skips them.
        /// </summary>
        private static global::Belsavel.Core.Initialization.AppConfigFieldsMessage Read(global::Belsavel.Core.Initialization.AppConfigFieldsMessage value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value is null) {
                            value = new global::Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue4 = source.ReadInt32();
                        global::Belsavel.Core.Initialization.BuildEnvironment tmpoption;
                        // This is the inverse of the Write mapping, so the seven members
                        // round-trip. A stored 7, or any number outside 0 to 6, goes to
                        // ThrowEnumException instead of being cast.
                        switch (tmpValue4) {
                            case 0:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.Localhost;
                                break;
                            case 1:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.AwsDevelopment;
                                break;
                            case 2:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.Development;
                                break;
                            case 3:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.Staging;
                                break;
                            case 4:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.QualityAssurance;
                                break;
                            case 5:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.AutomatedTest;
                                break;
                            case 6:
                                tmpoption = global::Belsavel.Core.Initialization.BuildEnvironment.Production;
                                break;
                            default:
                                source.ThrowEnumException(typeof(global::Belsavel.Core.Initialization.BuildEnvironment), tmpValue4);
                                tmpoption = default;
                                break;
                        }
                        value.environment = tmpoption;
                        continue;
                    case 6:
                        if (value is null) {
                            value = new global::Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // As with the other strings, a null from ReadString leaves
                        // customDeviceIdentifier unchanged.
                        var tmpValue5 = source.ReadString();
                        if (tmpValue5 is object) {
                            value.customDeviceIdentifier = tmpValue5;
                        }
                        continue;
                    case 7:
                        if (value is null) {
                            value = new global::Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue6 = source.ReadString();
                        if (tmpValue6 is object) {
                            value.customConnectUrl = tmpValue6;
                        }
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.Core.Initialization.AppConfigFieldsMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value is null) {
                value = new global::Belsavel.Core.Initialization.AppConfigFieldsMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// Covers fields 1 to 8: the RequestMessage sub-item, six strings that are omitted when
        /// null, and quantity as field 6. localPrice is carried as a string, not as a number.
        /// </summary>
        private static void Write(global::Belsavel.Shop.AppleStoreTransactionMessage value, ProtoBuf.ProtoWriter dest) {
            if (!(value.GetType() == typeof(global::Belsavel.Shop.AppleStoreTransactionMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Shop.AppleStoreTransactionMessage), value.GetType());
            }
            var tmp0 = value.RequestMessage;
            if (tmp0 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
                Write(tmp0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
            var tmpValue1 = value.productIdentifier;
            if (tmpValue1 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue1, dest);
            }
            var tmpValue2 = value.transactionIdentifier;
            if (tmpValue2 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue2, dest);
            }
            var tmpValue3 = value.transactionReceipt;
            if (tmpValue3 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue3, dest);
            }
            var tmpValue4 = value.status;
            if (tmpValue4 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue4, dest);
            }
            // quantity is written even when it is 0, so a message from this writer always contains
            // field 6.
            var tmpValue5 = value.quantity;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmpValue5, dest);
            var tmpValue6 = value.localPrice;
            if (tmpValue6 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue6, dest);
            }
            var tmpValue7 = value.currencyCode;
            if (tmpValue7 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmpValue7, dest);
            }
        }
        /// <summary>
        /// Uses the same field numbers as the Write above. A field absent from the stream leaves
        /// its member untouched, and a duplicate field keeps the last value read.
        /// </summary>
        private static global::Belsavel.Shop.AppleStoreTransactionMessage Read(global::Belsavel.Shop.AppleStoreTransactionMessage value, ProtoBuf.ProtoReader source) {
            int num;
            while ((num = source.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmp0 = value.RequestMessage;
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.API.RequestMessage tmpobj0 = Read(tmp0, source);
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                        var tmp00 = tmpobj0;
                        if (tmp00 is object) {
                            value.RequestMessage = tmp00;
                        }
                        continue;
                    case 2:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue6 = source.ReadString();
                        if (tmpValue6 is object) {
                            value.productIdentifier = tmpValue6;
                        }
                        continue;
                    case 3:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue7 = source.ReadString();
                        if (tmpValue7 is object) {
                            value.transactionIdentifier = tmpValue7;
                        }
                        continue;
                    case 4:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue8 = source.ReadString();
                        if (tmpValue8 is object) {
                            value.transactionReceipt = tmpValue8;
                        }
                        continue;
                    case 5:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue9 = source.ReadString();
                        if (tmpValue9 is object) {
                            value.status = tmpValue9;
                        }
                        continue;
                    case 6:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        // Reads quantity as an int32 varint, matching WriteInt32 on the write
                        // side, so negative values round-trip through the same encoding.
                        var tmpValue10 = source.ReadInt32();
                        value.quantity = tmpValue10;
                        continue;
                    case 7:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue11 = source.ReadString();
                        if (tmpValue11 is object) {
                            value.localPrice = tmpValue11;
                        }
                        continue;
                    case 8:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        var tmpValue12 = source.ReadString();
                        if (tmpValue12 is object) {
                            value.currencyCode = tmpValue12;
                        }
                        continue;
                    default:
                        if (value is null) {
                            value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                            ProtoBuf.ProtoReader.NoteObject(value, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            if (value is null) {
                value = new global::Belsavel.Shop.AppleStoreTransactionMessage();
                ProtoBuf.ProtoReader.NoteObject(value, source);
            }
            return value;
        }
        /// <summary>
        /// After the exact-type check, writes only field 1, the RequestMessage sub-item. When
        /// RequestMessage is null, nothing is written for this message.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.ApplyChangesMessage value, ProtoBuf.ProtoWriter dest) {
            if (!(value.GetType() == typeof(global::Belsavel.Core.API.ApplyChangesMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.ApplyChangesMessage), value.GetType());
            }
            var tmp0 = value.RequestMessage;
            if (tmp0 is object) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
                // Follows the same StartSubItem, Write, EndSubItem order as the other nested
                // fields. The token from StartSubItem must go back to EndSubItem to close the
                // length prefix.
                Write(tmp0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
