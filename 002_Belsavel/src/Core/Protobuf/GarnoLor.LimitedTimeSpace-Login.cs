/*
 * Serializes and deserializes several message types to the protobuf wire format through per-type
 * Read and Write overloads on the partial GarnoLor TypeModel. Each Read loops over field headers
 * until the reader returns 0. It creates the target object on the first field, or at the end for
 * an empty message, and registers it with NoteObject. It then dispatches on the field number and
 * skips numbers it does not know. Each Write first rejects subclasses, then emits fields in
 * ascending number order; it leaves out null strings and null nested messages but always writes
 * int, long, bool and float fields. Nested messages are framed by StartSubItem/EndSubItem pairs
 * and handled by recursive calls to other overloads of the same name.
 */
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Reads a LimitedTimeSpaceMessage, merging into instance when one is passed and creating
        /// one otherwise. The caller must have positioned source at this message's first field; for
        /// a nested message that means inside a StartSubItem. If a field number appears twice in
        /// the input, the later value overwrites the earlier one.
        /// </summary>
        private static Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage Read(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            // ReadFieldHeader returns 0 at the end of the message or of the current sub-item,
            // which ends the loop. Each case must consume exactly its field's payload, or the next
            // header would be read from the wrong position.
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        int x1TempInt = 0;
                        // Creation is deferred until a field arrives so that a caller-supplied
                        // instance is reused. NoteObject registers the new object with the reader
                        // before any field is set on it. Every case below repeats this pattern.
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        x1TempInt = source.ReadInt32();
                        instance.id = x1TempInt;
                        break;
                    case 2:
                        long x2TempInt64 = (long) 0;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        // startTime and endTime (fields 2 and 3) are read as int64 varints and
                        // stored as-is; this method places no ordering rule between them.
                        x2TempInt64 = source.ReadInt64();
                        instance.startTime = x2TempInt64;
                        break;
                    case 3:
                        long x3TempInt64 = (long) 0;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        x3TempInt64 = source.ReadInt64();
                        instance.endTime = x3TempInt64;
                        break;
                    case 4:
                        int x4TempInt = 0;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        x4TempInt = source.ReadInt32();
                        instance.minLevel = x4TempInt;
                        break;
                    case 5:
                        string x5TempStr = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        x5TempStr = source.ReadString();
                        // Only a non-null string replaces backgroundPrefabName, so an existing
                        // value survives if the reader yields null.
                        if (x5TempStr != null)
                            instance.backgroundPrefabName = x5TempStr;
                        break;
                    case 6:
                        Vector3Message x6TempMsg = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        // Starts from the current backgroundServerPosition so that the nested read
                        // can merge into the existing object instead of always starting fresh.
                        x6TempMsg = instance.backgroundServerPosition;
                        {
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes. EndSubItem must get the same token so it can check that
                            // the sub-item ended exactly there and restore the outer limit.
                            ProtoBuf.SubItemToken token_x6TempMsg = ProtoBuf.ProtoReader.StartSubItem(source);
                            x6TempMsg = Read(x6TempMsg, source);
                            ProtoBuf.ProtoReader.EndSubItem(token_x6TempMsg, source);
                        }
                        // Only a non-null result is stored, so a null result leaves an existing
                        // position untouched.
                        if (x6TempMsg != null)
                            instance.backgroundServerPosition = x6TempMsg;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
                        // An unknown field number is skipped by its wire type, so input carrying
                        // fields beyond 6 still parses. The instance is still created here, so a
                        // message holding only unknown fields yields a non-null result.
                        source.SkipField();
                        break;
                }
            }
            // Reached with a null instance only when no field header was read at all (an empty
            // message); the method then returns a fresh instance rather than null.
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage(), source);
            return instance;
        }
        /// <summary>
        /// Writes a LoadTimeEventMessage's fields 1 through 5 into dest; any enclosing sub-item
        /// framing belongs to the caller.
        /// </summary>
        private static void Write(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage instance, ProtoBuf.ProtoWriter dest) {
            // The type check is exact: a subclass instance throws through ThrowUnexpectedSubtype
            // instead of being written with only the base type's fields.
            if (instance.GetType() != typeof(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage), instance.GetType());
            // A null string is omitted entirely, while an empty string is still written as a tag
            // plus a zero length byte.
            string x1TempStr = instance.identifier;
            if (x1TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x1TempStr, dest);
            }
            // Scalars are written unconditionally, even at their default. A loadTimeMS of 0 still
            // costs two bytes: tag 0x10, which is (2 << 3) | 0, followed by 0x00.
            long x2TempInt64 = instance.loadTimeMS;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(x2TempInt64, dest);
            // Each boolean goes out as its tag plus a one-byte varint 0 or 1, so fields 3 and 4
            // always add four bytes between them.
            bool x3TempBool = instance.timedOut;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(x3TempBool, dest);
            bool x4TempBool = instance.isFirstLaunch;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(x4TempBool, dest);
            string x5TempStr = instance.subcategory;
            if (x5TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x5TempStr, dest);
            }
        }
        /// <summary>
        /// Reads a LoadTimeEventMessage the same way as the LimitedTimeSpaceMessage reader: lazy
        /// creation with NoteObject, the last value wins for a repeated field, and unknown fields
        /// are skipped.
        /// </summary>
        private static Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage Read(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        string x1TempStr = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        // A null from ReadString leaves identifier as it was; field 5 treats
                        // subcategory the same way.
                        x1TempStr = source.ReadString();
                        if (x1TempStr != null)
                            instance.identifier = x1TempStr;
                        break;
                    case 2:
                        long x2TempInt64 = (long) 0;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        x2TempInt64 = source.ReadInt64();
                        // loadTimeMS is read as an int64 varint, matching the WriteInt64 used by
                        // the Write overload above.
                        instance.loadTimeMS = x2TempInt64;
                        break;
                    case 3:
                        bool x3TempBool = false;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        x3TempBool = source.ReadBoolean();
                        instance.timedOut = x3TempBool;
                        break;
                    case 4:
                        bool x4TempBool = false;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        x4TempBool = source.ReadBoolean();
                        instance.isFirstLaunch = x4TempBool;
                        break;
                    case 5:
                        string x5TempStr = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        x5TempStr = source.ReadString();
                        if (x5TempStr != null)
                            instance.subcategory = x5TempStr;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
                        // Skipping keeps the reader aligned with the next header when it meets a
                        // field this method does not handle.
                        source.SkipField();
                        break;
                }
            }
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage(), source);
            return instance;
        }
        /// <summary>
        /// Writes a LocalNotificationsCanceledChangeEventMessage as two optional nested messages.
        /// Field 1 holds the ChangeEventMessage data and field 2 the notifications dictionary; each
        /// is omitted when null.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage), instance.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage x1TempMsg = instance.ChangeEventMessage;
            // One token variable serves both sub-items. This works because each StartSubItem is
            // closed by its EndSubItem before the next one opens; interleaving the pairs would
            // corrupt the length prefixes.
            ProtoBuf.SubItemToken token_x1TempMsg;
            if (x1TempMsg != null) {
                // Nested messages use wire type String (length-delimited), so the tag for field 1
                // is (1 << 3) | 2 = 0x0A.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x1TempMsg, dest);
                // Resolves to the ChangeEventMessage overload of Write. The call must stay between
                // StartSubItem and EndSubItem so that the length prefix covers exactly its bytes.
                Write(x1TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
            StringToIntDictionaryMessage x2TempMsg = instance.notifications;
            if (x2TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x2TempMsg, dest);
                // Resolves to the StringToIntDictionaryMessage overload, framed the same way as
                // field 1.
                Write(x2TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
        }
        /// <summary>
        /// Reads a LocalNotificationsCanceledChangeEventMessage, with each nested field read within
        /// the bounds of its own sub-item.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage Read(Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        Belsavel.Core.ChangeEvents.ChangeEventMessage x1TempMsg = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage(), source);
                        // The nested read for field 1 receives the existing ChangeEventMessage
                        // value as its starting point and runs within the sub-item's length limit.
                        x1TempMsg = instance.ChangeEventMessage;
                        {
                            ProtoBuf.SubItemToken token_x1TempMsg = ProtoBuf.ProtoReader.StartSubItem(source);
                            x1TempMsg = Read(x1TempMsg, source);
                            ProtoBuf.ProtoReader.EndSubItem(token_x1TempMsg, source);
                        }
                        break;
                    case 2:
                        StringToIntDictionaryMessage x2TempMsg = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage(), source);
                        // Field 2 likewise starts from the existing notifications object, and only
                        // a non-null result is assigned back.
                        x2TempMsg = instance.notifications;
                        {
                            ProtoBuf.SubItemToken token_x2TempMsg = ProtoBuf.ProtoReader.StartSubItem(source);
                            x2TempMsg = Read(x2TempMsg, source);
                            ProtoBuf.ProtoReader.EndSubItem(token_x2TempMsg, source);
                        }
                        if (x2TempMsg != null)
                            instance.notifications = x2TempMsg;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage(), source);
            return instance;
        }
        /// <summary>
        /// Writes a LocalNotificationsScheduledChangeEventMessage with the same layout as the
        /// canceled variant: field 1 the ChangeEventMessage, field 2 the notifications dictionary,
        /// both optional. Because the two types share field numbers and wire types, the bytes alone
        /// do not show which one was written; the type the reader is asked for decides.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage), instance.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage x1TempMsg = instance.ChangeEventMessage;
            // Shared token, valid only because the two Start/End pairs run strictly one after the
            // other.
            ProtoBuf.SubItemToken token_x1TempMsg;
            if (x1TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x1TempMsg, dest);
                Write(x1TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
            StringToIntDictionaryMessage x2TempMsg = instance.notifications;
            if (x2TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x2TempMsg, dest);
                Write(x2TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
        }
        /// <summary>
        /// Reads the scheduled variant with the same field handling as the canceled reader: a
        /// sub-item per nested field, a non-null check before storing notifications, and unknown
        /// fields skipped.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage Read(Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        Belsavel.Core.ChangeEvents.ChangeEventMessage x1TempMsg = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage(), source);
                        x1TempMsg = instance.ChangeEventMessage;
                        {
                            ProtoBuf.SubItemToken token_x1TempMsg = ProtoBuf.ProtoReader.StartSubItem(source);
                            x1TempMsg = Read(x1TempMsg, source);
                            ProtoBuf.ProtoReader.EndSubItem(token_x1TempMsg, source);
                        }
                        break;
                    case 2:
                        StringToIntDictionaryMessage x2TempMsg = null;
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage(), source);
                        x2TempMsg = instance.notifications;
                        {
                            ProtoBuf.SubItemToken token_x2TempMsg = ProtoBuf.ProtoReader.StartSubItem(source);
                            x2TempMsg = Read(x2TempMsg, source);
                            ProtoBuf.ProtoReader.EndSubItem(token_x2TempMsg, source);
                        }
                        if (x2TempMsg != null)
                            instance.notifications = x2TempMsg;
                        break;
                    default:
                        if (instance == null)
                            ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage(), source);
                        source.SkipField();
                        break;
                }
            }
            if (instance == null)
                ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage(), source);
            return instance;
        }
        /// <summary>
        /// Writes a LoginMessage as 35 fields in ascending order from 1 to 35. Strings and nested
        /// messages are emitted only when non-null, while tefa, points, premium, bv and deviceSize
        /// are written every time, even at default values.
        /// </summary>
        private static void Write(Belsavel.Core.API.LoginMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(Belsavel.Core.API.LoginMessage))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.LoginMessage), instance.GetType());
            // Field 1 carries the RequestMessage as a nested, length-delimited message produced by
            // its own Write overload.
            Belsavel.Core.API.RequestMessage x1TempMsg = instance.RequestMessage;
            // Reused for the sub-items of fields 1, 33 and 34; each pair closes before the next
            // one opens.
            ProtoBuf.SubItemToken token_x1TempMsg;
            if (x1TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x1TempMsg, dest);
                Write(x1TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
            // Fields 2 through 8 are plain strings, and each one is dropped from the output when
            // null.
            string x2TempStr = instance.udid;
            if (x2TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x2TempStr, dest);
            }
            string x3TempStr = instance.openUdid;
            if (x3TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x3TempStr, dest);
            }
            string x4TempStr = instance.asid;
            if (x4TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x4TempStr, dest);
            }
            string x5TempStr = instance.adid;
            if (x5TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x5TempStr, dest);
            }
            string x6TempStr = instance.uuid;
            if (x6TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x6TempStr, dest);
            }
            string x7TempStr = instance.idfv;
            if (x7TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x7TempStr, dest);
            }
            string x8TempStr = instance.idfa;
            if (x8TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x8TempStr, dest);
            }
            // tefa goes out even when false. Its tag is (9 << 3) | 0 = 72, which fits in one byte,
            // so the field always costs two bytes.
            bool x9TempBool = instance.tefa;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(x9TempBool, dest);
            string x10TempStr = instance.advertisingId;
            if (x10TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x10TempStr, dest);
            }
            string x11TempStr = instance.sr;
            if (x11TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x11TempStr, dest);
            }
            // points is an int32 varint: a small positive value such as 5 takes one byte, while a
            // negative value is sign-extended and takes ten.
            int x12TempInt = instance.points;
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(x12TempInt, dest);
            string x13TempStr = instance.model;
            if (x13TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x13TempStr, dest);
            }
            string x14TempStr = instance.osName;
            if (x14TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x14TempStr, dest);
            }
            string x15TempStr = instance.osVersion;
            if (x15TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x15TempStr, dest);
            }
            string x16TempStr = instance.clientVersion;
            if (x16TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x16TempStr, dest);
            }
            // From field 16 upward, tags need two varint bytes. Field 17 as a string has tag (17
            // << 3) | 2 = 138, encoded as 0x8A 0x01.
            string x17TempStr = instance.hw;
            if (x17TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x17TempStr, dest);
            }
            string x18TempStr = instance.systemDataVersion;
            if (x18TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x18TempStr, dest);
            }
            string x19TempStr = instance.systemDataPatchId;
            if (x19TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x19TempStr, dest);
            }
            // premium, like tefa, is written whether true or false, costing three bytes with its
            // two-byte tag.
            bool x20TempBool = instance.premium;
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(x20TempBool, dest);
            string x21TempStr = instance.secret;
            if (x21TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x21TempStr, dest);
            }
            string x22TempStr = instance.refId;
            if (x22TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x22TempStr, dest);
            }
            string x23TempStr = instance.source;
            if (x23TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x23TempStr, dest);
            }
            string x24TempStr = instance.loc;
            if (x24TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x24TempStr, dest);
            }
            string x25TempStr = instance.lang;
            if (x25TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x25TempStr, dest);
            }
            string x26TempStr = instance.m;
            if (x26TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x26TempStr, dest);
            }
            string x27TempStr = instance.fbAttributionId;
            if (x27TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x27TempStr, dest);
            }
            // bv follows the same int32 varint size rule as points.
            int x28TempInt = instance.bv;
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(x28TempInt, dest);
            string x29TempStr = instance.profileId;
            if (x29TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x29TempStr, dest);
            }
            string x30TempStr = instance.thirdPartyId;
            if (x30TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x30TempStr, dest);
            }
            string x31TempStr = instance.thirdPartyToken;
            if (x31TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x31TempStr, dest);
            }
            string x32TempStr = instance.q;
            if (x32TempStr != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(x32TempStr, dest);
            }
            // Field 33 nests the socialIds dictionary. Its tag is (33 << 3) | 2 = 266, encoded as
            // 0x8A 0x02, followed by the length and the dictionary's own fields.
            StringToStringDictionaryMessage x33TempMsg = instance.socialIds;
            if (x33TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x33TempMsg, dest);
                Write(x33TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
            // Field 34 nests signinParameters through the SocialNetworkSignInParametersMessage
            // overload, and is left out when null.
            Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage x34TempMsg = instance.signinParameters;
            if (x34TempMsg != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, dest);
                token_x1TempMsg = ProtoBuf.ProtoWriter.StartSubItem(x34TempMsg, dest);
                Write(x34TempMsg, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token_x1TempMsg, dest);
            }
            // deviceSize uses Fixed32, so its value is always four little-endian bytes. They
            // follow the tag (35 << 3) | 5 = 285, encoded as 0x9D 0x02, so even a value of 0 costs
            // six bytes.
            float x35TempFlt = instance.deviceSize;
            ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(x35TempFlt, dest);
        }
    }
}
