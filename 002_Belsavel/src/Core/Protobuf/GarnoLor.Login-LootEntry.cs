/*
 * Serializes login and loot messages to and from the protobuf wire format through the protobuf-net
 * reader and writer types. Each Read method loops over field headers and dispatches on the field
 * number. It creates its target object only when needed, sets flat members, recurses into nested
 * messages and skips unknown numbers. Each Write method first checks that the instance is exactly
 * its declared type, then emits members under fixed field numbers. A nested message is handled by
 * calling the Read or Write overload for the member's type inside a StartSubItem/EndSubItem pair
 * on the same reader or writer, so the partial class works as one recursive codec. The field
 * numbers a Write method emits must match the case labels in the Read method for the same type, or
 * values come back in the wrong members.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Reads a LoginMessage body from the reader's current position until no more headers
        /// remain. When the caller passes an instance, the data merges into it; otherwise a new one
        /// is created. Strings, two booleans, two int32s and one float fill the flat members, and
        /// fields 1, 33 and 34 are nested messages read by recursion. Example: a body holding only
        /// field 16 with "1.2" yields a new instance whose clientVersion is "1.2", with every other
        /// member left at its constructor value.
        /// </summary>
        private static global::Belsavel.Core.API.LoginMessage Read(global::Belsavel.Core.API.LoginMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number, and zero at the end of the current
            // message or sub-item. The loop therefore stops at the nested boundary set up by the
            // caller's StartSubItem, not at the end of the whole stream.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Every numbered case ends in continue. Only the default path uses break, which
                // leaves the switch but not the while loop, so both paths go on to the next
                // header.
                switch (num)
                {
                    case 1:
                        {
                            // The object is built only when a field arrives, and NoteObject
                            // registers it with the reader right after construction. That happens
                            // before any nested read, so the reader knows this object before its
                            // children are read into it.
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::Belsavel.Core.API.RequestMessage value;
                            // StartSubItem reads the length prefix of the nested message and
                            // returns a token that limits the reader to that many bytes.
                            // EndSubItem must receive the same token after the nested Read so the
                            // reader resumes at the parent's next field.
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // The current RequestMessage is passed into the recursive Read. If
                                // field 1 appears twice, the second occurrence merges into the
                                // object built by the first instead of replacing it.
                                value = Read(instance.RequestMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            // A null result from the nested Read leaves the existing member
                            // untouched.
                            if (value != null)
                            {
                                instance.RequestMessage = value;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // ReadString consumes a length-prefixed UTF-8 string. The null check
                            // keeps any earlier value in udid rather than clearing it.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                // For string and scalar fields, a repeated field number does not
                                // merge: the last occurrence wins. Example: field 2 sent as "a"
                                // and then "b" leaves udid as "b".
                                instance.udid = tmpSubValue;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Same pattern as field 2. The value is decoded as text whatever bytes
                            // it carries, so non-UTF-8 content cannot be read into openUdid
                            // unchanged.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.openUdid = tmpSubValue;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.asid = tmpSubValue;
                            }
                            continue;
                        }
                    case 5:
                        {
                            // Every case repeats the lazy-creation guard because the fields may
                            // arrive in any order, and any of them may be the first one that
                            // forces the object into existence.
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.adid = tmpSubValue;
                            }
                            continue;
                        }
                    case 6:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.uuid = tmpSubValue;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.idfv = tmpSubValue;
                            }
                            continue;
                        }
                    case 8:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.idfa = tmpSubValue;
                            }
                            continue;
                        }
                    case 9:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // A boolean is a value type, so it is assigned without a null check.
                            // If field 9 never appears, tefa keeps whatever the instance already
                            // held.
                            var tmpSubValue = source.ReadBoolean();
                            instance.tefa = tmpSubValue;
                            continue;
                        }
                    case 10:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Field 10 uses the same null-guarded string pattern. An empty string
                            // is not null, so an empty value does overwrite advertisingId.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.advertisingId = tmpSubValue;
                            }
                            continue;
                        }
                    case 11:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.sr = tmpSubValue;
                            }
                            continue;
                        }
                    case 12:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // ReadInt32 decodes a varint as a signed 32-bit value. Negative
                            // numbers arrive as ten-byte sign-extended varints and still decode to
                            // the same int.
                            var tmpSubValue = source.ReadInt32();
                            instance.points = tmpSubValue;
                            continue;
                        }
                    case 13:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.model = tmpSubValue;
                            }
                            continue;
                        }
                    case 14:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The operating-system and client-version strings in fields 14 to 16
                            // are plain strings. No format or range is checked here; whatever text
                            // arrives is stored.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.osName = tmpSubValue;
                            }
                            continue;
                        }
                    case 15:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.osVersion = tmpSubValue;
                            }
                            continue;
                        }
                    case 16:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.clientVersion = tmpSubValue;
                            }
                            continue;
                        }
                    case 17:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.hw = tmpSubValue;
                            }
                            continue;
                        }
                    case 18:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // systemDataVersion and systemDataPatchId in fields 18 and 19 are both
                            // read as strings, not numbers, so leading zeros and any other text
                            // survive the read unchanged.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.systemDataVersion = tmpSubValue;
                            }
                            continue;
                        }
                    case 19:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.systemDataPatchId = tmpSubValue;
                            }
                            continue;
                        }
                    case 20:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Field 20 is a second boolean, decoded from a varint. Any non-zero
                            // varint reads as true.
                            var tmpSubValue = source.ReadBoolean();
                            instance.premium = tmpSubValue;
                            continue;
                        }
                    case 21:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.secret = tmpSubValue;
                            }
                            continue;
                        }
                    case 22:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.refId = tmpSubValue;
                            }
                            continue;
                        }
                    case 23:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The member named source is distinct from the reader parameter
                            // source. Only instance.source is assigned here; the reader keeps its
                            // own name.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.source = tmpSubValue;
                            }
                            continue;
                        }
                    case 24:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.loc = tmpSubValue;
                            }
                            continue;
                        }
                    case 25:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.lang = tmpSubValue;
                            }
                            continue;
                        }
                    case 26:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.m = tmpSubValue;
                            }
                            continue;
                        }
                    case 27:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.fbAttributionId = tmpSubValue;
                            }
                            continue;
                        }
                    case 28:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadInt32();
                            instance.bv = tmpSubValue;
                            continue;
                        }
                    case 29:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.profileId = tmpSubValue;
                            }
                            continue;
                        }
                    case 30:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Fields 30 and 31 are independent string cases. Neither the order nor
                            // the presence of one depends on the other in this reader.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.thirdPartyId = tmpSubValue;
                            }
                            continue;
                        }
                    case 31:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.thirdPartyToken = tmpSubValue;
                            }
                            continue;
                        }
                    case 32:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.q = tmpSubValue;
                            }
                            continue;
                        }
                    case 33:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // socialIds is a nested StringToStringDictionaryMessage and follows
                            // the same start, read and end steps as field 1. A second field 33
                            // merges into the dictionary message already held by the instance.
                            StringToStringDictionaryMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.socialIds, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.socialIds = value;
                            }
                            continue;
                        }
                    case 34:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // signinParameters comes from the SocialSignOn namespace. The Read
                            // overload for SocialNetworkSignInParametersMessage is chosen by the
                            // declared type of the member passed in.
                            global::Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.signinParameters, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.signinParameters = value;
                            }
                            continue;
                        }
                    case 35:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // Field 35 is read as a 32-bit float, the only floating-point member
                            // of this message. The sender must use the fixed 32-bit wire type for
                            // it, or ReadSingle will not match the header's wire type.
                            var tmpSubValue = source.ReadSingle();
                            instance.deviceSize = tmpSubValue;
                            continue;
                        }
                    // Unknown field numbers, such as a 36, are skipped by SkipField using the wire
                    // type in the header, so extra data does not stop the read. The object is
                    // still created first, so input made only of unknown fields yields an empty
                    // object rather than null.
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            // Covers an empty body: if no header was read, the caller still receives a fresh,
            // registered instance, so this method never returns null.
            if (instance == null) { instance = new global::Belsavel.Core.API.LoginMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LoginResponseMessage as at most one field: field 1, carrying
        /// socialIdsWithSocialAccount as a nested message. A null member writes zero bytes, and the
        /// matching Read turns that empty body back into a new, empty object.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.LoginResponseMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            // The exact-type comparison sends an instance of any class derived from
            // LoginResponseMessage to ThrowUnexpectedSubtype instead of writing it with this
            // layout.
            if (instance.GetType() != typeof(global::Belsavel.Core.API.LoginResponseMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.LoginResponseMessage), instance.GetType());
            }
            if (instance.socialIdsWithSocialAccount != null)
            {
                // WireType.String is the length-delimited wire type. Here it frames a nested
                // message, not text.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem prepares the length prefix and EndSubItem completes it once the
                // nested Write has finished. The pair must stay balanced around the recursive
                // call, or the parent's framing is corrupted.
                var tmpSubToken = global::ProtoBuf.ProtoWriter.StartSubItem(instance.socialIdsWithSocialAccount, dest);
                    Write(instance.socialIdsWithSocialAccount, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubToken, dest);
            }
        }
        /// <summary>
        /// Reads the single nested field of a LoginResponseMessage. It uses the same lazy creation,
        /// merge-into-existing and skip-unknown steps as the LoginMessage reader, and it returns a
        /// new instance for an empty body.
        /// </summary>
        private static global::Belsavel.Core.API.LoginResponseMessage Read(global::Belsavel.Core.API.LoginResponseMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            StringToStringDictionaryMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing the current member lets repeated field 1 entries merge
                                // into one dictionary message rather than the last one replacing
                                // the others.
                                value = Read(instance.socialIdsWithSocialAccount, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.socialIdsWithSocialAccount = value;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.API.LoginResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null) { instance = new global::Belsavel.Core.API.LoginResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LoginSuccessChangeEventMessage as one optional field 1 holding its
        /// ChangeEventMessage. A null ChangeEventMessage leaves the body empty.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage), instance.GetType());
            }
            if (instance.ChangeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmpSubToken = global::ProtoBuf.ProtoWriter.StartSubItem(instance.ChangeEventMessage, dest);
                    Write(instance.ChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubToken, dest);
            }
        }
        /// <summary>
        /// Reads a LoginSuccessChangeEventMessage, delegating field 1 to the ChangeEventMessage
        /// reader inside a sub-item. Repeated occurrences merge into the same nested object.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.ChangeEventMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.ChangeEventMessage = value;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LootChangeEventMessage as up to three length-delimited fields, in ascending
        /// order 1, 2 and 3. Each is omitted when its member is null. The matching Read accepts
        /// them in any order, so the ascending order is not required for reading back.
        /// </summary>
        private static void Write(global::Belsavel.Core.ChangeEvents.LootChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Core.ChangeEvents.LootChangeEventMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.LootChangeEventMessage), instance.GetType());
            }
            if (instance.ChangeEventMessage != null)
            {
                // Field 1 holds the shared ChangeEventMessage part, written through its own Write
                // overload inside a sub-item.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmpSubToken = global::ProtoBuf.ProtoWriter.StartSubItem(instance.ChangeEventMessage, dest);
                    Write(instance.ChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubToken, dest);
            }
            // Field 2 holds wrappedChangeEventMessage, whose type the matching Read declares as
            // SelfDescribingProtobufMessage. It is framed the same way as field 1.
            if (instance.wrappedChangeEventMessage != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmpSubToken = global::ProtoBuf.ProtoWriter.StartSubItem(instance.wrappedChangeEventMessage, dest);
                    Write(instance.wrappedChangeEventMessage, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubToken, dest);
            }
            // Field 3 holds lootDropIds as a nested IntToIntDictionaryMessage. A null member and
            // an empty one are written differently: null emits nothing, while an empty one emits a
            // header with a zero-length body.
            if (instance.lootDropIds != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tmpSubToken = global::ProtoBuf.ProtoWriter.StartSubItem(instance.lootDropIds, dest);
                    Write(instance.lootDropIds, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubToken, dest);
            }
        }
        /// <summary>
        /// Reads a LootChangeEventMessage. Each of the three nested fields is read by recursion
        /// into the member already on the instance, so data for the same field number accumulates
        /// across repeats.
        /// </summary>
        private static global::Belsavel.Core.ChangeEvents.LootChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.LootChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LootChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            global::Belsavel.Core.ChangeEvents.ChangeEventMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.ChangeEventMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.ChangeEventMessage = value;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LootChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // The local is typed SelfDescribingProtobufMessage, so overload
                            // resolution picks that type's Read for field 2.
                            SelfDescribingProtobufMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.wrappedChangeEventMessage, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.wrappedChangeEventMessage = value;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LootChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // lootDropIds uses the IntToIntDictionaryMessage reader. A null result
                            // keeps any dictionary the instance already held.
                            IntToIntDictionaryMessage value;
                            var tmpToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                value = Read(instance.lootDropIds, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmpToken, source);
                            if (value != null)
                            {
                                instance.lootDropIds = value;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LootChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null) { instance = new global::Belsavel.Core.ChangeEvents.LootChangeEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LootDropItemRewardMessage with both int32 fields always present, even when they
        /// are zero. Example: itemId 7 and itemQuantity 0 give the bytes 08 07 10 00. The header
        /// (1&lt;&lt;3)|0 is 0x08, then the value 7, then the header (2&lt;&lt;3)|0 is 0x10, then
        /// the value 0.
        /// </summary>
        private static void Write(global::Belsavel.Loot.LootDropItemRewardMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Loot.LootDropItemRewardMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.LootDropItemRewardMessage), instance.GetType());
            }
            // A negative itemId or itemQuantity is written as a ten-byte varint because WriteInt32
            // sign-extends it to 64 bits. Values from 0 to 127 take one byte.
            int tmp0 = instance.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
            int tmp1 = instance.itemQuantity;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        }
        /// <summary>
        /// Reads a LootDropItemRewardMessage. A field missing from the body leaves that member at
        /// the value held by the passed-in instance, or at the default of a new one.
        /// </summary>
        private static global::Belsavel.Loot.LootDropItemRewardMessage Read(global::Belsavel.Loot.LootDropItemRewardMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.LootDropItemRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // No null check is needed for an int. If field 1 appears twice, the
                            // later itemId replaces the earlier one.
                            int tmpSubValue = source.ReadInt32();
                            instance.itemId = tmpSubValue;
                            continue;
                        }
                    case 2:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.LootDropItemRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            int tmpSubValue = source.ReadInt32();
                            instance.itemQuantity = tmpSubValue;
                            continue;
                        }
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.LootDropItemRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null) { instance = new global::Belsavel.Loot.LootDropItemRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LootDropKeyRewardMessage as an optional string field 1. A null dropKey emits
        /// nothing, while an empty string emits a header followed by a zero length.
        /// </summary>
        private static void Write(global::Belsavel.Loot.LootDropKeyRewardMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Loot.LootDropKeyRewardMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.LootDropKeyRewardMessage), instance.GetType());
            }
            if (instance.dropKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(instance.dropKey, dest);
            }
        }
        /// <summary>
        /// Reads the dropKey string. The method returns a new, empty instance when the body has no
        /// fields, so callers never receive null.
        /// </summary>
        private static global::Belsavel.Loot.LootDropKeyRewardMessage Read(global::Belsavel.Loot.LootDropKeyRewardMessage instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.LootDropKeyRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            // A null result keeps any dropKey already on a passed-in instance.
                            var tmpSubValue = source.ReadString();
                            if (tmpSubValue != null)
                            {
                                instance.dropKey = tmpSubValue;
                            }
                            continue;
                        }
                    default:
                        {
                            if (instance == null) { instance = new global::Belsavel.Loot.LootDropKeyRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                            source.SkipField();
                            break;
                        }
                }
            }
            if (instance == null) { instance = new global::Belsavel.Loot.LootDropKeyRewardMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
            return instance;
        }
        /// <summary>
        /// Writes a LootEntryMessage: an optional entryKey, minLevel and maxLevel on every call,
        /// and each non-null element of lootPoolKeys as a repeated string field.
        /// </summary>
        private static void Write(global::Belsavel.Loot.LootEntryMessage instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::Belsavel.Loot.LootEntryMessage))
            {
                ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.LootEntryMessage), instance.GetType());
            }
            if (instance.entryKey != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(instance.entryKey, dest);
            }
            // minLevel and maxLevel are written even when they are zero. No check that minLevel is
            // at most maxLevel is made here, so any pair of values is emitted as given.
            int tmp2 = instance.minLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
            int tmp3 = instance.maxLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
            // A null array writes no field 4 at all, which gives the same bytes as an empty array.
            // A reader cannot tell the two apart.
            if (instance.lootPoolKeys != null)
            {
                string[] repeated = instance.lootPoolKeys;
                // Each element becomes its own field 4 entry with its own header, not a packed
                // block. The entries keep the array's order.
                for (int i = 0; i < repeated.Length; i++)
                {
                    string item = repeated[i];
                    // Null elements are dropped without a placeholder. Example: {"a", null, "b"}
                    // writes two field 4 entries, so the count and positions a reader sees differ
                    // from the source array.
                    if (item == null) continue;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(item, dest);
                }
            }
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
