using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage Read(OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // The instance is created lazily on the first field so an absent object is
                        // only allocated when the stream has content, and NoteObject registers it
                        // with the reader before nested fields are read, as protobuf-net requires
                        // for reference tracking.
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage0;
                        SubItemToken token1 = ProtoReader.StartSubItem(b);
                        // The existing nested message is passed in so data merges into it; the
                        // result is only assigned when non-null so a missing nested value never
                        // clears the field.
                        Core.ChangeEvents.ChangeEventMessage fChangeEventMessage1 = Read(a.ChangeEventMessage, b);
                        ProtoReader.EndSubItem(token1, b);
                        _fChangeEventMessage0 = fChangeEventMessage1;
                        if (_fChangeEventMessage0 != null)
                            a.ChangeEventMessage = _fChangeEventMessage0;
                        continue;

                    case 2:
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        int _fslotId1;
                        _fslotId1 = b.ReadInt32();
                        a.slotId = _fslotId1;
                        continue;

                    case 3:
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        string _fnextTicketId;
                        _fnextTicketId = b.ReadString();
                        // Strings are only assigned when non-null, so a field absent from the
                        // stream leaves the current value untouched.
                        if (_fnextTicketId != null)
                            a.nextTicketId = _fnextTicketId;
                        continue;

                    case 4:
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        int _ffavorAmount;
                        _ffavorAmount = b.ReadInt32();
                        a.favorAmount = _ffavorAmount;
                        continue;

                    case 5:
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        IntToIntDictionaryMessage _flootDropIds0;
                        SubItemToken token2 = ProtoReader.StartSubItem(b);
                        // The loot table is read as a nested length-delimited message and merged
                        // into the existing dictionary message.
                        IntToIntDictionaryMessage fItems_IntToIntDictionaryMessage0 = Read(a.lootDropIds, b);
                        ProtoReader.EndSubItem(token2, b);
                        _flootDropIds0 = fItems_IntToIntDictionaryMessage0;
                        if (_flootDropIds0 != null)
                            a.lootDropIds = _flootDropIds0;
                        continue;

                    case 6:
                        if (a == null) { a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage(); ProtoReader.NoteObject(a, b); }
                        string _fhash;
                        _fhash = b.ReadString();
                        if (_fhash != null)
                            a.hash = _fhash;
                        continue;

                    default:
                        // Unknown field numbers are skipped so newer senders can add fields
                        // without breaking this reader; the instance is still created so a message
                        // of only unknown fields yields an object.
                        if (a == null)
                        {
                            a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                            ProtoReader.NoteObject(a, b);
                        }
                        b.SkipField();
                        break;
                }
            }
            // An empty message produces a default instance rather than null.
            if (a == null)
            {
                a = new OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage a, ProtoWriter b)
        {
            // Only the exact type is accepted; a subclass instance throws because this writer
            // knows nothing of subtype fields.
            if (a.GetType() != typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage), a.GetType());

            Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage;
            _fChangeEventMessage = a.ChangeEventMessage;
            
            // A null nested message is omitted entirely, which the reader treats as leaving the
            // field unchanged.
            if (_fChangeEventMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token1 = ProtoWriter.StartSubItem(_fChangeEventMessage, b);
                Write(_fChangeEventMessage, b);
                ProtoWriter.EndSubItem(token1, b);        
            }

            // Integer fields are always written, even when zero, so the reader always overwrites
            // them.
            int _fslotId;
            _fslotId = a.slotId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(_fslotId, b);
            string _fnextTicketId;
            _fnextTicketId = a.nextTicketId;
            
            // Null strings produce no field; an empty string is still written and read back as
            // empty, so null and empty stay distinct only on the writer side.
            if (_fnextTicketId != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(_fnextTicketId, b);        
            }

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage Read(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // Unlike the other readers, this type is never constructed here: a null
                        // instance on any field, unknown field or an empty message throws, so
                        // callers must always supply an existing instance to merge into.
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); a = null; }
                        Core.ChangeEvents.ChangeEventMessage _fChangeEventMessage0;
                        SubItemToken token1 = ProtoReader.StartSubItem(b);
                        Core.ChangeEvents.ChangeEventMessage fChangeEventMessage1 = Read(a.ChangeEventMessage, b);
                        ProtoReader.EndSubItem(token1, b);
                        _fChangeEventMessage0 = fChangeEventMessage1;
                        if (_fChangeEventMessage0 != null)
                            a.ChangeEventMessage = _fChangeEventMessage0;
                        continue;

                    case 2:
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); a = null; }
                        int _fslotId;
                        _fslotId = b.ReadInt32();
                        a.slotId = _fslotId;
                        continue;

                    case 3:
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); a = null; }
                        string _fnextTicketId;
                        _fnextTicketId = b.ReadString();
                        if (_fnextTicketId != null)
                            a.nextTicketId = _fnextTicketId;
                        continue;

                    default:
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)); a = null; }
                        b.SkipField();
                        break;
                }
            }
            // An empty body still reaches this check, so reading this message with no instance
            // always throws rather than returning a default object.
            if (a == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage));
                a = null; 
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(Core.API.OrderBoardUpdateTicketsMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(Core.API.OrderBoardUpdateTicketsMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Core.API.OrderBoardUpdateTicketsMessage), a.GetType());

            Core.API.RequestMessage _fRequestMessage;
            _fRequestMessage = a.RequestMessage;
            
            // The request envelope is the only field of this message; when it is null the message
            // is written with no body.
            if (_fRequestMessage != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token1 = ProtoWriter.StartSubItem(_fRequestMessage, b);
                Write(_fRequestMessage, b);
                ProtoWriter.EndSubItem(token1, b);        
            }

            
        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static Core.API.OrderBoardUpdateTicketsMessage Read(Core.API.OrderBoardUpdateTicketsMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        // This reader never creates the message itself; a null instance throws
                        // even when the payload is empty.
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage)); a = null; }
                        Core.API.RequestMessage _fRequestMessage0;
                        SubItemToken token1 = ProtoReader.StartSubItem(b);
                        Core.API.RequestMessage fAPI_RequestMessage0 = Read(a.RequestMessage, b);
                        ProtoReader.EndSubItem(token1, b);
                        _fRequestMessage0 = fAPI_RequestMessage0;
                        if (_fRequestMessage0 != null)
                            a.RequestMessage = _fRequestMessage0;
                        continue;

                    default:
                        if (a == null) { TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage)); a = null; }
                        b.SkipField();
                        break;
                }
            }
            if (a == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Core.API.OrderBoardUpdateTicketsMessage));
                a = null; 
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderDiscardComponentMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(OrderBoard.OrderDiscardComponentMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderDiscardComponentMessage), a.GetType());

            bool _fpreviousOrderWasDiscarded;
            _fpreviousOrderWasDiscarded = a.previousOrderWasDiscarded;
            // The boolean is always written, so false also appears on the wire.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteBoolean(_fpreviousOrderWasDiscarded, b);

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderDiscardComponentMessage Read(OrderBoard.OrderDiscardComponentMessage a, ProtoReader b)
        {
          
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (a == null) { a = new OrderBoard.OrderDiscardComponentMessage(); ProtoReader.NoteObject(a, b); }
                        bool _fpreviousOrderWasDiscarded;
                        _fpreviousOrderWasDiscarded = b.ReadBoolean();
                        a.previousOrderWasDiscarded = _fpreviousOrderWasDiscarded;
                        continue;

                    default:
                        if (a == null)
                        {
                            a = new OrderBoard.OrderDiscardComponentMessage();
                            ProtoReader.NoteObject(a, b);
                        }
                        b.SkipField();
                        break;
                }
            }
            if (a == null)
            {
                a = new OrderBoard.OrderDiscardComponentMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderItemRewardsComponentMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(OrderBoard.OrderItemRewardsComponentMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderItemRewardsComponentMessage), a.GetType());

            Items.ItemQuantityMessage[] _fitemRewards;
            _fitemRewards = a.itemRewards;
            // A null array writes nothing, and null entries are skipped, so the reader gets back
            // fewer elements than the array held.
            if (_fitemRewards != null)
                for (int i1 = 0; i1 < _fitemRewards.Length; i1++) {
                    
                    Items.ItemQuantityMessage _i = _fitemRewards[i1];
                    if (_i != null) {
                        // Each element repeats field 1 with its own length-delimited header, which
                        // is the non-packed repeated form the reader loops over.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                        SubItemToken token1 = ProtoWriter.StartSubItem(_i, b);
                        Write(_i, b);
                        ProtoWriter.EndSubItem(token1, b);
                    }
                }
        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderItemRewardsComponentMessage Read(OrderBoard.OrderItemRewardsComponentMessage a, ProtoReader b)
        {
          
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (a == null) { a = new OrderBoard.OrderItemRewardsComponentMessage(); ProtoReader.NoteObject(a, b); }
                        Items.ItemQuantityMessage[] _fitemRewards0;
                        List<Items.ItemQuantityMessage> _items1 = new List<Items.ItemQuantityMessage>();
                        // The parsed elements are appended after any rewards already on the
                        // instance, so merging into an existing object grows the array rather than
                        // replacing it; for example 2 existing plus 3 read gives an array of 5
                        // with the old ones first.
                        _fitemRewards0 = a.itemRewards;
                        num = b.FieldNumber;
                        // protobuf-net reads all consecutive occurrences of field 1 in one pass;
                        // TryReadFieldHeader only consumes the next header when it matches this
                        // field number, so a different field ends the loop without being lost.
                        do {
                            SubItemToken token1 = ProtoReader.StartSubItem(b);
                            // Each element is read into a fresh instance rather than merged into
                            // an existing one, because repeated message fields append new elements
                            // on the wire.
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage1 = Read((Items.ItemQuantityMessage)null, b);
                            ProtoReader.EndSubItem(token1, b);
                            _items1.Add(fItems_ItemQuantityMessage1);
                        } while (b.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0itemRewards;
                        // A null existing array counts as length 0, so the copy of old elements is
                        // skipped and the new array holds only the parsed elements.
                        int num1 = ((_fitemRewards0 == null) ? 0 : _fitemRewards0.Length);
                        num = num1;
                        _0itemRewards = new Items.ItemQuantityMessage[num1 + _items1.Count];
                        // The copy of old elements is guarded because CopyTo on a null array would
                        // throw when there were no prior rewards.
                        if (num != 0)
                            _fitemRewards0.CopyTo(_0itemRewards, 0);
                        // New elements start at the offset equal to the old length, keeping wire
                        // order after the existing entries.
                        _items1.CopyTo(_0itemRewards, num);
                        _fitemRewards0 = _0itemRewards;
                        if (_fitemRewards0 != null)
                            a.itemRewards = _fitemRewards0;
                        continue;

                    default:
                        if (a == null)
                        {
                            a = new OrderBoard.OrderItemRewardsComponentMessage();
                            ProtoReader.NoteObject(a, b);
                        }
                        b.SkipField();
                        break;
                }
            }
            if (a == null)
            {
                a = new OrderBoard.OrderItemRewardsComponentMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(OrderBoard.OrderMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(OrderBoard.OrderMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(OrderBoard.OrderMessage), a.GetType());

            string _fhash;
            _fhash = a.hash;
            
            if (_fhash != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                ProtoWriter.WriteString(_fhash, b);        
            }

            string _fnameLocalizationKey;
            _fnameLocalizationKey = a.nameLocalizationKey;
            
            if (_fnameLocalizationKey != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(_fnameLocalizationKey, b);        
            }

            // Requirements go under field 3 and rewards under field 4; both use the same element
            // type, so swapping these numbers would silently exchange the two lists on read.
            Items.ItemQuantityMessage[] _f_itemRequirements;
            _f_itemRequirements = a._itemRequirements;
            if (_f_itemRequirements != null)
                for (int i1 = 0; i1 < _f_itemRequirements.Length; i1++) {
                    
                    Items.ItemQuantityMessage _i = _f_itemRequirements[i1];
                    if (_i != null) {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                        SubItemToken token1 = ProtoWriter.StartSubItem(_i, b);
                        Write(_i, b);
                        ProtoWriter.EndSubItem(token1, b);
                    }
                }
            Items.ItemQuantityMessage[] _f_itemRewards;
            _f_itemRewards = a._itemRewards;
            if (_f_itemRewards != null)
                for (int i2 = 0; i2 < _f_itemRewards.Length; i2++) {
                    
                    Items.ItemQuantityMessage _i = _f_itemRewards[i2];
                    if (_i != null) {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                        SubItemToken token2 = ProtoWriter.StartSubItem(_i, b);
                        Write(_i, b);
                        ProtoWriter.EndSubItem(token2, b);
                    }
                }
            int _fcooldownDurationSeconds;
            _fcooldownDurationSeconds = a.cooldownDurationSeconds;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(_fcooldownDurationSeconds, b);
            int _fmaturityDurationSeconds;
            _fmaturityDurationSeconds = a.maturityDurationSeconds;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt32(_fmaturityDurationSeconds, b);
            // The assigned time is a 64-bit value written as a varint; reading it with a 32-bit
            // reader would truncate it.
            long _fassignedTime;
            _fassignedTime = a.assignedTime;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt64(_fassignedTime, b);
            string _fsaltForHash;
            _fsaltForHash = a.saltForHash;
            
            if (_fsaltForHash != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                ProtoWriter.WriteString(_fsaltForHash, b);        
            }

        }

        /// <summary>
        /// Reads an object value
        /// </summary>
        /// <param name="a">The object being read</param>
        /// <param name="b">The protobuffer reader</param>
        /// <returns>The updated object instance; this may be different to the instance argument if
        /// either the original instance was null, or the stream defines a known sub-type of the
        /// object</returns>
        private static OrderBoard.OrderMessage Read(OrderBoard.OrderMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        string _fhash0;
                        _fhash0 = b.ReadString();
                        if (_fhash0 != null)
                            a.hash = _fhash0;
                        continue;

                    case 2:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        string _fnameLocalizationKey0;
                        _fnameLocalizationKey0 = b.ReadString();
                        if (_fnameLocalizationKey0 != null)
                            a.nameLocalizationKey = _fnameLocalizationKey0;
                        continue;

                    case 3:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        Items.ItemQuantityMessage[] _f_itemRequirements0;
                        List<Items.ItemQuantityMessage> _items1 = new List<Items.ItemQuantityMessage>();
                        // Like the rewards reader, new requirements are appended after any already
                        // on the instance instead of replacing them.
                        _f_itemRequirements0 = a._itemRequirements;
                        num = b.FieldNumber;
                        do {
                            SubItemToken token1 = ProtoReader.StartSubItem(b);
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage1 = Read((Items.ItemQuantityMessage)null, b);
                            ProtoReader.EndSubItem(token1, b);
                            _items1.Add(fItems_ItemQuantityMessage1);
                        } while (b.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0_itemRequirements;
                        int num1 = ((_f_itemRequirements0 == null) ? 0 : _f_itemRequirements0.Length);
                        num = num1;
                        _0_itemRequirements = new Items.ItemQuantityMessage[num1 + _items1.Count];
                        if (num != 0)
                            _f_itemRequirements0.CopyTo(_0_itemRequirements, 0);
                        _items1.CopyTo(_0_itemRequirements, num);
                        _f_itemRequirements0 = _0_itemRequirements;
                        if (_f_itemRequirements0 != null)
                            a._itemRequirements = _f_itemRequirements0;
                        continue;

                    case 4:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        Items.ItemQuantityMessage[] _f_itemRewards0;
                        List<Items.ItemQuantityMessage> _items2 = new List<Items.ItemQuantityMessage>();
                        // Rewards merge the same way under field 4, using a separate list and
                        // counter so the two repeated fields never mix.
                        _f_itemRewards0 = a._itemRewards;
                        num = b.FieldNumber;
                        do {
                            SubItemToken token2 = ProtoReader.StartSubItem(b);
                            Items.ItemQuantityMessage fItems_ItemQuantityMessage2 = Read((Items.ItemQuantityMessage)null, b);
                            ProtoReader.EndSubItem(token2, b);
                            _items2.Add(fItems_ItemQuantityMessage2);
                        } while (b.TryReadFieldHeader(num));
                        Items.ItemQuantityMessage[] _0_itemRewards;
                        int num2 = ((_f_itemRewards0 == null) ? 0 : _f_itemRewards0.Length);
                        num = num2;
                        _0_itemRewards = new Items.ItemQuantityMessage[num2 + _items2.Count];
                        if (num != 0)
                            _f_itemRewards0.CopyTo(_0_itemRewards, 0);
                        _items2.CopyTo(_0_itemRewards, num);
                        _f_itemRewards0 = _0_itemRewards;
                        if (_f_itemRewards0 != null)
                            a._itemRewards = _f_itemRewards0;
                        continue;

                    case 5:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        int _fcooldownDurationSeconds;
                        _fcooldownDurationSeconds = b.ReadInt32();
                        a.cooldownDurationSeconds = _fcooldownDurationSeconds;
                        continue;

                    case 6:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        int _fmaturityDurationSeconds;
                        _fmaturityDurationSeconds = b.ReadInt32();
                        a.maturityDurationSeconds = _fmaturityDurationSeconds;
                        continue;

                    case 7:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        long _fassignedTime;
                        _fassignedTime = b.ReadInt64();
                        a.assignedTime = _fassignedTime;
                        continue;

                    case 8:
                        if (a == null) { a = new OrderBoard.OrderMessage(); ProtoReader.NoteObject(a, b); }
                        string _fsaltForHash0;
                        _fsaltForHash0 = b.ReadString();
                        if (_fsaltForHash0 != null)
                            a.saltForHash = _fsaltForHash0;
                        continue;

                    default:
                        if (a == null)
                        {
                            a = new OrderBoard.OrderMessage();
                            ProtoReader.NoteObject(a, b);
                        }
                        b.SkipField();
                        break;
                }
            }
            if (a == null)
            {
                a = new OrderBoard.OrderMessage();
                ProtoReader.NoteObject(a, b);
            }
            return a;
        }

        /// <summary>
        /// Writes an object value to the protobuffer writer
        /// </summary>
        /// <param name="a">The object being written</param>
        /// <param name="b">The protobuffer writer</param>
        private static void Write(Energy.OutOfEnergyPromotionMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(Energy.OutOfEnergyPromotionMessage))
                TypeModel.ThrowUnexpectedSubtype(typeof(Energy.OutOfEnergyPromotionMessage), a.GetType());

            // Priority and points are always written, while each string field is written only when
            // not null, so a reader keeps its defaults for any omitted string.
            int _fpriority;
            _fpriority = a.priority;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(_fpriority, b);
            string _fimagePath, _ficonImage, _ftitleImage, _fgameName, _fshortName, _finstallUrl, _fappId, _fappHandler;
            _fimagePath = a.imagePath;
            
            if (_fimagePath != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(_fimagePath, b);        
            }

            _ficonImage = a.iconImage;
            
            if (_ficonImage != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                ProtoWriter.WriteString(_ficonImage, b);        
            }

            _ftitleImage = a.titleImage;
            
            if (_ftitleImage != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, b);
                ProtoWriter.WriteString(_ftitleImage, b);        
            }

            _fgameName = a.gameName;
            
            if (_fgameName != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                ProtoWriter.WriteString(_fgameName, b);        
            }

            _fshortName = a.shortName;
            
            if (_fshortName != null) {
                ProtoWriter.WriteFieldHeader(6, WireType.String, b);
                ProtoWriter.WriteString(_fshortName, b);        
            }

            int _fpoints;
            _fpoints = a.points;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt32(_fpoints, b);
            _finstallUrl = a.installUrl;
            
            if (_finstallUrl != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, b);
                ProtoWriter.WriteString(_finstallUrl, b);        
            }

            _fappId = a.appId;
            
            if (_fappId != null) {
                ProtoWriter.WriteFieldHeader(9, WireType.String, b);
                ProtoWriter.WriteString(_fappId, b);        
            }

            _fappHandler = a.appHandler;
            
            if (_fappHandler != null) {
                ProtoWriter.WriteFieldHeader(10, WireType.String, b);
                ProtoWriter.WriteString(_fappHandler, b);        
            }

        }

    }
}
