/*
 * Converts five message types to and from the protobuf wire format, using protobuf-net's
 * ProtoReader and ProtoWriter inside a TypeModel subclass. Each Write overload rejects derived
 * types, then emits fields in ascending field-number order. Nested messages are wrapped in
 * length-delimited sub-items and handed to the matching Write overload for their type. Each Read
 * overload loops over field headers and merges values into the instance it is given, creating one
 * when none was passed. A Write and its Read must agree on every field number and wire type, or a
 * round trip loses or misreads data.
 */
using System;
using System.Collections.Generic;

using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.DisplayNotice;
using Belsavel.EndGameBundles;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Core.Protobuf
{
public sealed partial class GarnoLor : TypeModel
{
        /// <summary>
        /// Reads a DownloadSampleMessage field by field until ReadFieldHeader returns 0, which
        /// marks the end of the current message. When instance is not null, the fields are merged
        /// into it. When it is null, a new object is created.
        /// </summary>
        static Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage Read(Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage instance, ProtoReader source)
        {
            // num receives the field number from each header. It stays above zero until the reader
            // hits the end of the message or the bound of the enclosing sub-item.
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                // The switch is keyed on the field number only, not the wire type. For example, a
                // leading byte 0x08 is tag 8, which is field 1 ((8 >> 3) = 1) with wire type
                // varint (8 & 7 = 0), so it lands in case 1.
                switch(num)
                {
                    case 1:
                    {
                        // The object is created only when the first field arrives. It is
                        // registered with NoteObject so the reader can track it as soon as it
                        // exists.
                        if(instance == null)
                        {
                            instance = new Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The int is decoded as a varint. If field 1 appears twice, the second
                        // value replaces the first, so the last occurrence on the wire wins.
                        int fieldValue = source.ReadInt32();
                        instance.bytesDownloaded = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Repeated strings are added to the list already on the instance, so
                        // reading into an existing object extends its list instead of replacing
                        // it.
                        List<string> value = instance.filesDownloaded;
                        // oldValue keeps the original list reference so the code after the loop
                        // can tell whether a new list was allocated and needs assigning.
                        List<string> oldValue = value;
                        if(value == null)
                            value = new List<string>();
                        // Consecutive entries with the same field number are read in one pass.
                        // TryReadFieldHeader consumes the next header only if it matches, and
                        // otherwise leaves it for the outer loop.
                        int nextField = source.FieldNumber;
                        // The outer loop has already consumed the header for this entry, so the
                        // first string is read unconditionally. For example, three field-2 entries
                        // "a", "b", "c" followed by a field-3 entry add all three strings in one
                        // pass. TryReadFieldHeader then declines the field-3 header and leaves it
                        // for the outer loop.
                        do
                            value.Add(source.ReadString());
                        while(source.TryReadFieldHeader(nextField));
                        // If the existing list was reused, it already holds the new entries, so
                        // the property is not set again. Only a freshly created list is assigned
                        // back.
                        if(oldValue == value)
                            value = null;
                        if(value != null)
                            instance.filesDownloaded = value;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Same append-and-reuse handling as filesDownloaded, applied to field 3.
                        List<string> value = instance.failedDownloads;
                        List<string> oldValue = value;
                        if(value == null)
                            value = new List<string>();
                        // nextField is 3 here. The loop stops at the first header with a different
                        // number, even if more field-3 entries come later; those later entries
                        // re-enter this case and append to the same list.
                        int nextField = source.FieldNumber;
                        do
                            value.Add(source.ReadString());
                        while(source.TryReadFieldHeader(nextField));
                        if(oldValue == value)
                            value = null;
                        if(value != null)
                            instance.failedDownloads = value;
                        break;
                    }
                    // Unknown field numbers are skipped rather than rejected, so messages carrying
                    // fields this model does not define still decode.
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // SkipField uses the wire type of the header just read to step over the
                        // value. Without it, the next ReadFieldHeader would start in the middle of
                        // the unknown value's bytes.
                        source.SkipField();
                        break;
                    }
                }
            }
            // An empty message, or one with no fields at all, still produces a default instance
            // rather than null.
            if(instance == null)
            {
                instance = new Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage();
                ProtoReader.NoteObject(instance, source);
            }
            // The returned object is the one passed in whenever the caller supplied it. Callers
            // that merge into an existing object can therefore rely on getting the same reference
            // back.
            return instance;
        }
        /// <summary>
        /// Writes a DynamicItemNoticeMessage. The field numbers here must match the case labels in
        /// the matching Read, or round-tripping breaks.
        /// </summary>
        static void Write(Belsavel.DisplayNotice.DynamicItemNoticeMessage instance, ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance throws instead of being written
            // with its extra members silently dropped.
            if(instance.GetType() != typeof(Belsavel.DisplayNotice.DynamicItemNoticeMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.DynamicItemNoticeMessage), instance.GetType());
            }
            DisplayNoticeMessage displayNotice;
            
            displayNotice = instance.displayNotice;
            // The nested notice is written as a length-delimited sub-item. The
            // StartSubItem/EndSubItem pair must wrap exactly one nested write so its length prefix
            // comes out right.
            if(displayNotice != null)
            {
                // WireType.String is protobuf's length-delimited type, used for strings, bytes and
                // nested messages alike. For field 1 the tag is (1 << 3) | 2 = 10.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // The token returned here must be the one passed to EndSubItem. The writer uses it
                // to fill in the nested message's length once the nested bytes are known.
                SubItemToken token = ProtoWriter.StartSubItem(displayNotice, dest);
                // Overload resolution picks the Write that takes a DisplayNoticeMessage, so the
                // nested notice is written by that type's own field rules inside this sub-item.
                Write(displayNotice, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            
            string dynamicType;
            dynamicType = instance.dynamicType;
            // Null strings are omitted entirely. An empty string is still written.
            if(dynamicType != null)
            {
                // A string is written as a length prefix followed by its UTF-8 bytes. For example,
                // "ab" after the header 0x12 becomes 0x02 0x61 0x62.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(dynamicType, dest);
            }
            
            int itemId;
            itemId = instance.itemId;
            // Integers are written unconditionally, even when zero, so every serialized notice
            // carries fields 3 and 11 to 15. A negative value takes ten bytes as a plain varint.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
            
            string backgroundImageUrl;
            backgroundImageUrl = instance.backgroundImageUrl;
            // Null string fields are left off the wire. The reader then keeps whatever value its
            // target instance already had, which is how a null survives a round trip into a fresh
            // object.
            if(backgroundImageUrl != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(backgroundImageUrl, dest);
            }
            
            string headerText;
            headerText = instance.headerText;
            if(headerText != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(headerText, dest);
            }
            
            string subTitle;
            subTitle = instance.subTitle;
            if(subTitle != null)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(subTitle, dest);
            }
            
            string bodyText;
            bodyText = instance.bodyText;
            if(bodyText != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(bodyText, dest);
            }
            
            string mainAction;
            mainAction = instance.mainAction;
            if(mainAction != null)
            {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(mainAction, dest);
            }
            
            string mainActionText;
            mainActionText = instance.mainActionText;
            if(mainActionText != null)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(mainActionText, dest);
            }
            
            string secondAction;
            secondAction = instance.secondAction;
            if(secondAction != null)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                ProtoWriter.WriteString(secondAction, dest);
            }
            
            int timer;
            timer = instance.timer;
            // From here on the fields are plain varints with one-byte tags. For example, timer is
            // field 11, tag 11 << 3 = 88.
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
            ProtoWriter.WriteInt32(timer, dest);
            
            int expireTime;
            expireTime = instance.expireTime;
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
            ProtoWriter.WriteInt32(expireTime, dest);
            
            int startTime;
            startTime = instance.startTime;
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
            // startTime and endTime are written independently. No ordering between them is checked
            // here, so whatever pair the instance holds is sent as is.
            ProtoWriter.WriteInt32(startTime, dest);
            
            int endTime;
            endTime = instance.endTime;
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
            ProtoWriter.WriteInt32(endTime, dest);
            
            int salePrice;
            salePrice = instance.salePrice;
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            // salePrice is field 15, tag 15 << 3 = 120. That is the largest tag that still fits in
            // a single varint byte.
            ProtoWriter.WriteInt32(salePrice, dest);
            
            string sideImageUrl;
            sideImageUrl = instance.sideImageUrl;
            if(sideImageUrl != null)
            {
                // Field 16 with wire type String gives tag (16 << 3) | 2 = 130. Since 130 exceeds
                // 127, this header takes two bytes (0x82 0x01), unlike every earlier header in
                // this message.
                ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                ProtoWriter.WriteString(sideImageUrl, dest);
            }
        }
        /// <summary>
        /// Reads a DynamicItemNoticeMessage. Fields may arrive in any order, and a later occurrence
        /// of the same scalar field overwrites the earlier one.
        /// </summary>
        static Belsavel.DisplayNotice.DynamicItemNoticeMessage Read(Belsavel.DisplayNotice.DynamicItemNoticeMessage instance, ProtoReader source)
        {
            int num;
            // Each iteration handles exactly one field. Because the cases are independent, fields
            // written out of order by another encoder are still applied correctly.
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        // Every case repeats the lazy creation, because any field, including an
                        // unknown one, may be the first to arrive.
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The existing nested notice is handed to the nested reader, so a repeated
                        // field 1 merges into the same object instead of replacing it.
                        DisplayNoticeMessage oldValue = instance.displayNotice;
                        // The token bounds the nested read to the sub-item's length. EndSubItem
                        // must run before the next header is read in this message.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // This resolves to the Read overload for DisplayNoticeMessage. That
                        // overload returns oldValue after merging into it, or a new object when
                        // oldValue is null.
                        DisplayNoticeMessage value = GarnoLor.Read(oldValue, source);
                        // EndSubItem checks that the nested reader consumed exactly the sub-item's
                        // length and then restores the outer message's bounds. Skipping it would
                        // leave the reader confined to the nested message's length.
                        ProtoReader.EndSubItem(token, source);
                        DisplayNoticeMessage fieldValue = value;
                        if(fieldValue != null)
                            instance.displayNotice = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // ReadString consumes the length prefix and the UTF-8 bytes. An empty
                        // string arrives as "" and is stored, because only null is filtered below.
                        string fieldValue = source.ReadString();
                        // A string field that is absent from the data leaves the value already on
                        // the instance unchanged.
                        if(fieldValue != null)
                            instance.dynamicType = fieldValue;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // A negative itemId arrives as a ten-byte varint and decodes back to the
                        // same negative int32.
                        int fieldValue = source.ReadInt32();
                        instance.itemId = fieldValue;
                        break;
                    }
                    case 4:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.backgroundImageUrl = fieldValue;
                        break;
                    }
                    case 5:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.headerText = fieldValue;
                        break;
                    }
                    case 6:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.subTitle = fieldValue;
                        break;
                    }
                    case 7:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.bodyText = fieldValue;
                        break;
                    }
                    case 8:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.mainAction = fieldValue;
                        break;
                    }
                    case 9:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.mainActionText = fieldValue;
                        break;
                    }
                    case 10:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.secondAction = fieldValue;
                        break;
                    }
                    case 11:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // timer, expireTime, startTime, endTime and salePrice are all overwritten
                        // on each occurrence. No range or relationship between them is checked
                        // while reading.
                        int fieldValue = source.ReadInt32();
                        instance.timer = fieldValue;
                        break;
                    }
                    case 12:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.expireTime = fieldValue;
                        break;
                    }
                    case 13:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.startTime = fieldValue;
                        break;
                    }
                    case 14:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.endTime = fieldValue;
                        break;
                    }
                    case 15:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.salePrice = fieldValue;
                        break;
                    }
                    case 16:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Field 16 is recognised here even though its tag spans two bytes.
                        // ReadFieldHeader has already decoded the full varint, so num is simply
                        // 16.
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.sideImageUrl = fieldValue;
                        break;
                    }
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // An unknown field leaves every known member of the instance untouched.
                        // Only the reader's position advances.
                        source.SkipField();
                        break;
                    }
                }
            }
            // Reaching here with no instance means the loop ended at its first header check, so
            // the data held no fields at all.
            if(instance == null)
            {
                instance = new Belsavel.DisplayNotice.DynamicItemNoticeMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes a DynamicNoticeGiftChangeEventMessage as the nested change event in field 1,
        /// followed by giftId in field 2. giftId is always written, even when zero.
        /// </summary>
        static void Write(Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage instance, ProtoWriter dest)
        {
            // A derived type would fail this check before any byte is written, so the output is
            // never left with a half-written message from this method.
            if(instance.GetType() != typeof(Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage), instance.GetType());
            }
            ChangeEventMessage changeEvent;
            
            changeEvent = instance.ChangeEventMessage;
            // When ChangeEventMessage is null, field 1 is not written at all. A reader merging
            // into an existing object then keeps that object's change event.
            if(changeEvent != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(changeEvent, dest);
                Write(changeEvent, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            
            int giftId;
            giftId = instance.giftId;
            // giftId is field 2, tag 16. A giftId of 5 writes 0x10 0x05.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(giftId, dest);
        }
        /// <summary>
        /// Reads a DynamicNoticeGiftChangeEventMessage. Like the other readers here, it creates the
        /// instance when the first field arrives, or at the end if none did. Field 1 merges the
        /// nested change event, and field 2 overwrites giftId.
        /// </summary>
        static Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage Read(Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage instance, ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The change event already on the instance is passed in so the nested read
                        // merges into it.
                        ChangeEventMessage oldValue = instance.ChangeEventMessage;
                        // Opening the sub-item reads the length prefix, so the nested Read stops
                        // at the end of the change event rather than running into giftId.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        ChangeEventMessage value = GarnoLor.Read(oldValue, source);
                        ProtoReader.EndSubItem(token, source);
                        ChangeEventMessage fieldValue = value;
                        if(fieldValue != null)
                            instance.ChangeEventMessage = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // A repeated field 2 overwrites the earlier giftId, so only the last value
                        // on the wire is kept.
                        int fieldValue = source.ReadInt32();
                        instance.giftId = fieldValue;
                        break;
                    }
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes an EditUsernameMessage. The request header goes in field 1, the username in field
        /// 2 only when it is not null, and favorCost in field 3 always.
        /// </summary>
        static void Write(Belsavel.Core.EditUsernameMessage instance, ProtoWriter dest)
        {
            if(instance.GetType() != typeof(Belsavel.Core.EditUsernameMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.Core.EditUsernameMessage), instance.GetType());
            }
            RequestMessage request;
            
            request = instance.RequestMessage;
            // Without a request header, field 1 is omitted. Field 2 and field 3 may still be
            // written, so a message can carry a username and cost with no request attached.
            if(request != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(request, dest);
                Write(request, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            
            string username;
            username = instance.username;
            if(username != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(username, dest);
            }
            
            int favorCost;
            favorCost = instance.favorCost;
            // favorCost is written even when zero. For example, 300 becomes 0x18 0xAC 0x02, since
            // 300 splits into the low seven bits 44 (0x2C, with the continuation bit 0x80 set) and
            // a remaining 2.
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(favorCost, dest);
        }
        /// <summary>
        /// Reads an EditUsernameMessage. The nested request in field 1 is merged into any request
        /// already present, and unknown fields are skipped.
        /// </summary>
        static Belsavel.Core.EditUsernameMessage Read(Belsavel.Core.EditUsernameMessage instance, ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.EditUsernameMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The existing request, if any, goes to the nested Read, so a second
                        // field-1 entry adds to the request's fields instead of discarding them.
                        RequestMessage oldValue = instance.RequestMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        RequestMessage value = GarnoLor.Read(oldValue, source);
                        ProtoReader.EndSubItem(token, source);
                        RequestMessage fieldValue = value;
                        if(fieldValue != null)
                            instance.RequestMessage = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.EditUsernameMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        // A username already on the instance is replaced only when this field
                        // actually appears. ReadString's result is stored whether or not it is
                        // empty.
                        if(fieldValue != null)
                            instance.username = fieldValue;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.EditUsernameMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // favorCost is taken exactly as decoded. No sign or range check happens
                        // here.
                        int fieldValue = source.ReadInt32();
                        instance.favorCost = fieldValue;
                        break;
                    }
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.Core.EditUsernameMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        break;
                    }
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.Core.EditUsernameMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes an EndGameBundleInfoMessage. id is always emitted, bundleName only when it is not
        /// null, and itemIds one entry per element.
        /// </summary>
        static void Write(Belsavel.EndGameBundles.EndGameBundleInfoMessage instance, ProtoWriter dest)
        {
            if(instance.GetType() != typeof(Belsavel.EndGameBundles.EndGameBundleInfoMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.EndGameBundles.EndGameBundleInfoMessage), instance.GetType());
            }
            int id;
            
            id = instance.id;
            // id is written first and unconditionally. An id of 0 produces 0x08 0x00.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(id, dest);
            
            string bundleName;
            bundleName = instance.bundleName;
            if(bundleName != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(bundleName, dest);
            }
            
            int[] itemIds;
            itemIds = instance.itemIds;
            if(itemIds != null)
            {
                // Each id is written with its own field 3 header, in the unpacked form. The reader
                // accepts this form as well as the packed one. A null array writes nothing. An
                // empty array also writes nothing, so the reader cannot tell an empty array from a
                // null one.
                for(int index = 0; index < itemIds.Length; index++)
                {
                    int itemId;
                    
                    itemId = itemIds[index];
                    // For example, itemIds [4, 7] produce 0x18 0x04 0x18 0x07. The packed
                    // equivalent that the reader also accepts would be 0x1A 0x02 0x04 0x07.
                    ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(itemId, dest);
                }
            }
        }
        /// <summary>
        /// Reads an EndGameBundleInfoMessage. Repeated occurrences of field 3, whether packed or
        /// not, accumulate into itemIds.
        /// </summary>
        static Belsavel.EndGameBundles.EndGameBundleInfoMessage Read(Belsavel.EndGameBundles.EndGameBundleInfoMessage instance, ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        // A later field 1 replaces id, so a merged message ends up with the last
                        // id seen.
                        instance.id = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string fieldValue = source.ReadString();
                        if(fieldValue != null)
                            instance.bundleName = fieldValue;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // oldValue is the array already on the instance. It is read before
                        // decoding so the new numbers can be appended after it.
                        int[] oldValue = instance.itemIds;
                        int[] merged;
                        
                        {
                            // The list gathers this occurrence's numbers before they are merged
                            // into a fixed-size array, since the count is not known until decoding
                            // ends.
                            List<int> list = new List<int>();
                            {
                                // A wire type of String means the sender packed the numbers into
                                // one length-prefixed block; any other wire type means each number
                                // arrived under its own field 3 header. Both forms must be
                                // accepted because protobuf allows either encoding for a repeated
                                // integer field.
                                if(source.WireType != WireType.String)
                                {
                                    // Unpacked path. The first number's header was consumed by the
                                    // outer loop, and TryReadFieldHeader pulls in each following
                                    // field-3 header one at a time.
                                    int nextField = source.FieldNumber;
                                    do
                                        list.Add(source.ReadInt32());
                                    while(source.TryReadFieldHeader(nextField));
                                }
                                else
                                {
                                    // Packed path. StartSubItem reads the block's byte length, and
                                    // HasSubValue keeps returning true until those bytes are used
                                    // up. For example, 0x1A 0x02 0x04 0x07 yields 4 and 7. The
                                    // EndSubItem call must pair with this token.
                                    SubItemToken packedToken = ProtoReader.StartSubItem(source);
                                    while(ProtoReader.HasSubValue(WireType.Variant, source))
                                        list.Add(source.ReadInt32());
                                    ProtoReader.EndSubItem(packedToken, source);
                                }
                            }
                            {
                                // The decoded numbers are appended to any array already on the
                                // instance rather than replacing it, following protobuf merge
                                // rules. For example, an existing [4, 7] followed by a block
                                // holding [9] becomes [4, 7, 9].
                                int length = oldValue == null ? 0 : oldValue.Length;
                                // The new array is sized to hold both parts. For example, an old
                                // length of 2 plus a list of 1 gives an array of 3.
                                int[] arr = new int[length + list.Count];
                                // CopyTo is skipped when there is nothing to copy, so a null
                                // existing array is never touched.
                                if(length != 0)
                                    oldValue.CopyTo(arr, 0);
                                // The decoded numbers start at index length, directly after any
                                // copied elements, which preserves wire order.
                                list.CopyTo(arr, length);
                                // Each occurrence of field 3 allocates a new array and copies the
                                // old contents in, so many separate occurrences cost a copy each
                                // time.
                                merged = arr;
                            }
                        }
                        // merged is always a new array at this point, so the assignment always
                        // happens, even when the list is empty and the array keeps its old
                        // contents.
                        int[] fieldValue = merged;
                        if(fieldValue != null)
                            instance.itemIds = fieldValue;
                        break;
                    }
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Skipping here keeps id, bundleName and itemIds as they were when an
                        // unknown field interrupts them.
                        source.SkipField();
                        break;
                    }
                }
            }
            if(instance == null)
            {
                instance = new Belsavel.EndGameBundles.EndGameBundleInfoMessage();
                ProtoReader.NoteObject(instance, source);
            }
            // When the caller passed an instance, its itemIds may now be a different array object
            // from the one it held before reading, even though the earlier values are kept at the
            // front.
            return instance;
        }
        /// <summary>
        /// Writes an EnqueueGlobalCraftChangeEventMessage. The three integer fields are always
        /// emitted in order 2, 3, 4 after the optional nested change event.
        /// </summary>
        static void Write(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage instance, ProtoWriter dest)
        {
            if(instance.GetType() != typeof(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage))
            {
                ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage), instance.GetType());
            }
            ChangeEventMessage changeEvent;
            
            changeEvent = instance.ChangeEventMessage;
            if(changeEvent != null)
            {
                // The nested change event is written first as field 1. Its length prefix lets a
                // reader skip it wholesale if it does not recognise field 1.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(changeEvent, dest);
                Write(changeEvent, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            
            int craftQueueId;
            craftQueueId = instance.craftQueueId;
            // craftQueueId, craftId and slotIndex use tags 16, 24 and 32. A zero in any of them
            // still costs two bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(craftQueueId, dest);
            
            int craftId;
            craftId = instance.craftId;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(craftId, dest);
            
            int slotIndex;
            slotIndex = instance.slotIndex;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            // slotIndex is written without any range check. A negative index is sent as a ten-byte
            // varint.
            ProtoWriter.WriteInt32(slotIndex, dest);
        }
        /// <summary>
        /// Reads an EnqueueGlobalCraftChangeEventMessage. It creates the object on demand, unlike
        /// the gift change event reader, which requires the caller to supply one.
        /// </summary>
        static Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage instance, ProtoReader source)
        {
            // Every case, including unknown fields, creates the instance when it is still null.
            // The result is never null whatever the data contains.
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                switch(num)
                {
                    case 1:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The nested change event is merged into the existing one when present. A
                        // null result leaves the property as it was.
                        ChangeEventMessage oldValue = instance.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // The nested read resolves to the ChangeEventMessage overload. It receives
                        // oldValue so existing change-event fields survive unless the data
                        // overwrites them.
                        ChangeEventMessage value = GarnoLor.Read(oldValue, source);
                        ProtoReader.EndSubItem(token, source);
                        ChangeEventMessage fieldValue = value;
                        if(fieldValue != null)
                            instance.ChangeEventMessage = fieldValue;
                        break;
                    }
                    case 2:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // A repeated field 2 replaces the earlier queue id. The same last-one-wins
                        // rule holds for craftId and slotIndex.
                        int fieldValue = source.ReadInt32();
                        instance.craftQueueId = fieldValue;
                        break;
                    }
                    case 3:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.craftId = fieldValue;
                        break;
                    }
                    case 4:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int fieldValue = source.ReadInt32();
                        instance.slotIndex = fieldValue;
                        break;
                    }
                    default:
                    {
                        if(instance == null)
                        {
                            instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Unknown fields from newer encoders are stepped over, so the three known
                        // integers still decode from a longer message.
                        source.SkipField();
                        break;
                    }
                }
            }
            // An input with no fields yields an object whose three integers are 0 and whose
            // ChangeEventMessage is whatever the type's constructor sets.
            if(instance == null)
            {
                instance = new Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
}
}
