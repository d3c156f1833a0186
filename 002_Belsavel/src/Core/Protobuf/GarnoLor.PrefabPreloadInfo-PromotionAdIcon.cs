/*
 * Converts preload info, promotion ad dialog and promotion ad icon messages to and from the
 * protobuf wire format through protobuf-net's ProtoWriter and ProtoReader. Each Write walks an
 * object depth first. It wraps every nested object, such as an array element or the icon item's
 * dialog ad, between StartSubItem and EndSubItem so that it becomes a length-prefixed record. Each
 * Read loops over field headers, creates its instance when first needed, overwrites scalars,
 * appends to arrays and returns the instance. Overloads are chosen by static argument type, and
 * each Write and Read pair must agree on field numbers and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.Initialization;
using Belsavel.Core;
using Belsavel.Ads;


namespace Belsavel.Core.Protobuf
{
        public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
        {
            #region Read/Write Methods
            // BeginSerializeType
            private static void Write(Belsavel.Core.Initialization.PrefabPreloadInfoMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // Only the exact type is accepted; a derived instance would have its extra fields
                // silently lost, so it is rejected with an exception instead.
                if(instance.GetType() != typeof(Belsavel.Core.Initialization.PrefabPreloadInfoMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.PrefabPreloadInfoMessage), instance.GetType());
                
                {
                // Each non-null element is written as its own field-1 record, so a reader sees a
                // repeated field; null elements are skipped outright, so a round trip drops them
                // and shortens the array rather than keeping a null slot.
                Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] tmp = instance.preloadedPrefabEntries;
                // A null array and an empty array produce the same output, with no field-1 records
                // at all. A reader cannot tell them apart and leaves its target field as it was.
                if (tmp != null)
                {
                    int i;
                    // Elements are written in index order and Read appends them in the order they
                    // arrive, so the order survives. Positions still shift when nulls are dropped:
                    // [A, null, B] writes two records and reads back as [A, B], with B at index 1.
                    for(i = 0; i < tmp.Length; i++)
                    {
                        var x = tmp[i];
                        if(x == null) continue;
                        // The length-delimited wire type lets a reader bound the nested entry by
                        // its byte count. A reader that does not know this field number can skip
                        // the whole entry.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);

                        // StartSubItem and EndSubItem must bracket the nested Write exactly; the
                        // token carries the length-prefix bookkeeping for the sub-message, and an
                        // unmatched pair corrupts everything after it.
                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(x, dest);
                        // This call binds to the PreloadedPrefabEntryMessage overload by static
                        // type, so that overload's exact-type check runs once per element. The
                        // entry's fields land inside the sub-item opened just above.
                        Write(x, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
                }
                {
                    // Int32 values are always written, even when zero, unlike the string and array
                    // fields which are left out when null. A negative value costs ten bytes as a
                    // plain varint.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    // Field 2 has a one-byte header, so a value of 1500 costs three bytes in all.
                    // That is one header byte plus two varint bytes, because 1500 needs eleven
                    // bits at seven bits per byte.
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.amortizeOverMiliseconds, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    // Fields are written in ascending number, but Read dispatches each header on
                    // its own. It therefore accepts these three fields in any order.
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.delayMiliseconds, dest);
                }
    }
            // EndSerializeType
            // BeginDeserializeType

            private static Belsavel.Core.Initialization.PrefabPreloadInfoMessage Read(Belsavel.Core.Initialization.PrefabPreloadInfoMessage instance, global::ProtoBuf.ProtoReader source)
            {
                // A caller may pass an existing instance to merge into, or null to get a new one.
                // Either way the result comes back as the return value, which must be used because
                // the object may be created here.
                int fieldNumber;
                // A header of zero or less means the end of this message or sub-item; reading
                // stops there and the instance is returned.
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    // Every case ends with continue, so control always returns to the header loop
                    // and never falls out of the switch.
                    switch(fieldNumber)
                    {
                        case 1:
                        {
                            // The instance is created lazily on the first field and registered
                            // with NoteObject so the reader can track it; every branch repeats
                            // this so that whichever field arrives first creates it.
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage(), source);
                            // The current array is taken before this run is read. When it is null,
                            // oldLength is zero and nothing is copied from it below.
                            var old = instance.preloadedPrefabEntries;
                            int oldLength = old == null ? 0 : old.Length;
                            // The field number is captured before the loop so TryReadFieldHeader
                            // only keeps consuming consecutive records of this same field; any
                            // other header ends the run and goes back to the outer switch.
                            fieldNumber = source.FieldNumber;
                            List<Belsavel.Core.Initialization.PreloadedPrefabEntryMessage> list = new List<Belsavel.Core.Initialization.PreloadedPrefabEntryMessage>();
                            // A run of adjacent field-1 records is gathered into one list so the
                            // array is reallocated once per run instead of once per element.
                            // Records of this field separated by other fields start a new run and
                            // append again.
                            do{ 
                                // The nested Read stops because StartSubItem confines the reader
                                // to the entry's length prefix. Its header loop therefore sees the
                                // end of the sub-item, not the next field of the parent.
                                var tok2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each element is read into a fresh object (null instance), so
                                // elements never share state with each other or with earlier
                                // entries.
                                list.Add(Read((Belsavel.Core.Initialization.PreloadedPrefabEntryMessage)null, source));
                                // EndSubItem returns the reader to the parent's bounds, so the
                                // next header tested belongs to this preload message again.
                                global::ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                            } while(source.TryReadFieldHeader(fieldNumber));
                            
                            // Repeated field-1 records append to any entries already on the
                            // instance instead of replacing them. With 2 old entries and 3 read in
                            // this run, the new array has 5 slots: old at 0..1, new at 2..4.
                            // fieldNumber is reused here to hold the old length, not a field
                            // number.
                            var newRes = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[oldLength + list.Count]; fieldNumber = oldLength;
                            // A non-zero oldLength means old is non-null, so the copy runs only
                            // when there is something to copy. An existing empty array skips it,
                            // and the result holds just the new run.
                            if(fieldNumber != 0) old.CopyTo(newRes, 0);
                            list.CopyTo(newRes, fieldNumber);
                            // The field receives a fresh array and the previous array object is
                            // left unchanged. Any other holder of the old reference still sees
                            // only the earlier entries.
                            instance.preloadedPrefabEntries = newRes;
                            // When TryReadFieldHeader meets a different field, it leaves that
                            // header unread. ReadFieldHeader at the top of the loop then picks it
                            // up, so the header is not lost.
                            continue;
                        }
                        case 2:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage(), source);
                            // If field 2 appears more than once, the last value wins. Field 1
                            // behaves differently and appends every run.
                            instance.amortizeOverMiliseconds = source.ReadInt32();
                            continue;
                        }
                        case 3:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage(), source);
                            // Field 3 follows the same last-value-wins rule as field 2. A message
                            // without field 3 leaves delayMiliseconds at whatever the instance
                            // already held.
                            instance.delayMiliseconds = source.ReadInt32();
                            continue;
                        }
                        default:
                        {
                            // Unknown field numbers are skipped rather than rejected, so messages
                            // carrying newer fields still read; their data is discarded and not
                            // written back.
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PrefabPreloadInfoMessage(), source);
                            // SkipField uses the wire type from the header just read to know how
                            // far to advance: a varint, a fixed-width value or a length-prefixed
                            // block.
                            source.SkipField();
                            continue;
                        }
                    }
    }
            // An empty message with no fields still yields a new default instance, never null.
            if(instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.Initialization.PrefabPreloadInfoMessage(), source);
                            // When a caller passed an instance in, that same object is returned.
                            // Merging into an existing message therefore changes it in place.
                            return instance;
            }
            // EndDeserializeType
            // BeginSerializeType
            private static void Write(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // This check runs on each entry in turn. A derived entry in the array throws only
                // after the earlier entries have already been written to dest.
                if(instance.GetType() != typeof(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage), instance.GetType());
                
                {
                // Null strings are left out of the output entirely; on read an absent field keeps
                // the constructor default, so null and that default cannot be told apart after a
                // round trip.
                string tmp = instance.prefabName;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // WriteString writes a length prefix followed by the UTF-8 bytes. A
                    // ten-character ASCII name costs twelve bytes: one header byte, one length
                    // byte and ten content bytes.
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                    // preloadedAmount is written unconditionally, so zero still costs a header and
                    // one byte.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.preloadedAmount, dest);
                }
                {
                string tmp = instance.poolKey;
                // poolKey follows the same null rule as prefabName, so an entry with both strings
                // null writes only field 2.
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
    }
            // EndSerializeType
            // BeginDeserializeType

            private static Belsavel.Core.Initialization.PreloadedPrefabEntryMessage Read(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage instance, global::ProtoBuf.ProtoReader source)
            {
                // The field-number switch must stay in step with the Write method above: 1 name, 2
                // amount, 3 pool key. Renumbering either side alone breaks reading of existing
                // data.
                int fieldNumber;
                // The array reader always passes null here, so each entry starts from its
                // constructor defaults. Only the fields present in its record are set.
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch(fieldNumber)
                    {
                        case 1:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage(), source);
                            // A string is only assigned when non-null, so a value already on a
                            // supplied instance is kept in that case. The field being absent on
                            // the wire also leaves the existing value untouched.
                            string tmp = source.ReadString();
                            if(tmp != null) instance.prefabName = tmp;
                            continue;
                        }
                        case 2:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage(), source);
                            // A missing field 2 leaves preloadedAmount at the new entry's default.
                            // A record produced by Write always contains it.
                            instance.preloadedAmount = source.ReadInt32();
                            continue;
                        }
                        case 3:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage(), source);
                            // Field 3 is read as a string and must stay length-delimited to match
                            // the WriteString call in Write.
                            string tmp = source.ReadString();
                            if(tmp != null) instance.poolKey = tmp;
                            continue;
                        }
                        default:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage(), source);
                            // An entry record that carries extra fields still fills the three
                            // known ones. The unknown bytes are skipped within the sub-item's
                            // bounds.
                            source.SkipField();
                            continue;
                        }
                    }
    }
            if(instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Core.Initialization.PreloadedPrefabEntryMessage(), source);
                            // An empty sub-item, with zero bytes after its length prefix, still
                            // comes back as a default entry. As a result, an array slot filled by
                            // reading is never null.
                            return instance;
            }
            // EndDeserializeType
            // BeginSerializeType
            private static void Write(Belsavel.Ads.PromotionAdDialogItemMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // This Write serves both the elements of PromotionAdDialogMessage.ads and the
                // single dialogAd of an icon item. A change to this layout therefore changes both
                // containers.
                if(instance.GetType() != typeof(Belsavel.Ads.PromotionAdDialogItemMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdDialogItemMessage), instance.GetType());
                
                {
                // Every string field in this message shares one rule. It is left out of the output
                // when null, and on read an absent string leaves the existing value untouched.
                string tmp = instance.type;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                string tmp = instance.appleAppId;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                string tmp = instance.androidAppId;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                    // Field 4 has a one-byte header, so the flag always costs two bytes, false
                    // included.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    // The boolean goes out as a varint 0 or 1 and is always present.
                    global::ProtoBuf.ProtoWriter.WriteBoolean(instance.isScreenTappable, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    // The button and close-button geometry fields 5 to 8 and 13 to 17 are all
                    // plain Int32 varints, written even when zero.
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.buttonX, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.buttonY, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.buttonW, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                    // Any Int32, negative values included, round-trips unchanged through fields 5
                    // to 8.
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.buttonH, dest);
                }
                {
                string tmp = instance.backgroundImageUrl;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                    // width and height use Fixed32, four bytes each as IEEE single precision,
                    // whatever their value; ReadSingle on the other side must stay matched to this
                    // wire type.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
                    global::ProtoBuf.ProtoWriter.WriteSingle(instance.width, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, dest);
                    // A height of 0.5f and one of 1000f both take five bytes: one header byte and
                    // four payload bytes, because Fixed32 never shortens.
                    global::ProtoBuf.ProtoWriter.WriteSingle(instance.height, dest);
                }
                {
                string tmp = instance.closeButtonImageUrl;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.closeX, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.closeY, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.closeW, dest);
                }
                {
                    // From field 16 onward the header needs two bytes, because 16 shifted left by
                    // three is 128, which no longer fits in one varint byte. closeH therefore
                    // costs at least three bytes even when it is zero.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.closeH, dest);
                }
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
                    // closeDelay is stored and read as a plain Int32 like the geometry fields,
                    // with no unit conversion in either direction.
                    global::ProtoBuf.ProtoWriter.WriteInt32(instance.closeDelay, dest);
                }
                {
                string tmp = instance.installUrl;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                    // Fields 18 to 21 also carry two-byte headers. Each present string among them
                    // costs one byte more than a string in fields 1 to 15.
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                string tmp = instance.engagementUrl;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                string tmp = instance.appHandler;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
                {
                string tmp = instance.iconName;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
    }
            // EndSerializeType
            // BeginDeserializeType

            private static Belsavel.Ads.PromotionAdDialogItemMessage Read(Belsavel.Ads.PromotionAdDialogItemMessage instance, global::ProtoBuf.ProtoReader source)
            {
                // Field numbers 1 to 21 here must match the Write method one for one; the same
                // number with a different wire type would fail on read.
                int fieldNumber;
                // The switch covers every field number that Write emits. Any number above 21 falls
                // to the default case and is skipped.
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch(fieldNumber)
                    {
                        case 1:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // type is assigned exactly as read and is not compared against any
                            // expected set, so any string round-trips.
                            string tmp = source.ReadString();
                            if(tmp != null) instance.type = tmp;
                            continue;
                        }
                        case 2:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.appleAppId = tmp;
                            continue;
                        }
                        case 3:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.androidAppId = tmp;
                            continue;
                        }
                        case 4:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // Each appearance of field 4 replaces isScreenTappable. A record
                            // produced by Write always carries it, so merging such a record always
                            // overwrites the flag.
                            instance.isScreenTappable = source.ReadBoolean();
                            continue;
                        }
                        case 5:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.buttonX = source.ReadInt32();
                            continue;
                        }
                        case 6:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.buttonY = source.ReadInt32();
                            continue;
                        }
                        case 7:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.buttonW = source.ReadInt32();
                            continue;
                        }
                        case 8:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.buttonH = source.ReadInt32();
                            continue;
                        }
                        case 9:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.backgroundImageUrl = tmp;
                            continue;
                        }
                        case 10:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // Reads the four-byte float written as Fixed32 by field 10.
                            instance.width = source.ReadSingle();
                            continue;
                        }
                        case 11:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.height = source.ReadSingle();
                            continue;
                        }
                        case 12:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // closeButtonImageUrl is copied exactly as read. The same holds for
                            // every other URL-like field in this message.
                            string tmp = source.ReadString();
                            if(tmp != null) instance.closeButtonImageUrl = tmp;
                            continue;
                        }
                        case 13:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // The close-button values in fields 13 to 16 mirror the button values
                            // in fields 5 to 8. Each is overwritten on its own, so a record with
                            // only closeX changes just that value.
                            instance.closeX = source.ReadInt32();
                            continue;
                        }
                        case 14:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.closeY = source.ReadInt32();
                            continue;
                        }
                        case 15:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.closeW = source.ReadInt32();
                            continue;
                        }
                        case 16:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.closeH = source.ReadInt32();
                            continue;
                        }
                        case 17:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            instance.closeDelay = source.ReadInt32();
                            continue;
                        }
                        case 18:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.installUrl = tmp;
                            continue;
                        }
                        case 19:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.engagementUrl = tmp;
                            continue;
                        }
                        case 20:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.appHandler = tmp;
                            continue;
                        }
                        case 21:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.iconName = tmp;
                            continue;
                        }
                        default:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // A record that carries, for example, a field 22 still reads its first
                            // 21 fields normally. Only the unknown field's bytes are discarded.
                            source.SkipField();
                            continue;
                        }
                    }
    }
            if(instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Ads.PromotionAdDialogItemMessage(), source);
                            // Both callers here, the dialog list reader and the icon item reader,
                            // rely on this return value being non-null.
                            return instance;
            }
            // EndDeserializeType
            // BeginSerializeType
            private static void Write(Belsavel.Ads.PromotionAdDialogMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // This overload handles the list container. Its items go through the dialog item
                // Write, which runs its own exact-type check.
                if(instance.GetType() != typeof(Belsavel.Ads.PromotionAdDialogMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdDialogMessage), instance.GetType());
                
                {
                // Same repeated-field layout as the preload entries: one field-1 record per
                // non-null item, null items dropped.
                Belsavel.Ads.PromotionAdDialogItemMessage[] tmp = instance.ads;
                // A null or empty ads array makes this Write emit nothing at all. Reading those
                // zero bytes back gives a default instance whose ads keep their constructor value.
                if (tmp != null)
                {
                    int i;
                    for(i = 0; i < tmp.Length; i++)
                    {
                        var x = tmp[i];
                        if(x == null) continue;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);

                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(x, dest);
                        // Each item's fields are wrapped in their own length-prefixed record.
                        // Items therefore never mix fields, even though their field numbers
                        // overlap with the container's.
                        Write(x, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
                }
    }
            // EndSerializeType
            // BeginDeserializeType

            private static Belsavel.Ads.PromotionAdDialogMessage Read(Belsavel.Ads.PromotionAdDialogMessage instance, global::ProtoBuf.ProtoReader source)
            {
                // Only field 1 has meaning at this level and every other number is skipped. An
                // item field that appears directly in the container is ignored rather than
                // misread.
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch(fieldNumber)
                    {
                        case 1:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogMessage(), source);
                            var old = instance.ads;
                            int oldLength = old == null ? 0 : old.Length;
                            // This holds the current field number, which is always 1 here, so the
                            // loop below keeps reading only ads records.
                            fieldNumber = source.FieldNumber;
                            List<Belsavel.Ads.PromotionAdDialogItemMessage> list = new List<Belsavel.Ads.PromotionAdDialogItemMessage>();
                            do{ 
                                var tok2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each item runs the full item Read. Unknown fields inside one
                                // item are skipped there without ending or disturbing the list.
                                list.Add(Read((Belsavel.Ads.PromotionAdDialogItemMessage)null, source));
                                global::ProtoBuf.ProtoReader.EndSubItem(tok2, source);
                            } while(source.TryReadFieldHeader(fieldNumber));
                            
                            // As with the preload entries, newly read items are appended after any
                            // existing ones. For 1 existing ad and 2 read, the array becomes 3
                            // long with the old one first.
                            var newRes = new Belsavel.Ads.PromotionAdDialogItemMessage[oldLength + list.Count]; fieldNumber = oldLength;
                            // This is the same guard as for the preload array: a non-zero
                            // oldLength means old is non-null.
                            if(fieldNumber != 0) old.CopyTo(newRes, 0);
                            list.CopyTo(newRes, fieldNumber);
                            // Reading the same bytes twice into one instance doubles the list,
                            // because the old items stay at the front. Two ads become four.
                            instance.ads = newRes;
                            continue;
                        }
                        default:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdDialogMessage(), source);
                            source.SkipField();
                            continue;
                        }
                    }
    }
            if(instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Ads.PromotionAdDialogMessage(), source);
                            return instance;
            }
            // EndDeserializeType
            // BeginSerializeType
            private static void Write(Belsavel.Ads.PromotionAdIconItemMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // This overload handles one icon item. Its dialogAd goes through the dialog item
                // Write, which makes each icon record a record nested within a record.
                if(instance.GetType() != typeof(Belsavel.Ads.PromotionAdIconItemMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdIconItemMessage), instance.GetType());
                
                {
                // The nested dialog ad is only written when present; a null one leaves no field-1
                // record at all.
                Belsavel.Ads.PromotionAdDialogItemMessage tmp = instance.dialogAd;
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    
                    var tok = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    // This call binds to the PromotionAdDialogItemMessage overload, the same one
                    // used for the dialog list.
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
                }
                {
                string tmp = instance.imageUrl;
                // imageUrl follows the string null rule. An icon with neither a dialogAd nor an
                // imageUrl writes nothing and reads back as a default item.
                if (tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
                }
    }
            // EndSerializeType
            // BeginDeserializeType

            private static Belsavel.Ads.PromotionAdIconItemMessage Read(Belsavel.Ads.PromotionAdIconItemMessage instance, global::ProtoBuf.ProtoReader source)
            {
                // An icon item has no repeated fields, so each of its two fields is either
                // overwritten or merged and never appended.
                int fieldNumber;
                while((fieldNumber = source.ReadFieldHeader()) > 0)
                {
                    switch(fieldNumber)
                    {
                        case 1:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdIconItemMessage(), source);
                            // The existing dialogAd, if any, is passed in so a repeated field 1
                            // merges into the same object rather than replacing it; fields missing
                            // from the later record keep their earlier values.
                            var tmp = instance.dialogAd;
                            // StartSubItem limits the reader to the dialog record's length, so the
                            // dialog Read stops at its end. Field 2 of this icon item is then read
                            // by this loop, not by the nested one.
                            var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            tmp = Read(tmp, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                            // Read returns a non-null instance even for an empty sub-message, so a
                            // present field 1 always sets dialogAd.
                            if(tmp != null) instance.dialogAd = tmp;
                            continue;
                        }
                        case 2:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdIconItemMessage(), source);
                            string tmp = source.ReadString();
                            if(tmp != null) instance.imageUrl = tmp;
                            continue;
                        }
                        default:
                        {
                            if(instance == null)
                                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Belsavel.Ads.PromotionAdIconItemMessage(), source);
                            source.SkipField();
                            continue;
                        }
                    }
    }
            // An icon item record of zero length yields a default item whose dialogAd is left at
            // its constructor value.
            if(instance == null)
                global::ProtoBuf.ProtoReader.NoteObject(instance = new Belsavel.Ads.PromotionAdIconItemMessage(), source);
                            return instance;
            }
            // EndDeserializeType
            // BeginSerializeType
            private static void Write(Belsavel.Ads.PromotionAdIconMessage instance, global::ProtoBuf.ProtoWriter dest)
            {
                // This is the outer container: an icon message holds icon items, and each of those
                // may hold one dialog item.
                if(instance.GetType() != typeof(Belsavel.Ads.PromotionAdIconMessage))
                    ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdIconMessage), instance.GetType());
                
                {
                // Icon items follow the same rule: each non-null element becomes one
                // length-prefixed field-1 record and nulls are skipped.
                Belsavel.Ads.PromotionAdIconItemMessage[] tmp = instance.ads;
                // As with the dialog list, a null ads array and an empty one produce the same
                // empty output.
                if (tmp != null)
                {
                    int i;
                    for(i = 0; i < tmp.Length; i++)
                    {
                        var x = tmp[i];
                        if(x == null) continue;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);

                        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(x, dest);
                        // This call binds to the icon item overload, so each element can nest a
                        // dialog item. That gives three levels of length-prefixed records: icon
                        // message, icon item, dialog item.
                        Write(x, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                    }
                }
                }
            }
            // EndSerializeType
            #endregion
        }
}
