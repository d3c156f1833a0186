/*
 * Converts several game and sign-in message types to and from the protobuf wire format by hand.
 * Each Write emits a type's fields in ascending field-number order, and each Read loops over
 * incoming field headers and assigns values into a new or supplied object. Nested records are
 * written as length-delimited sub-items. For those, the Write or Read overload for the nested type
 * is called between StartSubItem and EndSubItem. Scalars are always written, zeros included, while
 * strings, nested records and arrays appear only when non-null. Readers accept fields in any
 * order, skip unknown numbers, merge nested records into existing ones and append repeated fields
 * to arrays already present.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.API;
using Belsavel.OrderBoard;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Writes the embedded change-event base as field 1, then packId as field 2 and seenTime as
        /// field 3. When the base is null, field 1 is left out entirely, and a reader merging into
        /// an existing object keeps its own base.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage value, ProtoWriter dest)
        {
            // Only the exact type is accepted. A subclass instance is rejected through
            // ThrowUnexpectedSubtype instead of being written with just these fields, so subclass
            // data is not lost without notice.
            if (value.GetType() != typeof(Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage), value.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage var_ChangeEventMessage = value.ChangeEventMessage;
            if (var_ChangeEventMessage != null)
            {
                // Field 1 with wire type String gives tag byte 0x0A, which is (1 << 3) | 2.
                // EndSubItem completes the length prefix begun by StartSubItem, so the two calls
                // must stay paired around the nested Write.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken tok_ChangeEventMessage = ProtoWriter.StartSubItem(var_ChangeEventMessage, dest);
                Write(var_ChangeEventMessage, dest);
                ProtoWriter.EndSubItem(tok_ChangeEventMessage, dest);
            }
            // packId is written even when zero, so field 2 is always present, under tag 0x10. A
            // negative id takes ten bytes, because WriteInt32 sign-extends it to 64 bits before
            // varint encoding.
            int var_packId = (int)value.packId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_packId, dest);
            // seenTime is a 64-bit varint under tag 0x18. For example, a value of 300 encodes as
            // the two bytes 0xAC 0x02.
            long var_seenTime = (long)value.seenTime;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_seenTime, dest);
        }
        /// <summary>
        /// Fills value from the current record, or creates one on the first field when the caller
        /// passes null. NoteObject registers the new instance with the reader before any field is
        /// assigned. A field that occurs twice overwrites its earlier scalar value, so the last
        /// packId wins.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage Read(Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage value, ProtoReader source)
        {
          int fieldNumber;
          // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, and
          // that ends the loop. Inside a nested record, the limit set by the caller's StartSubItem
          // is what stops it.
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage(), source);
                // The existing base, possibly null, is handed to the nested Read. A second field 1
                // therefore merges into the first base instead of replacing it.
                Belsavel.Core.ChangeEvents.ChangeEventMessage var_ChangeEventMessage = (Belsavel.Core.ChangeEvents.ChangeEventMessage)value.ChangeEventMessage;
                SubItemToken tok_ChangeEventMessage = ProtoReader.StartSubItem(source);
                Belsavel.Core.ChangeEvents.ChangeEventMessage tmp_ChangeEventMessage = Read(var_ChangeEventMessage, source);
                ProtoReader.EndSubItem(tok_ChangeEventMessage, source);
                Belsavel.Core.ChangeEvents.ChangeEventMessage var_obj = (Belsavel.Core.ChangeEvents.ChangeEventMessage)tmp_ChangeEventMessage;
                // A null result leaves the current reference in place rather than clearing it.
                if (var_obj != null)
                  value.ChangeEventMessage = (Belsavel.Core.ChangeEvents.ChangeEventMessage)var_obj;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage(), source);
                // ReadInt32 accepts the ten-byte form written for negatives, so for example -1
                // round-trips as -1.
                int var_packId = (int)source.ReadInt32();
                value.packId = (Int32)var_packId;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage(), source);
                long var_seenTime = (long)source.ReadInt64();
                value.seenTime = (Int64)var_seenTime;
                break;
              }
              // Unknown field numbers, such as a field 4 from a sender with a larger layout, are
              // skipped with SkipField so the next header is read from the right position.
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          // A record with no fields still yields a fresh object, so a caller that passed null
          // always gets a non-null result.
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage(), source);
          return value;
        }
        /// <summary>
        /// Writes itemId, fulfilledCount and requiredCount as fields 1 to 3, all unconditionally. A
        /// requirement with all three at zero still costs six bytes: a one-byte tag and a one-byte
        /// varint for each field.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.SingleOrderItemRequirementMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.OrderBoard.SingleOrderItemRequirementMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.SingleOrderItemRequirementMessage), value.GetType());
            int var_itemId = (int)value.itemId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_itemId, dest);
            int var_fulfilledCount = (int)value.fulfilledCount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_fulfilledCount, dest);
            int var_requiredCount = (int)value.requiredCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_requiredCount, dest);
        }
        /// <summary>
        /// The three counters are stored exactly as read, with no range checks and no comparison
        /// between fulfilledCount and requiredCount.
        /// </summary>
        private static Belsavel.OrderBoard.SingleOrderItemRequirementMessage Read(Belsavel.OrderBoard.SingleOrderItemRequirementMessage value, ProtoReader source)
        {
          int fieldNumber;
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage(), source);
                int var_itemId = (int)source.ReadInt32();
                value.itemId = (Int32)var_itemId;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage(), source);
                int var_fulfilledCount = (int)source.ReadInt32();
                value.fulfilledCount = (Int32)var_fulfilledCount;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage(), source);
                // Field 3 maps to requiredCount. Swapping case numbers here without swapping them
                // in Write would exchange the two counts across a round trip.
                int var_requiredCount = (int)source.ReadInt32();
                value.requiredCount = (Int32)var_requiredCount;
                break;
              }
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage(), source);
          return value;
        }
        /// <summary>
        /// coinCount, expCount and favorCount go to fields 1, 2 and 3 in that order. Renumbering
        /// one here without the matching Read case would deliver the value into a different
        /// property on the receiving side.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.SingleOrderRewardMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.OrderBoard.SingleOrderRewardMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.SingleOrderRewardMessage), value.GetType());
            int var_coinCount = (int)value.coinCount;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_coinCount, dest);
            int var_expCount = (int)value.expCount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_expCount, dest);
            int var_favorCount = (int)value.favorCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_favorCount, dest);
        }
        /// <summary>
        /// Callers pass an existing reward object when they already hold one. A repeated reward
        /// field then merges, with later counters replacing earlier ones and unmentioned counters
        /// kept.
        /// </summary>
        private static Belsavel.OrderBoard.SingleOrderRewardMessage Read(Belsavel.OrderBoard.SingleOrderRewardMessage value, ProtoReader source)
        {
          int fieldNumber;
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderRewardMessage(), source);
                // Each counter is assigned as soon as it is read, so a record that carries only
                // field 1 changes coinCount alone.
                int var_coinCount = (int)source.ReadInt32();
                value.coinCount = (Int32)var_coinCount;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderRewardMessage(), source);
                int var_expCount = (int)source.ReadInt32();
                value.expCount = (Int32)var_expCount;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderRewardMessage(), source);
                int var_favorCount = (int)source.ReadInt32();
                value.favorCount = (Int32)var_favorCount;
                break;
              }
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderRewardMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderRewardMessage(), source);
          return value;
        }
        /// <summary>
        /// Emits id, then each ticket requirement as its own field 2 record, then the reward,
        /// readyTime, name and startTime. Requirements are not packed: three requirements produce
        /// three separate tagged, length-prefixed entries.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.SingleOrderSlotMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.OrderBoard.SingleOrderSlotMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.SingleOrderSlotMessage), value.GetType());
            int var_id = (int)value.id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_id, dest);
            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] var_ticketInfos = value.ticketInfos;
            if (var_ticketInfos != null)
            {
                foreach (Belsavel.OrderBoard.SingleOrderItemRequirementMessage var_ticketInfos_i in var_ticketInfos)
                {
                    // Null elements are skipped. An array {a, null, b} therefore reads back as two
                    // elements, and entries after the null shift down one position.
                    if (var_ticketInfos_i == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken tok_ticketInfos = ProtoWriter.StartSubItem(var_ticketInfos_i, dest);
                    Write(var_ticketInfos_i, dest);
                    ProtoWriter.EndSubItem(tok_ticketInfos, dest);
                }
            }
            // A null reward omits field 3. A reader merging into an existing slot then keeps the
            // reward it already had.
            Belsavel.OrderBoard.SingleOrderRewardMessage var_rewards = value.rewards;
            if (var_rewards != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken tok_rewards = ProtoWriter.StartSubItem(var_rewards, dest);
                Write(var_rewards, dest);
                ProtoWriter.EndSubItem(tok_rewards, dest);
            }
            long var_readyTime = (long)value.readyTime;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_readyTime, dest);
            // A null name is omitted, but an empty string is still written as tag 0x2A followed by
            // a zero length byte.
            string var_name = value.name;
            if (var_name != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(var_name, dest);
            }
            // startTime follows name even though it is a number. The Read loop does not depend on
            // this order.
            long var_startTime = (long)value.startTime;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_startTime, dest);
        }
        /// <summary>
        /// Fills a slot record. Scalars are overwritten, the reward is merged, and requirement
        /// entries are appended to any array the object already carries.
        /// </summary>
        private static Belsavel.OrderBoard.SingleOrderSlotMessage Read(Belsavel.OrderBoard.SingleOrderSlotMessage value, ProtoReader source)
        {
          int fieldNumber;
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                // id is a plain int32 varint, unlike the string id used by the ticket record.
                int var_id = (int)source.ReadInt32();
                value.id = (Int32)var_id;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                // Repeated field 2 entries are collected into a list and then appended to the
                // array value already holds. Reading into a slot with existing requirements
                // extends them instead of replacing them.
                Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] orig = value.ticketInfos, prop;
                List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage> items = new List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage>();
                // The current field number is kept so that TryReadFieldHeader consumes the next
                // header only when it is another field 2. Any other header is left for the outer
                // loop to read.
                int num = source.FieldNumber;
                do
                {
                    SubItemToken tok = ProtoReader.StartSubItem(source);
                    // Each entry is read into a fresh object, so separate requirement records
                    // never merge with one another.
                    Belsavel.OrderBoard.SingleOrderItemRequirementMessage obj = Read((Belsavel.OrderBoard.SingleOrderItemRequirementMessage)null, source);
                    ProtoReader.EndSubItem(tok, source);
                    items.Add(obj);
                } while (source.TryReadFieldHeader(num));
                // num is reused for the old length. For example, with two existing entries and
                // three read here, prop has five slots: old entries at 0 and 1 and new ones at 2
                // to 4.
                num = orig == null ? 0 : orig.Length;
                prop = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage[num + items.Count];
                if (num != 0) orig.CopyTo(prop, 0);
                items.CopyTo(prop, num);
                if (prop != null) value.ticketInfos = prop;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                // The current reward is passed in so that a field 3 record updates only the
                // counters it carries.
                Belsavel.OrderBoard.SingleOrderRewardMessage var_rewards = (Belsavel.OrderBoard.SingleOrderRewardMessage)value.rewards;
                SubItemToken tok_rewards = ProtoReader.StartSubItem(source);
                Belsavel.OrderBoard.SingleOrderRewardMessage tmp_rewards = Read(var_rewards, source);
                ProtoReader.EndSubItem(tok_rewards, source);
                Belsavel.OrderBoard.SingleOrderRewardMessage var_obj = (Belsavel.OrderBoard.SingleOrderRewardMessage)tmp_rewards;
                if (var_obj != null)
                  value.rewards = (Belsavel.OrderBoard.SingleOrderRewardMessage)var_obj;
                break;
              }
              case 4: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                // readyTime and startTime are both read as 64-bit varints. Each keeps the last
                // occurrence if the field repeats.
                long var_readyTime = (long)source.ReadInt64();
                value.readyTime = (Int64)var_readyTime;
                break;
              }
              case 5: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                // A null read result keeps any name already set on the object.
                string var_name = (string)source.ReadString();
                if (var_name != null)
                  value.name = (String)var_name;
                break;
              }
              case 6: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                long var_startTime = (long)source.ReadInt64();
                value.startTime = (Int64)var_startTime;
                break;
              }
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderSlotMessage(), source);
          return value;
        }
        /// <summary>
        /// Uses a layout like the slot record, but with a string id as field 1, name as field 4 and
        /// no time fields. With id, name and reward null and no non-null requirements, nothing at
        /// all is written.
        /// </summary>
        private static void Write(Belsavel.OrderBoard.SingleOrderTicketMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.OrderBoard.SingleOrderTicketMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.SingleOrderTicketMessage), value.GetType());
            string var_id = value.id;
            if (var_id != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(var_id, dest);
            }
            Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] var_itemRequirements = value.itemRequirements;
            if (var_itemRequirements != null)
            {
                foreach (Belsavel.OrderBoard.SingleOrderItemRequirementMessage var_itemRequirements_i in var_itemRequirements)
                {
                    // As in the slot writer, null requirements are dropped, so indexes can shift
                    // between writer and reader.
                    if (var_itemRequirements_i == null) continue;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken tok_itemRequirements = ProtoWriter.StartSubItem(var_itemRequirements_i, dest);
                    Write(var_itemRequirements_i, dest);
                    ProtoWriter.EndSubItem(tok_itemRequirements, dest);
                }
            }
            Belsavel.OrderBoard.SingleOrderRewardMessage var_rewards = value.rewards;
            if (var_rewards != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken tok_rewards = ProtoWriter.StartSubItem(var_rewards, dest);
                Write(var_rewards, dest);
                ProtoWriter.EndSubItem(tok_rewards, dest);
            }
            string var_name = value.name;
            if (var_name != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(var_name, dest);
            }
        }
        /// <summary>
        /// Fills a ticket record with the same merge rules as the slot reader. Strings are replaced
        /// only by non-null reads, and the reward is merged into the existing one.
        /// </summary>
        private static Belsavel.OrderBoard.SingleOrderTicketMessage Read(Belsavel.OrderBoard.SingleOrderTicketMessage value, ProtoReader source)
        {
          int fieldNumber;
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
                // The id arrives as a length-delimited string under field 1. A null result leaves
                // the current id unchanged.
                string var_id = (string)source.ReadString();
                if (var_id != null)
                  value.id = (String)var_id;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
                // New requirement entries are appended after existing ones, so reading the same
                // bytes twice into one ticket doubles the array.
                Belsavel.OrderBoard.SingleOrderItemRequirementMessage[] orig = value.itemRequirements, prop;
                List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage> items = new List<Belsavel.OrderBoard.SingleOrderItemRequirementMessage>();
                int num = source.FieldNumber;
                do
                {
                    SubItemToken tok = ProtoReader.StartSubItem(source);
                    Belsavel.OrderBoard.SingleOrderItemRequirementMessage obj = Read((Belsavel.OrderBoard.SingleOrderItemRequirementMessage)null, source);
                    ProtoReader.EndSubItem(tok, source);
                    items.Add(obj);
                } while (source.TryReadFieldHeader(num));
                // When orig is null, num becomes 0, nothing is copied and prop holds just the
                // entries read here. For example, three entries give a three-element array.
                num = orig == null ? 0 : orig.Length;
                prop = new Belsavel.OrderBoard.SingleOrderItemRequirementMessage[num + items.Count];
                if (num != 0) orig.CopyTo(prop, 0);
                items.CopyTo(prop, num);
                if (prop != null) value.itemRequirements = prop;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
                Belsavel.OrderBoard.SingleOrderRewardMessage var_rewards = (Belsavel.OrderBoard.SingleOrderRewardMessage)value.rewards;
                SubItemToken tok_rewards = ProtoReader.StartSubItem(source);
                Belsavel.OrderBoard.SingleOrderRewardMessage tmp_rewards = Read(var_rewards, source);
                ProtoReader.EndSubItem(tok_rewards, source);
                Belsavel.OrderBoard.SingleOrderRewardMessage var_obj = (Belsavel.OrderBoard.SingleOrderRewardMessage)tmp_rewards;
                if (var_obj != null)
                  value.rewards = (Belsavel.OrderBoard.SingleOrderRewardMessage)var_obj;
                break;
              }
              case 4: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
                // name shares the keep-on-null rule applied to id.
                string var_name = (string)source.ReadString();
                if (var_name != null)
                  value.name = (String)var_name;
                break;
              }
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.OrderBoard.SingleOrderTicketMessage(), source);
          return value;
        }
        /// <summary>
        /// Writes the change-event base as field 1, then questId, taskIndex and skipCost as fields
        /// 2 to 4. All three integers are written even when zero.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage), value.GetType());
            Belsavel.Core.ChangeEvents.ChangeEventMessage var_ChangeEventMessage = value.ChangeEventMessage;
            if (var_ChangeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken tok_ChangeEventMessage = ProtoWriter.StartSubItem(var_ChangeEventMessage, dest);
                Write(var_ChangeEventMessage, dest);
                ProtoWriter.EndSubItem(tok_ChangeEventMessage, dest);
            }
            int var_questId = (int)value.questId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_questId, dest);
            int var_taskIndex = (int)value.taskIndex;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_taskIndex, dest);
            int var_skipCost = (int)value.skipCost;
            // skipCost goes under tag 0x20, which is (4 << 3) | 0. A cost of 0 still costs two
            // bytes.
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(var_skipCost, dest);
        }
        /// <summary>
        /// Reads a skip record, merging field 1 into any existing base and overwriting the integer
        /// fields in place.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage Read(Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage value, ProtoReader source)
        {
          int fieldNumber;
          while((fieldNumber = source.ReadFieldHeader()) > 0)
          {
            switch(fieldNumber) {
              case 1: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
                // The current base is handed on so that a repeated field 1 merges rather than
                // replaces.
                Belsavel.Core.ChangeEvents.ChangeEventMessage var_ChangeEventMessage = (Belsavel.Core.ChangeEvents.ChangeEventMessage)value.ChangeEventMessage;
                SubItemToken tok_ChangeEventMessage = ProtoReader.StartSubItem(source);
                Belsavel.Core.ChangeEvents.ChangeEventMessage tmp_ChangeEventMessage = Read(var_ChangeEventMessage, source);
                ProtoReader.EndSubItem(tok_ChangeEventMessage, source);
                Belsavel.Core.ChangeEvents.ChangeEventMessage var_obj = (Belsavel.Core.ChangeEvents.ChangeEventMessage)tmp_ChangeEventMessage;
                if (var_obj != null)
                  value.ChangeEventMessage = (Belsavel.Core.ChangeEvents.ChangeEventMessage)var_obj;
                break;
              }
              case 2: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
                // questId and taskIndex are stored as read, with no check that the index fits the
                // quest.
                int var_questId = (int)source.ReadInt32();
                value.questId = (Int32)var_questId;
                break;
              }
              case 3: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
                int var_taskIndex = (int)source.ReadInt32();
                value.taskIndex = (Int32)var_taskIndex;
                break;
              }
              case 4: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
                // skipCost is stored without a sign or range check, so a negative value read here
                // is kept as is.
                int var_skipCost = (int)source.ReadInt32();
                value.skipCost = (Int32)var_skipCost;
                break;
              }
              default: {
                if (value == null)
                  ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
                source.SkipField();
                break;
              }
            }
          }
          if (value == null)
            ProtoReader.NoteObject(value = new Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage(), source);
          return value;
        }
        /// <summary>
        /// Writes the request base and the nested login record as length-delimited fields 1 and 2,
        /// callResult as a string under field 3, three 64-bit ids under fields 4 to 6 and the
        /// new-account flag under field 7. Only the first three fields can be left out.
        /// </summary>
        private static void Write(Belsavel.Core.SocialSignOn.SocialLoginMessage value, ProtoWriter dest)
        {
            if (value.GetType() != typeof(Belsavel.Core.SocialSignOn.SocialLoginMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Core.SocialSignOn.SocialLoginMessage), value.GetType());
            // A null request base omits field 1 rather than writing an empty record.
            Belsavel.Core.API.RequestMessage var_RequestMessage = value.RequestMessage;
            if (var_RequestMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken tok_RequestMessage = ProtoWriter.StartSubItem(var_RequestMessage, dest);
                Write(var_RequestMessage, dest);
                ProtoWriter.EndSubItem(tok_RequestMessage, dest);
            }
            // The login record goes through its own Write overload inside a separate length prefix
            // under tag 0x12.
            Belsavel.Core.API.LoginMessage var_loginMessage = value.loginMessage;
            if (var_loginMessage != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken tok_loginMessage = ProtoWriter.StartSubItem(var_loginMessage, dest);
                Write(var_loginMessage, dest);
                ProtoWriter.EndSubItem(tok_loginMessage, dest);
            }
            // callResult is written only when non-null. An empty string still produces tag 0x1A
            // and a zero length.
            string var_callResult = value.callResult;
            if (var_callResult != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(var_callResult, dest);
            }
            // The ids are written with WriteInt64 as plain varints. Small positive ids take one or
            // two bytes, while a negative id takes ten.
            long var_deviceId = (long)value.deviceId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_deviceId, dest);
            long var_socialAccountId = (long)value.socialAccountId;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_socialAccountId, dest);
            long var_socialUserId = (long)value.socialUserId;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt64(var_socialUserId, dest);
            // WriteBoolean emits a one-byte varint, 1 for true and 0 for false, after tag 0x38,
            // which is (7 << 3) | 0. The flag is written even when false.
            bool var_isNewSocialAccount = (bool)value.isNewSocialAccount;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(var_isNewSocialAccount, dest);
        }
    }
}
