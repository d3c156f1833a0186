/*
 * Converts seven message types to and from the protobuf wire format through a matched pair of
 * private static Write and Read overloads per type, on a partial TypeModel. Each Write checks the
 * exact runtime type and then emits fields in ascending field-number order. Each Read loops over
 * field headers until the current scope ends and assigns values as they arrive. Nested messages
 * recurse into the overload for their type inside a sub-item scope, so a repair order set contains
 * its stages and each stage contains its orders. Within a scope, each Read creates its target
 * object only once the first field header appears, and always returns an instance.
 */
namespace Belsavel.Core.Protobuf
{
    using ProtoBuf;
    using ProtoBuf.Meta;
    using Belsavel.Core.ChangeEvents;
    using Belsavel.EntityComponentSystem;
    using Belsavel.Game;
    using Belsavel.Game.ChangeEvents;
    using System;
    using System.Collections.Generic;

    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Emits the order set as fields 1 to 5. The two ids and field 4 are written
        /// unconditionally as varints. The stage list and the reward sub-message are written only
        /// when they are non-null. Because obj.GetType() is called first, obj must be non-null.
        /// </summary>
        private static void Write(AppRepairOrderSetEntityMessage obj, ProtoWriter dest)
        {
            // Only the exact class is accepted. A derived instance is rejected with an exception
            // rather than serialized as the base shape, which would silently drop its extra
            // members.
            if (obj.GetType() != typeof(AppRepairOrderSetEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetEntityMessage), obj.GetType());
            }
            // Integers are written even when they hold their default of zero. For example,
            // orderSetId = 7 becomes the header byte 0x08 (field 1, wire type 0) followed by 0x07,
            // and zero becomes 0x08 0x00. A negative int32 takes ten bytes under the standard
            // varint encoding.
            int orderSetId = obj.orderSetId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(orderSetId, dest);
            int repairableItemId = obj.repairableItemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(repairableItemId, dest);
            List<AppRepairOrderSetStageEntityMessage> stages = obj.stages;
            // A null list writes nothing for field 3. An empty list also writes nothing, so a
            // reader cannot tell the two apart.
            if (stages != null)
            {
                List<AppRepairOrderSetStageEntityMessage>.Enumerator enumerator = stages.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AppRepairOrderSetStageEntityMessage current = enumerator.Current;
                    // Each stage is a separate length-prefixed record rather than a packed block.
                    // Its header byte is 0x1A, which is (3 << 3) | 2, so two stages produce two
                    // 0x1A records one after the other.
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    // StartSubItem and EndSubItem bracket the nested write so the writer can fill
                    // in the length prefix for the stage's bytes. Every StartSubItem must be
                    // matched by its EndSubItem, in the same order.
                    SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                    // Overload resolution picks the stage writer, which in turn writes that
                    // stage's orders as nested records of their own.
                    Write(current, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Field 4 is written after the list only to keep ascending field order. The reader
            // below accepts the fields in any order.
            int repeatableItemId = obj.repeatableItemId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(repeatableItemId, dest);
            RewardComponentMessage rewardComponentMessage = obj.rewardComponentMessage;
            // A null reward omits field 5 entirely. On read, an absent field 5 leaves any existing
            // reward on the target untouched.
            if (rewardComponentMessage != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                SubItemToken token2 = ProtoWriter.StartSubItem(rewardComponentMessage, dest);
                Write(rewardComponentMessage, dest);
                ProtoWriter.EndSubItem(token2, dest);
            }
        }

        /// <summary>
        /// Fills obj, or a new instance when obj is null, from the current message scope. The result is
        /// never null, even for an empty input.
        /// </summary>
        private static AppRepairOrderSetEntityMessage Read(AppRepairOrderSetEntityMessage obj, ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns zero when the current scope ends, which is either the end of
            // the stream or the end of the enclosing sub-item. The loop therefore reads exactly
            // one message's fields.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        // The target is created lazily on the first field that needs it, then
                        // registered with the reader through NoteObject before any field is
                        // assigned. This same guard is repeated in every case so that whichever
                        // field arrives first creates the object.
                        if (obj == null)
                        {
                            AppRepairOrderSetEntityMessage message = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        int num2 = source.ReadInt32();
                        obj.orderSetId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetEntityMessage message2 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message2, source);
                            obj = message2;
                        }
                        int num3 = source.ReadInt32();
                        obj.repairableItemId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetEntityMessage message3 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message3, source);
                            obj = message3;
                        }
                        // New stages are appended to any list already on obj, so merging into an
                        // existing object adds to its stages rather than replacing them.
                        List<AppRepairOrderSetStageEntityMessage> collection = obj.stages;
                        List<AppRepairOrderSetStageEntityMessage> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<AppRepairOrderSetStageEntityMessage>();
                        }
                        // The field number is captured so that TryReadFieldHeader consumes only
                        // consecutive records with the same number. When the next field is
                        // different, its header is left for the outer loop to read.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<AppRepairOrderSetStageEntityMessage> list3 = collection;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Each stage is read into a fresh instance by passing null, so stages
                            // never merge into one another. Each added item is non-null, because
                            // the stage reader always returns an object.
                            AppRepairOrderSetStageEntityMessage item = Read((AppRepairOrderSetStageEntityMessage)null, source);
                            ProtoReader.EndSubItem(token, source);
                            list3.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // If the list was already on obj, it has been filled in place and needs no
                        // reassignment. Only a newly created list differs by reference, and only
                        // that list is stored back onto obj.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            obj.stages = objA;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetEntityMessage message5 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message5, source);
                            obj = message5;
                        }
                        int num4 = source.ReadInt32();
                        obj.repeatableItemId = num4;
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetEntityMessage message6 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message6, source);
                            obj = message6;
                        }
                        // The existing reward, if any, is handed to the nested reader, so the
                        // incoming fields merge into it instead of replacing the whole object.
                        RewardComponentMessage rewardComponentMessage = obj.rewardComponentMessage;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        RewardComponentMessage message8 = Read(rewardComponentMessage, source);
                        ProtoReader.EndSubItem(token2, source);
                        RewardComponentMessage message9 = message8;
                        // The nested reader in this file's pattern returns an instance. This check
                        // only keeps a null result from overwriting the current reward.
                        if (message9 != null)
                        {
                            obj.rewardComponentMessage = message9;
                        }
                        continue;
                    }
                }
                // Execution reaches this point only for field numbers without a case, because
                // every handled case ends in continue. The object is still created so that a
                // message made up only of unknown fields still yields an instance.
                if (obj == null)
                {
                    AppRepairOrderSetEntityMessage message11 = new AppRepairOrderSetEntityMessage();
                    ProtoReader.NoteObject(message11, source);
                    obj = message11;
                }
                // SkipField discards the unknown field's value according to its wire type. This
                // lets newer senders add fields without breaking this reader.
                source.SkipField();
            }
            // Reached when the scope held no fields at all, for example an empty sub-item or an
            // empty stream. Creating the object here keeps the method's result non-null.
            if (obj == null)
            {
                AppRepairOrderSetEntityMessage message12 = new AppRepairOrderSetEntityMessage();
                ProtoReader.NoteObject(message12, source);
                obj = message12;
            }
            return obj;
        }

        /// <summary>
        /// Writes one order of a stage as six fields. Fields 1 to 5 are varint integers and field 6
        /// is a four-byte float. Nothing is conditional, because every member is a value type.
        /// </summary>
        private static void Write(AppRepairOrderSetOrderEntityMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppRepairOrderSetOrderEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetOrderEntityMessage), obj.GetType());
            }
            int orderId = obj.orderId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(orderId, dest);
            int itemId = obj.itemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
            int fixedCount = obj.fixedCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(fixedCount, dest);
            // The minimum and maximum counts are written independently, exactly as stored. This
            // writer applies no check or ordering rule between them.
            int variableMinCount = obj.variableMinCount;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(variableMinCount, dest);
            int variableMaxCount = obj.variableMaxCount;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(variableMaxCount, dest);
            float variableInventoryMultiplier = obj.variableInventoryMultiplier;
            // WireType.Fixed32 stores the float as four little-endian bytes. The header byte is
            // 0x35, which is (6 << 3) | 5, so field 6 always occupies five bytes in total.
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
            ProtoWriter.WriteSingle(variableInventoryMultiplier, dest);
        }

        /// <summary>
        /// Rebuilds an order from its six scalar fields. Because nothing nested is read, the
        /// instance is complete as soon as the loop ends. If a field number repeats, the last value
        /// read wins.
        /// </summary>
        private static AppRepairOrderSetOrderEntityMessage Read(AppRepairOrderSetOrderEntityMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        int num2 = source.ReadInt32();
                        obj.orderId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message2 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message2, source);
                            obj = message2;
                        }
                        int num3 = source.ReadInt32();
                        obj.itemId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message3 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message3, source);
                            obj = message3;
                        }
                        int num4 = source.ReadInt32();
                        obj.fixedCount = num4;
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message4 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message4, source);
                            obj = message4;
                        }
                        int num5 = source.ReadInt32();
                        obj.variableMinCount = num5;
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message5 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message5, source);
                            obj = message5;
                        }
                        int num6 = source.ReadInt32();
                        obj.variableMaxCount = num6;
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message6 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message6, source);
                            obj = message6;
                        }
                        // ReadSingle reads the four-byte value written by the matching Write
                        // above. A sender using a different wire type for field 6 is handled by
                        // the reader itself, not by this code.
                        float num7 = source.ReadSingle();
                        obj.variableInventoryMultiplier = num7;
                        continue;
                    }
                }
                // Unknown fields still force creation of the order, so an order containing only
                // unrecognised fields is returned as a default-valued instance.
                if (obj == null)
                {
                    AppRepairOrderSetOrderEntityMessage message7 = new AppRepairOrderSetOrderEntityMessage();
                    ProtoReader.NoteObject(message7, source);
                    obj = message7;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                AppRepairOrderSetOrderEntityMessage message8 = new AppRepairOrderSetOrderEntityMessage();
                ProtoReader.NoteObject(message8, source);
                obj = message8;
            }
            return obj;
        }

        /// <summary>
        /// Writes a stage as its two ids, its orders as repeated field 3 sub-items, and a trailing
        /// repeatable count as field 4. Orders are skipped when the list is null.
        /// </summary>
        private static void Write(AppRepairOrderSetStageEntityMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppRepairOrderSetStageEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetStageEntityMessage), obj.GetType());
            }
            int orderSetId = obj.orderSetId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(orderSetId, dest);
            int stageId = obj.stageId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(stageId, dest);
            // Orders are written in list order, and the reader appends them in the order they
            // arrive, so their sequence survives a round trip.
            List<AppRepairOrderSetOrderEntityMessage> orders = obj.orders;
            if (orders != null)
            {
                List<AppRepairOrderSetOrderEntityMessage>.Enumerator enumerator = orders.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AppRepairOrderSetOrderEntityMessage current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // Field 4 is written after the orders and always present, so a zero count still
            // occupies two bytes: 0x20 0x00.
            int repeatableItemCount = obj.repeatableItemCount;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(repeatableItemCount, dest);
        }

        /// <summary>
        /// Fills a stage from its scope. Orders are appended to any existing list, and each order
        /// is read through the order reader inside its own sub-item.
        /// </summary>
        private static AppRepairOrderSetStageEntityMessage Read(AppRepairOrderSetStageEntityMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetStageEntityMessage message = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        int num2 = source.ReadInt32();
                        obj.orderSetId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetStageEntityMessage message2 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message2, source);
                            obj = message2;
                        }
                        int num3 = source.ReadInt32();
                        obj.stageId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetStageEntityMessage message3 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message3, source);
                            obj = message3;
                        }
                        List<AppRepairOrderSetOrderEntityMessage> collection = obj.orders;
                        List<AppRepairOrderSetOrderEntityMessage> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<AppRepairOrderSetOrderEntityMessage>();
                        }
                        // A run of adjacent field-3 records is consumed in one pass. Records of
                        // the same field separated by other fields re-enter this case and append
                        // to the same list.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            List<AppRepairOrderSetOrderEntityMessage> list3 = collection;
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // Passing null forces a new order per record, so no two list entries
                            // share an instance.
                            AppRepairOrderSetOrderEntityMessage item = Read((AppRepairOrderSetOrderEntityMessage)null, source);
                            ProtoReader.EndSubItem(token, source);
                            list3.Add(item);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // Same reference test as in the order set reader: the list is assigned
                        // back only when it was created here.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            obj.orders = objA;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            AppRepairOrderSetStageEntityMessage message5 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message5, source);
                            obj = message5;
                        }
                        int num4 = source.ReadInt32();
                        obj.repeatableItemCount = num4;
                        continue;
                    }
                }
                if (obj == null)
                {
                    AppRepairOrderSetStageEntityMessage message6 = new AppRepairOrderSetStageEntityMessage();
                    ProtoReader.NoteObject(message6, source);
                    obj = message6;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                AppRepairOrderSetStageEntityMessage message7 = new AppRepairOrderSetStageEntityMessage();
                ProtoReader.NoteObject(message7, source);
                obj = message7;
            }
            return obj;
        }

        /// <summary>
        /// Writes a testing-actions change event. Field 1 is the nested base event, field 2 is the
        /// action type string, and fields 3 to 5 hold three grant counts. The nested event and the
        /// string are each omitted when null.
        /// </summary>
        private static void Write(AppTestingActionsChangeEventMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppTestingActionsChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTestingActionsChangeEventMessage), obj.GetType());
            }
            // The nested event is written through its own overload inside a length-prefixed
            // sub-item with header 0x0A, so its bytes are isolated from this message's fields.
            ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
                Write(changeEventMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            string actionType = obj.actionType;
            // Only a null string is skipped. Any other string is written as UTF-8 with a length
            // prefix under header 0x12.
            if (actionType != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(actionType, dest);
            }
            // The three counts are always written, even when zero, so a decoded message carries
            // them explicitly.
            int numberOfPermitsToGrant = obj.numberOfPermitsToGrant;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(numberOfPermitsToGrant, dest);
            int numberOfMasteryStarsToGrant = obj.numberOfMasteryStarsToGrant;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(numberOfMasteryStarsToGrant, dest);
            int numberOfExpansionsToFill = obj.numberOfExpansionsToFill;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(numberOfExpansionsToFill, dest);
        }

        /// <summary>
        /// Reads the change event in the same lazy-create style. The nested base event is merged
        /// into any existing one, and an absent string field leaves actionType unchanged.
        /// </summary>
        private static AppTestingActionsChangeEventMessage Read(AppTestingActionsChangeEventMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppTestingActionsChangeEventMessage message = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // The current nested event is passed in so its fields are updated in
                        // place. It is replaced only if the nested reader returns a non-null
                        // object.
                        ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        ChangeEventMessage message2 = Read(changeEventMessage, source);
                        ProtoReader.EndSubItem(token, source);
                        ChangeEventMessage message3 = message2;
                        if (message3 != null)
                        {
                            obj.ChangeEventMessage = message3;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppTestingActionsChangeEventMessage message4 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message4, source);
                            obj = message4;
                        }
                        string str = source.ReadString();
                        // A null result does not clear an actionType already set on the target.
                        if (str != null)
                        {
                            obj.actionType = str;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            AppTestingActionsChangeEventMessage message5 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message5, source);
                            obj = message5;
                        }
                        int num2 = source.ReadInt32();
                        obj.numberOfPermitsToGrant = num2;
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            AppTestingActionsChangeEventMessage message6 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message6, source);
                            obj = message6;
                        }
                        int num3 = source.ReadInt32();
                        obj.numberOfMasteryStarsToGrant = num3;
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            AppTestingActionsChangeEventMessage message7 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message7, source);
                            obj = message7;
                        }
                        int num4 = source.ReadInt32();
                        obj.numberOfExpansionsToFill = num4;
                        continue;
                    }
                }
                if (obj == null)
                {
                    AppTestingActionsChangeEventMessage message8 = new AppTestingActionsChangeEventMessage();
                    ProtoReader.NoteObject(message8, source);
                    obj = message8;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                AppTestingActionsChangeEventMessage message9 = new AppTestingActionsChangeEventMessage();
                ProtoReader.NoteObject(message9, source);
                obj = message9;
            }
            return obj;
        }

        /// <summary>
        /// Writes a timed order as an optional nested item requirement in field 1 and a coin reward
        /// in field 2. The reward is always written.
        /// </summary>
        private static void Write(AppTimedOrderMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppTimedOrderMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderMessage), obj.GetType());
            }
            // A null requirement emits nothing for field 1. Otherwise the requirement's own writer
            // runs inside a sub-item whose length the writer records.
            ItemRequirementComponentMessage itemRequirementComponentMessage = obj.itemRequirementComponentMessage;
            if (itemRequirementComponentMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(itemRequirementComponentMessage, dest);
                Write(itemRequirementComponentMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
            int coinReward = obj.coinReward;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(coinReward, dest);
        }

        /// <summary>
        /// Reads a timed order. The nested requirement is merged into any existing instance, and
        /// the coin reward overwrites the current value each time field 2 appears.
        /// </summary>
        private static AppTimedOrderMessage Read(AppTimedOrderMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderMessage message = new AppTimedOrderMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        ItemRequirementComponentMessage itemRequirementComponentMessage = obj.itemRequirementComponentMessage;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // When obj has just been created, its requirement is likely null, and the
                        // nested reader then produces a fresh requirement instead of merging into
                        // one.
                        ItemRequirementComponentMessage message2 = Read(itemRequirementComponentMessage, source);
                        ProtoReader.EndSubItem(token, source);
                        ItemRequirementComponentMessage message3 = message2;
                        if (message3 != null)
                        {
                            obj.itemRequirementComponentMessage = message3;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderMessage message4 = new AppTimedOrderMessage();
                            ProtoReader.NoteObject(message4, source);
                            obj = message4;
                        }
                        int num2 = source.ReadInt32();
                        obj.coinReward = num2;
                        continue;
                    }
                }
                if (obj == null)
                {
                    AppTimedOrderMessage message5 = new AppTimedOrderMessage();
                    ProtoReader.NoteObject(message5, source);
                    obj = message5;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                AppTimedOrderMessage message6 = new AppTimedOrderMessage();
                ProtoReader.NoteObject(message6, source);
                obj = message6;
            }
            return obj;
        }

        /// <summary>
        /// Writes a timed order requirement as three unconditional varints: item id, required count
        /// and fulfilled count. For example, values 5, 10 and 3 encode as 08 05 10 0A 18 03.
        /// </summary>
        private static void Write(AppTimedOrderRequirementMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppTimedOrderRequirementMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderRequirementMessage), obj.GetType());
            }
            int itemId = obj.itemId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(itemId, dest);
            int requiredCount = obj.requiredCount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(requiredCount, dest);
            int fulfilledCount = obj.fulfilledCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(fulfilledCount, dest);
        }

        /// <summary>
        /// Reads the three requirement counts in any order. It applies no relationship between
        /// requiredCount and fulfilledCount and stores each value as read.
        /// </summary>
        private static AppTimedOrderRequirementMessage Read(AppTimedOrderRequirementMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderRequirementMessage message = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        int num2 = source.ReadInt32();
                        obj.itemId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderRequirementMessage message2 = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message2, source);
                            obj = message2;
                        }
                        int num3 = source.ReadInt32();
                        obj.requiredCount = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderRequirementMessage message3 = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message3, source);
                            obj = message3;
                        }
                        int num4 = source.ReadInt32();
                        obj.fulfilledCount = num4;
                        continue;
                    }
                }
                if (obj == null)
                {
                    AppTimedOrderRequirementMessage message4 = new AppTimedOrderRequirementMessage();
                    ProtoReader.NoteObject(message4, source);
                    obj = message4;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                AppTimedOrderRequirementMessage message5 = new AppTimedOrderRequirementMessage();
                ProtoReader.NoteObject(message5, source);
                obj = message5;
            }
            return obj;
        }

        /// <summary>
        /// Writes each float of the distribution as its own field-1 record rather than as one
        /// packed block. For example, [0.5, 0.25] gives 0x0D plus four bytes, then 0x0D plus four
        /// bytes, for ten bytes in total.
        /// </summary>
        private static void Write(AppTimedOrderSetBalloonDistributionMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(AppTimedOrderSetBalloonDistributionMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderSetBalloonDistributionMessage), obj.GetType());
            }
            List<float> distribution = obj.distribution;
            // A null list and an empty list both produce no bytes, so after a read distribution
            // stays as it was on the target.
            if (distribution != null)
            {
                List<float>.Enumerator enumerator = distribution.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    float current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
                    ProtoWriter.WriteSingle(current, dest);
                }
            }
        }

        /// <summary>
        /// Reads the distribution, accepting both the unpacked form this file writes and the packed
        /// form other encoders may produce. Values are appended to any existing list.
        /// </summary>
        private static AppTimedOrderSetBalloonDistributionMessage Read(AppTimedOrderSetBalloonDistributionMessage obj, ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            AppTimedOrderSetBalloonDistributionMessage message = new AppTimedOrderSetBalloonDistributionMessage();
                            ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        List<float> collection = obj.distribution;
                        List<float> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<float>();
                        }
                        // The wire type of the current header decides the encoding. Fixed32 means
                        // one value per record, while String means a length-prefixed block of
                        // packed floats.
                        if (source.WireType != WireType.String)
                        {
                            // The unpacked path reads one float per header and keeps going while
                            // the next header is also field 1, using the same TryReadFieldHeader
                            // run logic as the message lists.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                collection.Add(source.ReadSingle());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // The packed path enters the length-delimited block and reads
                            // four-byte floats until its end. For example, 0A 08 followed by eight
                            // bytes yields two values.
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            // HasSubValue returns false once the block's declared length has been
                            // consumed, so a zero-length block adds nothing and leaves the list as
                            // it was.
                            while (ProtoReader.HasSubValue(WireType.Fixed32, source))
                            {
                                collection.Add(source.ReadSingle());
                            }
                            ProtoReader.EndSubItem(token, source);
                        }
                        // The list is stored onto obj only when it was created in this call. A
                        // list obj already had has been extended in place.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            obj.distribution = objA;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    AppTimedOrderSetBalloonDistributionMessage message4 = new AppTimedOrderSetBalloonDistributionMessage();
                    ProtoReader.NoteObject(message4, source);
                    obj = message4;
                }
                source.SkipField();
            }
            // An input with no fields still returns an empty instance whose distribution is unset,
            // matching the behaviour of the other readers in this file.
            if (obj == null)
            {
                AppTimedOrderSetBalloonDistributionMessage message5 = new AppTimedOrderSetBalloonDistributionMessage();
                ProtoReader.NoteObject(message5, source);
                obj = message5;
            }
            return obj;
        }
    }
}
