/*
 * Serializes and deserializes order-board change events, an order-board request message, order
 * components, orders and an out-of-energy promotion to and from the protobuf wire format, as part
 * of the GarnoLor type model. Each Read method loops over field headers until its sub-item ends,
 * dispatches on the field number, and merges values into the instance passed in. Most Read methods
 * create that instance on first need, while two throw when it is missing. Each Write method first
 * rejects derived instances, then emits fields in ascending field-number order, wrapping nested
 * messages in StartSubItem/EndSubItem. Nested types are handled by calling the matching Read or
 * Write overload, so field numbers and wire types must agree between the two sides.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage Read(OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage obj, ProtoReader source)
        {
            // Holds the current field number; the loop condition overwrites it with every header
            // read.
            int num;
            // ReadFieldHeader returns zero at the end of the current message or sub-item, so the
            // loop stops at the length boundary the caller set with StartSubItem, not at the end
            // of the whole stream.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    // Field 1 is a nested length-delimited ChangeEventMessage.
                    case 1:
                        // The instance is created lazily on the first field and registered with
                        // NoteObject, which keeps the reader's object tracking in step. The guard
                        // repeats in every case because any field number may arrive first.
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage0;
                        // StartSubItem reads the length prefix and limits the nested Read to those
                        // bytes; EndSubItem must get this same token back to restore the outer
                        // limit, or the rest of this message would be read with the wrong bounds.
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // The existing ChangeEventMessage is passed in, so a second occurrence of
                        // field 1 merges into it instead of starting over.
                        Core.ChangeEvents.ChangeEventMessage fChangeEventMessage1 = Read(obj.ChangeEventMessage, source);
                        ProtoReader.EndSubItem(token1, source);
                        _fChangeEventMessage0 = fChangeEventMessage1;
                        // A null result keeps whatever value the field already held.
                        if (_fChangeEventMessage0 != null)
                            obj.ChangeEventMessage = _fChangeEventMessage0;
                        continue;

                    case 2:
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        int _fslotId1;
                        // Read as a varint Int32. If field 2 appears twice, the last value wins.
                        _fslotId1 = source.ReadInt32();
                        obj.slotId = _fslotId1;
                        continue;

                    case 3:
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        string _fnextTicketId;
                        _fnextTicketId = source.ReadString();
                        // The string is assigned only when non-null, so any earlier value is
                        // otherwise kept.
                        if (_fnextTicketId != null)
                            obj.nextTicketId = _fnextTicketId;
                        continue;

                    case 4:
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        int _ffavorAmount;
                        // Last occurrence wins, as with slotId.
                        _ffavorAmount = source.ReadInt32();
                        obj.favorAmount = _ffavorAmount;
                        continue;

                    case 5:
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        IntToIntDictionaryMessage _flootDropIds0;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        // The current lootDropIds is handed to its Read overload so repeated
                        // field-5 entries merge into one dictionary message.
                        IntToIntDictionaryMessage fItems_IntToIntDictionaryMessage0 = Read(obj.lootDropIds, source);
                        ProtoReader.EndSubItem(token2, source);
                        _flootDropIds0 = fItems_IntToIntDictionaryMessage0;
                        if (_flootDropIds0 != null)
                            obj.lootDropIds = _flootDropIds0;
                        continue;

                    case 6:
                        if (obj == null) { obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(obj, source); }
                        string _fhash;
                        // Field 6 follows the same string rule as field 3.
                        _fhash = source.ReadString();
                        if (_fhash != null)
                            obj.hash = _fhash;
                        continue;

                    // Unknown field numbers land here. SkipField uses the wire type from the
                    // header just read to step over the value, so unknown data does not stop the
                    // decode.
                    default:
                        // The instance is still created, so a message holding only unknown fields
                        // does not come back null.
                        if (obj == null)
                        {
                            obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        // break leaves only the switch; the while loop then reads the next header,
                        // so this path behaves like the continue statements above.
                        break;
                }
            }
            // An empty sub-message (no fields at all) still returns a new instance. Callers that
            // keep the old value on null therefore get an object for a present but empty field.
            if (obj == null)
            {
                obj = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage obj, ProtoWriter dest)
        {
            // Only the exact type is accepted. A derived instance throws instead of being written
            // with this type's fields alone.
            if (obj.GetType() != typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage), obj.GetType());

            Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage;
            _fChangeEventMessage = obj.ChangeEventMessage;
            
            // A null sub-message writes nothing, not even a header, so the reading side leaves its
            // field unchanged.
            if (_fChangeEventMessage != null) {
                // WireType.String marks a length-delimited value, which is how nested messages are
                // framed.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem reserves room for the length prefix, the nested Write fills the
                // body, and EndSubItem then patches in the real length. The three calls must stay
                // in this order.
                SubItemToken token1 = ProtoWriter.StartSubItem(_fChangeEventMessage, dest);
                Write(_fChangeEventMessage, dest);
                ProtoWriter.EndSubItem(token1, dest);        
            }

            int _fslotId;
            _fslotId = obj.slotId;
            // slotId is always written, even when it is zero. A negative Int32 written as a varint
            // takes ten bytes on the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_fslotId, dest);
            string _fnextTicketId;
            _fnextTicketId = obj.nextTicketId;
            
            // nextTicketId becomes field 3 only when non-null.
            if (_fnextTicketId != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(_fnextTicketId, dest);        
            }

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage Read(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // This type is never constructed here. A null target throws through
                        // ThrowCannotCreateInstance, so callers must supply an existing instance
                        // before any field is read.
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); obj = null; }
                        Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage0;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // This merges into the instance's existing ChangeEventMessage, matching
                        // the framing written by the Write overload above.
                        Core.ChangeEvents.ChangeEventMessage fChangeEventMessage1 = Read(obj.ChangeEventMessage, source);
                        ProtoReader.EndSubItem(token1, source);
                        _fChangeEventMessage0 = fChangeEventMessage1;
                        if (_fChangeEventMessage0 != null)
                            obj.ChangeEventMessage = _fChangeEventMessage0;
                        continue;

                    case 2:
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); obj = null; }
                        int _fslotId;
                        // This is a plain varint Int32, and the last occurrence wins.
                        _fslotId = source.ReadInt32();
                        obj.slotId = _fslotId;
                        continue;

                    case 3:
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); obj = null; }
                        string _fnextTicketId;
                        _fnextTicketId = source.ReadString();
                        // A null string leaves the current nextTicketId untouched.
                        if (_fnextTicketId != null)
                            obj.nextTicketId = _fnextTicketId;
                        continue;

                    default:
                        // Unknown fields are skipped, but only once an instance exists.
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); obj = null; }
                        source.SkipField();
                        break;
                }
            }
            // With no instance passed in, even a sub-message with zero fields throws here.
            if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
                obj = null; 
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(Core.API.OrderBoardUpdateTicketsMessage obj, ProtoWriter dest)
        {
            // Exact-type check, as in the other Write methods.
            if (obj.GetType() != typeof(Core.API.OrderBoardUpdateTicketsMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Core.API.OrderBoardUpdateTicketsMessage), obj.GetType());

            Core.API.RequestMessage _fRequestMessage;
            _fRequestMessage = obj.RequestMessage;
            
            // RequestMessage is the only field. When it is null the message is written with no
            // fields at all, and the reading side will then see an empty sub-item.
            if (_fRequestMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // The token pairs this StartSubItem with the EndSubItem below so the length prefix
                // is filled in.
                SubItemToken token1 = ProtoWriter.StartSubItem(_fRequestMessage, dest);
                Write(_fRequestMessage, dest);
                ProtoWriter.EndSubItem(token1, dest);        
            }

            
        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static Core.API.OrderBoardUpdateTicketsMessage Read(Core.API.OrderBoardUpdateTicketsMessage obj, ProtoReader source)
        {
            int num;
            // Same header loop: it ends at the sub-item boundary.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // No instance is created here. Reading field 1 into a null target throws.
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage)); obj = null; }
                        Core.API.RequestMessage _fRequestMessage0;
                        SubItemToken token1 = ProtoReader.StartSubItem(source);
                        // The existing RequestMessage is passed in so its fields are merged rather
                        // than replaced.
                        Core.API.RequestMessage fAPI_RequestMessage0 = Read(obj.RequestMessage, source);
                        ProtoReader.EndSubItem(token1, source);
                        _fRequestMessage0 = fAPI_RequestMessage0;
                        // A null result keeps the current RequestMessage.
                        if (_fRequestMessage0 != null)
                            obj.RequestMessage = _fRequestMessage0;
                        continue;

                    default:
                        // Unknown fields are skipped only after the instance check passes.
                        if (obj == null) { TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage)); obj = null; }
                        source.SkipField();
                        break;
                }
            }
            // An empty sub-message with no supplied instance throws as well.
            if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage));
                obj = null; 
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderDiscardComponentMessage obj, ProtoWriter dest)
        {
            // Exact-type check before any bytes are written.
            if (obj.GetType() != typeof(OrderBoard.OrderDiscardComponentMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderDiscardComponentMessage), obj.GetType());

            bool _fpreviousOrderWasDiscarded;
            _fpreviousOrderWasDiscarded = obj.previousOrderWasDiscarded;
            // The flag is always written as a varint field 1 holding 0 or 1, even when it is
            // false.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(_fpreviousOrderWasDiscarded, dest);

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderDiscardComponentMessage Read(OrderBoard.OrderDiscardComponentMessage obj, ProtoReader source)
        {
          
            int num;
            // Reads until the enclosing sub-item ends.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Lazily creates and registers the component on its first field.
                        if (obj == null) { obj = new OrderBoard.OrderDiscardComponentMessage(); ProtoReader.NoteObject(obj, source); }
                        bool _fpreviousOrderWasDiscarded;
                        // ReadBoolean reads a varint, and the last occurrence wins.
                        _fpreviousOrderWasDiscarded = source.ReadBoolean();
                        obj.previousOrderWasDiscarded = _fpreviousOrderWasDiscarded;
                        continue;

                    default:
                        // Unknown fields still force the instance into existence before they are
                        // skipped.
                        if (obj == null)
                        {
                            obj = new OrderBoard.OrderDiscardComponentMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // An empty component still yields an object, with previousOrderWasDiscarded left at
            // its default.
            if (obj == null)
            {
                obj = new OrderBoard.OrderDiscardComponentMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderItemRewardsComponentMessage obj, ProtoWriter dest)
        {
            // Exact-type check against the component type.
            if (obj.GetType() != typeof(OrderBoard.OrderItemRewardsComponentMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderItemRewardsComponentMessage), obj.GetType());

            Items.ItemQuantityMessage[] _fitemRewards;
            _fitemRewards = obj.itemRewards;
            // A null array writes nothing. An empty array also writes nothing, so both read back
            // as the field's prior value.
            if (_fitemRewards != null)
                for (int i1 = 0; i1 < _fitemRewards.Length; i1++) {
                    
                    // Each element becomes its own field-1 sub-message (unpacked repeated
                    // encoding).
                    Items.ItemQuantityMessage _i = _fitemRewards[i1];
                    // Null elements are dropped. Writing an array of three with one null and
                    // reading it back gives two entries.
                    if (_i != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        SubItemToken token1 = ProtoWriter.StartSubItem(_i, dest);
                        Write(_i, dest);
                        ProtoWriter.EndSubItem(token1, dest);
                    }
                }
        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderItemRewardsComponentMessage Read(OrderBoard.OrderItemRewardsComponentMessage obj, ProtoReader source)
        {
          
            int num;
            // Same header loop as the other Read methods.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (obj == null) { obj = new OrderBoard.OrderItemRewardsComponentMessage(); ProtoReader.NoteObject(obj, source); }
                        Items.ItemQuantityMessage[] _fitemRewards0;
                        // This collects the run of consecutive field-1 entries before they are
                        // joined with any existing array.
                        List<Items.ItemQuantityMessage> _items1 = new List<Items.ItemQuantityMessage>();
                        // The current array is kept so the new entries are appended to it, not
                        // substituted for it.
                        _fitemRewards0 = obj.itemRewards;
                        // num is reused to hold field 1's number for TryReadFieldHeader. That call
                        // consumes the next header only when it carries the same number, so a run
                        // of entries is read in one pass and any other header is left for the
                        // outer loop.
                        num = source.FieldNumber;
                        do {
                            SubItemToken token1 = ProtoReader.StartSubItem(source);
                            // Null is passed as the target, so each entry is read on its own
                            // instead of merging into the previous one.
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage1 = Read((Items.ItemQuantityMessage)null, source);
                            // Each entry's EndSubItem must run before the next header is tried, or
                            // the next field would be read inside the old length bound.
                            ProtoReader.EndSubItem(token1, source);
                            _items1.Add(fItems_ItemQuantityMessage1);
                        } while (source.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0itemRewards;
                        // Old length, or zero when there is no array yet.
                        int num1 = ((_fitemRewards0 == null) ? 0 : _fitemRewards0.Length);
                        // num now serves as the offset where the new entries start.
                        num = num1;
                        // Sized to hold old plus new. With two existing entries and three read,
                        // the array has five: old at 0–1, new at 2–4.
                        _0itemRewards = new Items.ItemQuantityMessage[num1 + _items1.Count];
                        // Skipped when there is nothing to copy, which also avoids calling CopyTo
                        // on a null array.
                        if (num != 0)
                            _fitemRewards0.CopyTo(_0itemRewards, 0);
                        _items1.CopyTo(_0itemRewards, num);
                        _fitemRewards0 = _0itemRewards;
                        // The new array is never null here, so this always assigns. A run split by
                        // another field comes back to this case and appends again.
                        if (_fitemRewards0 != null)
                            obj.itemRewards = _fitemRewards0;
                        continue;

                    default:
                        // Unknown field: create the component if needed, then skip the value.
                        if (obj == null)
                        {
                            obj = new OrderBoard.OrderItemRewardsComponentMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // A component with no fields still comes back as an instance with whatever itemRewards
            // its constructor leaves.
            if (obj == null)
            {
                obj = new OrderBoard.OrderItemRewardsComponentMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderMessage obj, ProtoWriter dest)
        {
            // Exact-type check for the order.
            if (obj.GetType() != typeof(OrderBoard.OrderMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderMessage), obj.GetType());

            string _fhash;
            _fhash = obj.hash;
            
            // hash is written as field 1 only when non-null.
            if (_fhash != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(_fhash, dest);        
            }

            string _fnameLocalizationKey;
            _fnameLocalizationKey = obj.nameLocalizationKey;
            
            // nameLocalizationKey is written as field 2 only when non-null.
            if (_fnameLocalizationKey != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(_fnameLocalizationKey, dest);        
            }

            Items.ItemQuantityMessage[] _f_itemRequirements;
            _f_itemRequirements = obj._itemRequirements;
            // The requirements are written as repeated field 3, one sub-message per non-null
            // element, following the same rules as itemRewards in the component above.
            if (_f_itemRequirements != null)
                for (int i1 = 0; i1 < _f_itemRequirements.Length; i1++) {
                    
                    Items.ItemQuantityMessage _i = _f_itemRequirements[i1];
                    if (_i != null) {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                        SubItemToken token1 = ProtoWriter.StartSubItem(_i, dest);
                        Write(_i, dest);
                        ProtoWriter.EndSubItem(token1, dest);
                    }
                }
            Items.ItemQuantityMessage[] _f_itemRewards;
            _f_itemRewards = obj._itemRewards;
            // The rewards use field 4, so requirements and rewards stay in separate runs that the
            // reader collects independently.
            if (_f_itemRewards != null)
                for (int i2 = 0; i2 < _f_itemRewards.Length; i2++) {
                    
                    Items.ItemQuantityMessage _i = _f_itemRewards[i2];
                    if (_i != null) {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                        SubItemToken token2 = ProtoWriter.StartSubItem(_i, dest);
                        Write(_i, dest);
                        ProtoWriter.EndSubItem(token2, dest);
                    }
                }
            int _fcooldownDurationSeconds;
            _fcooldownDurationSeconds = obj.cooldownDurationSeconds;
            // cooldownDurationSeconds is always written, even when it is zero.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_fcooldownDurationSeconds, dest);
            int _fmaturityDurationSeconds;
            _fmaturityDurationSeconds = obj.maturityDurationSeconds;
            // maturityDurationSeconds is always written as field 6.
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_fmaturityDurationSeconds, dest);
            long _fassignedTime;
            _fassignedTime = obj.assignedTime;
            // assignedTime is a 64-bit varint on field 7, always written.
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt64(_fassignedTime, dest);
            string _fsaltForHash;
            _fsaltForHash = obj.saltForHash;
            
            // saltForHash is written as field 8 only when non-null.
            if (_fsaltForHash != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(_fsaltForHash, dest);        
            }

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="obj">The object being read</param>
        /// <param name="source">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderMessage Read(OrderBoard.OrderMessage obj, ProtoReader source)
        {
            int num;
            // Reads every field of the order until the sub-item ends.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Lazily creates and registers the order on its first field.
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        string _fhash0;
                        _fhash0 = source.ReadString();
                        // Non-null strings replace the hash; otherwise the earlier value is kept.
                        if (_fhash0 != null)
                            obj.hash = _fhash0;
                        continue;

                    case 2:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        string _fnameLocalizationKey0;
                        _fnameLocalizationKey0 = source.ReadString();
                        // The same rule applies to nameLocalizationKey.
                        if (_fnameLocalizationKey0 != null)
                            obj.nameLocalizationKey = _fnameLocalizationKey0;
                        continue;

                    case 3:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        Items.ItemQuantityMessage[] _f_itemRequirements0;
                        // Collects consecutive field-3 requirement entries.
                        List<Items.ItemQuantityMessage> _items1 = new List<Items.ItemQuantityMessage>();
                        _f_itemRequirements0 = obj._itemRequirements;
                        // TryReadFieldHeader on field 3 keeps reading requirements until a
                        // different field number appears.
                        num = source.FieldNumber;
                        do {
                            SubItemToken token1 = ProtoReader.StartSubItem(source);
                            // Each requirement is read into a fresh target, not merged.
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage1 = Read((Items.ItemQuantityMessage)null, source);
                            ProtoReader.EndSubItem(token1, source);
                            _items1.Add(fItems_ItemQuantityMessage1);
                        } while (source.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0_itemRequirements;
                        // Existing requirements come first and the new ones are appended after
                        // them, using the same concatenation as itemRewards in the component
                        // above.
                        int num1 = ((_f_itemRequirements0 == null) ? 0 : _f_itemRequirements0.Length);
                        num = num1;
                        // The array is sized as old plus new. One existing entry and two read
                        // gives a length of three.
                        _0_itemRequirements = new Items.ItemQuantityMessage[num1 + _items1.Count];
                        if (num != 0)
                            _f_itemRequirements0.CopyTo(_0_itemRequirements, 0);
                        _items1.CopyTo(_0_itemRequirements, num);
                        _f_itemRequirements0 = _0_itemRequirements;
                        // The joined array is never null, so it always replaces the field.
                        if (_f_itemRequirements0 != null)
                            obj._itemRequirements = _f_itemRequirements0;
                        continue;

                    case 4:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        Items.ItemQuantityMessage[] _f_itemRewards0;
                        // Rewards on field 4 are gathered the same way but kept apart from the
                        // requirements.
                        List<Items.ItemQuantityMessage> _items2 = new List<Items.ItemQuantityMessage>();
                        _f_itemRewards0 = obj._itemRewards;
                        // num now holds 4, so only a run of field-4 headers is consumed here.
                        num = source.FieldNumber;
                        do {
                            SubItemToken token2 = ProtoReader.StartSubItem(source);
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage2 = Read((Items.ItemQuantityMessage)null, source);
                            ProtoReader.EndSubItem(token2, source);
                            _items2.Add(fItems_ItemQuantityMessage2);
                        } while (source.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0_itemRewards;
                        // Offset for appending the new rewards after any already present.
                        int num2 = ((_f_itemRewards0 == null) ? 0 : _f_itemRewards0.Length);
                        num = num2;
                        _0_itemRewards = new Items.ItemQuantityMessage[num2 + _items2.Count];
                        if (num != 0)
                            _f_itemRewards0.CopyTo(_0_itemRewards, 0);
                        // New rewards land right after the old ones.
                        _items2.CopyTo(_0_itemRewards, num);
                        _f_itemRewards0 = _0_itemRewards;
                        if (_f_itemRewards0 != null)
                            obj._itemRewards = _f_itemRewards0;
                        continue;

                    case 5:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        int _fcooldownDurationSeconds;
                        // Varint Int32; the last occurrence wins.
                        _fcooldownDurationSeconds = source.ReadInt32();
                        obj.cooldownDurationSeconds = _fcooldownDurationSeconds;
                        continue;

                    case 6:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        int _fmaturityDurationSeconds;
                        // Same as field 5, for the maturity duration.
                        _fmaturityDurationSeconds = source.ReadInt32();
                        obj.maturityDurationSeconds = _fmaturityDurationSeconds;
                        continue;

                    case 7:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        long _fassignedTime;
                        // Read as a 64-bit varint to match the Int64 write of field 7.
                        _fassignedTime = source.ReadInt64();
                        obj.assignedTime = _fassignedTime;
                        continue;

                    case 8:
                        if (obj == null) { obj = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(obj, source); }
                        string _fsaltForHash0;
                        _fsaltForHash0 = source.ReadString();
                        // saltForHash keeps its previous value unless a non-null string arrives.
                        if (_fsaltForHash0 != null)
                            obj.saltForHash = _fsaltForHash0;
                        continue;

                    default:
                        // Unknown order fields are skipped after the order exists.
                        if (obj == null)
                        {
                            obj = new OrderBoard.OrderMessage();
                            ProtoReader.NoteObject(obj, source);
                        }
                        source.SkipField();
                        break;
                }
            }
            // A sub-message with no fields still produces an order with default values.
            if (obj == null)
            {
                obj = new OrderBoard.OrderMessage();
                ProtoReader.NoteObject(obj, source);
            }
            return obj;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="obj">The object being written</param>
        /// <param name="dest">The protobuffer writer</param>
        private static void Write(Energy.OutOfEnergyPromotionMessage obj, ProtoWriter dest)
        {
            // Exact-type check for the promotion message.
            if (obj.GetType() != typeof(Energy.OutOfEnergyPromotionMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Energy.OutOfEnergyPromotionMessage), obj.GetType());

            int _fpriority;
            _fpriority = obj.priority;
            // priority is always written as field 1, even when it is zero.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_fpriority, dest);
            // The string locals are declared together. Each one is written only when non-null, and
            // the numbers run 2–6 and 8–10 with points taking field 7.
            string _fimagePath, _ficonImage, _ftitleImage, _fgameName, _fshortName, _finstallUrl, _fappId, _fappHandler;
            _fimagePath = obj.imagePath;
            
            // Field 2.
            if (_fimagePath != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(_fimagePath, dest);        
            }

            _ficonImage = obj.iconImage;
            
            if (_ficonImage != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(_ficonImage, dest);        
            }

            _ftitleImage = obj.titleImage;
            
            if (_ftitleImage != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(_ftitleImage, dest);        
            }

            _fgameName = obj.gameName;
            
            if (_fgameName != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(_fgameName, dest);        
            }

            _fshortName = obj.shortName;
            
            if (_fshortName != null) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(_fshortName, dest);        
            }

            int _fpoints;
            _fpoints = obj.points;
            // points is always written, and its varint field 7 sits between the string fields.
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_fpoints, dest);
            _finstallUrl = obj.installUrl;
            
            // Field 8 is written only when non-null.
            if (_finstallUrl != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(_finstallUrl, dest);        
            }

            _fappId = obj.appId;
            
            // Field 9 follows the same null rule.
            if (_fappId != null) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(_fappId, dest);        
            }

            _fappHandler = obj.appHandler;
            
            // Field 10 is the last field, and it too is skipped when null.
            if (_fappHandler != null) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                ProtoWriter.WriteString(_fappHandler, dest);        
            }

        }

    }
}
