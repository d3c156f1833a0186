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
        private static void Write(AppRepairOrderSetEntityMessage a, ProtoWriter b)
        {
            // Only the exact type is accepted; a subclass instance throws here instead of being
            // written with this class's field layout.
            if (a.GetType() != typeof(AppRepairOrderSetEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetEntityMessage), a.GetType());
            }
            // Integer fields are written even when zero, so a zero value still appears on the wire
            // as its own field.
            int orderSetId = a.orderSetId;
            // A field header is (field number << 3) | wire type, so field 1 as a varint is the
            // single byte 8.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(orderSetId, b);
            int repairableItemId = a.repairableItemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(repairableItemId, b);
            List<AppRepairOrderSetStageEntityMessage> stages = a.stages;
            // A null stages list writes nothing, and an empty list also writes nothing, so a
            // reader cannot tell the two apart.
            if (stages != null)
            {
                List<AppRepairOrderSetStageEntityMessage>.Enumerator enumerator = stages.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AppRepairOrderSetStageEntityMessage current = enumerator.Current;
                    // Each stage gets its own header with field 3 and length-delimited wire type,
                    // (3 << 3) | 2 = 26. The list is repeated, not packed.
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    // StartSubItem and EndSubItem bracket the nested message so its byte length
                    // can be written as a prefix. Every Start must be matched by an End on the
                    // same writer.
                    SubItemToken token = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
            int repeatableItemId = a.repeatableItemId;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(repeatableItemId, b);
            RewardComponentMessage rewardComponentMessage = a.rewardComponentMessage;
            // A null reward is omitted. On reading, a missing field 5 leaves whatever reward the
            // target already holds.
            if (rewardComponentMessage != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, b);
                SubItemToken token2 = ProtoWriter.StartSubItem(rewardComponentMessage, b);
                Write(rewardComponentMessage, b);
                ProtoWriter.EndSubItem(token2, b);
            }
        }

        /// <summary>
        /// Fills a, or a new instance when a is null, from the current message scope. The result is
        /// never null, even for an empty input.
        /// </summary>
        private static AppRepairOrderSetEntityMessage Read(AppRepairOrderSetEntityMessage a, ProtoReader b)
        {
            int num;
            // A field header of zero or less marks the end of this message or sub-item, which ends
            // the loop.
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        // The instance is created lazily on the first field. NoteObject registers
                        // it with the reader before its fields are filled, so references tracked
                        // by the reader can resolve to it.
                        if (a == null)
                        {
                            AppRepairOrderSetEntityMessage message = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        int num2 = b.ReadInt32();
                        a.orderSetId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetEntityMessage message2 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message2, b);
                            a = message2;
                        }
                        int num3 = b.ReadInt32();
                        a.repairableItemId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetEntityMessage message3 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message3, b);
                            a = message3;
                        }
                        // New stages are appended to any list already on a, so merging into an
                        // existing object adds to its stages rather than replacing them.
                        List<AppRepairOrderSetStageEntityMessage> collection = a.stages;
                        List<AppRepairOrderSetStageEntityMessage> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<AppRepairOrderSetStageEntityMessage>();
                        }
                        // TryReadFieldHeader consumes the next header only if it carries this same
                        // field number. A consecutive run of stages is read in one pass, and a
                        // later run re-enters this case and appends to the same list.
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            List<AppRepairOrderSetStageEntityMessage> list3 = collection;
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            // Each element is read into a fresh instance because null is passed,
                            // so no earlier stage is reused.
                            AppRepairOrderSetStageEntityMessage item = Read((AppRepairOrderSetStageEntityMessage)null, b);
                            ProtoReader.EndSubItem(token, b);
                            list3.Add(item);
                        }
                        while (b.TryReadFieldHeader(fieldNumber));
                        // The property is assigned only when a new list was created here. An
                        // existing list was already filled in place.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            a.stages = objA;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetEntityMessage message5 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message5, b);
                            a = message5;
                        }
                        int num4 = b.ReadInt32();
                        a.repeatableItemId = num4;
                        continue;
                    }
                    case 5:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetEntityMessage message6 = new AppRepairOrderSetEntityMessage();
                            ProtoReader.NoteObject(message6, b);
                            a = message6;
                        }
                        // The existing reward is passed in, so fields from the stream merge into
                        // it instead of replacing the whole object.
                        RewardComponentMessage rewardComponentMessage = a.rewardComponentMessage;
                        SubItemToken token2 = ProtoReader.StartSubItem(b);
                        RewardComponentMessage message8 = Read(rewardComponentMessage, b);
                        ProtoReader.EndSubItem(token2, b);
                        RewardComponentMessage message9 = message8;
                        // Read never returns null, so this check does not clear an existing
                        // reward.
                        if (message9 != null)
                        {
                            a.rewardComponentMessage = message9;
                        }
                        continue;
                    }
                }
                // Unknown field numbers still produce an instance and are then skipped, so data
                // from newer writers does not break reading.
                if (a == null)
                {
                    AppRepairOrderSetEntityMessage message11 = new AppRepairOrderSetEntityMessage();
                    ProtoReader.NoteObject(message11, b);
                    a = message11;
                }
                b.SkipField();
            }
            // An empty message body still yields a default-constructed object instead of null.
            if (a == null)
            {
                AppRepairOrderSetEntityMessage message12 = new AppRepairOrderSetEntityMessage();
                ProtoReader.NoteObject(message12, b);
                a = message12;
            }
            return a;
        }

        /// <summary>
        /// All six fields are always written, including zeros, so the encoded size does not depend
        /// on whether values are default.
        /// </summary>
        private static void Write(AppRepairOrderSetOrderEntityMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppRepairOrderSetOrderEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetOrderEntityMessage), a.GetType());
            }
            int orderId = a.orderId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(orderId, b);
            int itemId = a.itemId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(itemId, b);
            int fixedCount = a.fixedCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            // Int32 varints take one byte for 0 to 127 and two bytes for 128 to 16383; for example
            // 300 encodes as two bytes. A negative count is sign-extended to ten bytes.
            ProtoWriter.WriteInt32(fixedCount, b);
            int variableMinCount = a.variableMinCount;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(variableMinCount, b);
            int variableMaxCount = a.variableMaxCount;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(variableMaxCount, b);
            float variableInventoryMultiplier = a.variableInventoryMultiplier;
            // The multiplier is a 4-byte Fixed32 float. Its header is (6 << 3) | 5 = 53, and the
            // reader expects ReadSingle on this field.
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, b);
            ProtoWriter.WriteSingle(variableInventoryMultiplier, b);
        }

        /// <summary>
        /// Same lazy-create, merge and skip-unknown pattern as the order set reader. The result is
        /// never null.
        /// </summary>
        private static AppRepairOrderSetOrderEntityMessage Read(AppRepairOrderSetOrderEntityMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        int num2 = b.ReadInt32();
                        a.orderId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message2 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message2, b);
                            a = message2;
                        }
                        int num3 = b.ReadInt32();
                        a.itemId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message3 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message3, b);
                            a = message3;
                        }
                        int num4 = b.ReadInt32();
                        a.fixedCount = num4;
                        continue;
                    }
                    case 4:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message4 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message4, b);
                            a = message4;
                        }
                        int num5 = b.ReadInt32();
                        a.variableMinCount = num5;
                        continue;
                    }
                    case 5:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message5 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message5, b);
                            a = message5;
                        }
                        int num6 = b.ReadInt32();
                        a.variableMaxCount = num6;
                        continue;
                    }
                    case 6:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetOrderEntityMessage message6 = new AppRepairOrderSetOrderEntityMessage();
                            ProtoReader.NoteObject(message6, b);
                            a = message6;
                        }
                        // ReadSingle reads the Fixed32 value written for field 6. Changing the
                        // wire type on only one side would misalign the stream.
                        float num7 = b.ReadSingle();
                        a.variableInventoryMultiplier = num7;
                        continue;
                    }
                }
                if (a == null)
                {
                    AppRepairOrderSetOrderEntityMessage message7 = new AppRepairOrderSetOrderEntityMessage();
                    ProtoReader.NoteObject(message7, b);
                    a = message7;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppRepairOrderSetOrderEntityMessage message8 = new AppRepairOrderSetOrderEntityMessage();
                ProtoReader.NoteObject(message8, b);
                a = message8;
            }
            return a;
        }

        /// <summary>
        /// Stages nest orders as repeated length-delimited field 3 entries, one header per order.
        /// </summary>
        private static void Write(AppRepairOrderSetStageEntityMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppRepairOrderSetStageEntityMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppRepairOrderSetStageEntityMessage), a.GetType());
            }
            int orderSetId = a.orderSetId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(orderSetId, b);
            int stageId = a.stageId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(stageId, b);
            // A null or empty orders list writes nothing, and on reading either case leaves the
            // target's list untouched.
            List<AppRepairOrderSetOrderEntityMessage> orders = a.orders;
            if (orders != null)
            {
                List<AppRepairOrderSetOrderEntityMessage>.Enumerator enumerator = orders.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    AppRepairOrderSetOrderEntityMessage current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(3, WireType.String, b);
                    SubItemToken token = ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            }
            int repeatableItemCount = a.repeatableItemCount;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(repeatableItemCount, b);
        }

        private static AppRepairOrderSetStageEntityMessage Read(AppRepairOrderSetStageEntityMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetStageEntityMessage message = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        int num2 = b.ReadInt32();
                        a.orderSetId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetStageEntityMessage message2 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message2, b);
                            a = message2;
                        }
                        int num3 = b.ReadInt32();
                        a.stageId = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetStageEntityMessage message3 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message3, b);
                            a = message3;
                        }
                        // Orders from the stream are appended to the stage's existing list when
                        // there is one.
                        List<AppRepairOrderSetOrderEntityMessage> collection = a.orders;
                        List<AppRepairOrderSetOrderEntityMessage> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<AppRepairOrderSetOrderEntityMessage>();
                        }
                        // Consecutive field 3 headers are consumed here, and later non-adjacent
                        // ones re-enter this case and append to the same list.
                        int fieldNumber = b.FieldNumber;
                        do
                        {
                            List<AppRepairOrderSetOrderEntityMessage> list3 = collection;
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            AppRepairOrderSetOrderEntityMessage item = Read((AppRepairOrderSetOrderEntityMessage)null, b);
                            ProtoReader.EndSubItem(token, b);
                            list3.Add(item);
                        }
                        while (b.TryReadFieldHeader(fieldNumber));
                        // The list is assigned back only when it was created in this call.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            a.orders = objA;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (a == null)
                        {
                            AppRepairOrderSetStageEntityMessage message5 = new AppRepairOrderSetStageEntityMessage();
                            ProtoReader.NoteObject(message5, b);
                            a = message5;
                        }
                        int num4 = b.ReadInt32();
                        a.repeatableItemCount = num4;
                        continue;
                    }
                }
                if (a == null)
                {
                    AppRepairOrderSetStageEntityMessage message6 = new AppRepairOrderSetStageEntityMessage();
                    ProtoReader.NoteObject(message6, b);
                    a = message6;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppRepairOrderSetStageEntityMessage message7 = new AppRepairOrderSetStageEntityMessage();
                ProtoReader.NoteObject(message7, b);
                a = message7;
            }
            return a;
        }

        /// <summary>
        /// The base change event is carried as nested message field 1 ahead of the testing-specific
        /// fields.
        /// </summary>
        private static void Write(AppTestingActionsChangeEventMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppTestingActionsChangeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTestingActionsChangeEventMessage), a.GetType());
            }
            ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
            // A null base event is omitted, so a reader keeps any ChangeEventMessage already on
            // the target.
            if (changeEventMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
                Write(changeEventMessage, b);
                ProtoWriter.EndSubItem(token, b);
            }
            string actionType = a.actionType;
            // A null actionType is omitted. An empty string is still written, as a zero-length
            // field.
            if (actionType != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, b);
                ProtoWriter.WriteString(actionType, b);
            }
            // The three grant counts are always written, even when zero.
            int numberOfPermitsToGrant = a.numberOfPermitsToGrant;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(numberOfPermitsToGrant, b);
            int numberOfMasteryStarsToGrant = a.numberOfMasteryStarsToGrant;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
            ProtoWriter.WriteInt32(numberOfMasteryStarsToGrant, b);
            int numberOfExpansionsToFill = a.numberOfExpansionsToFill;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt32(numberOfExpansionsToFill, b);
        }

        private static AppTestingActionsChangeEventMessage Read(AppTestingActionsChangeEventMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppTestingActionsChangeEventMessage message = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        // The existing base event is passed in so that stream fields merge into
                        // it.
                        ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        ChangeEventMessage message2 = Read(changeEventMessage, b);
                        ProtoReader.EndSubItem(token, b);
                        ChangeEventMessage message3 = message2;
                        if (message3 != null)
                        {
                            a.ChangeEventMessage = message3;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppTestingActionsChangeEventMessage message4 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message4, b);
                            a = message4;
                        }
                        string str = b.ReadString();
                        // A null string from the reader does not overwrite an actionType already
                        // set.
                        if (str != null)
                        {
                            a.actionType = str;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (a == null)
                        {
                            AppTestingActionsChangeEventMessage message5 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message5, b);
                            a = message5;
                        }
                        int num2 = b.ReadInt32();
                        a.numberOfPermitsToGrant = num2;
                        continue;
                    }
                    case 4:
                    {
                        if (a == null)
                        {
                            AppTestingActionsChangeEventMessage message6 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message6, b);
                            a = message6;
                        }
                        int num3 = b.ReadInt32();
                        a.numberOfMasteryStarsToGrant = num3;
                        continue;
                    }
                    case 5:
                    {
                        if (a == null)
                        {
                            AppTestingActionsChangeEventMessage message7 = new AppTestingActionsChangeEventMessage();
                            ProtoReader.NoteObject(message7, b);
                            a = message7;
                        }
                        int num4 = b.ReadInt32();
                        a.numberOfExpansionsToFill = num4;
                        continue;
                    }
                }
                if (a == null)
                {
                    AppTestingActionsChangeEventMessage message8 = new AppTestingActionsChangeEventMessage();
                    ProtoReader.NoteObject(message8, b);
                    a = message8;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppTestingActionsChangeEventMessage message9 = new AppTestingActionsChangeEventMessage();
                ProtoReader.NoteObject(message9, b);
                a = message9;
            }
            return a;
        }

        /// <summary>
        /// The requirement component is nested as field 1, and coinReward is always written as
        /// field 2 even when zero.
        /// </summary>
        private static void Write(AppTimedOrderMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppTimedOrderMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderMessage), a.GetType());
            }
            ItemRequirementComponentMessage itemRequirementComponentMessage = a.itemRequirementComponentMessage;
            // Without a requirement component, only the coin reward is encoded.
            if (itemRequirementComponentMessage != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(itemRequirementComponentMessage, b);
                Write(itemRequirementComponentMessage, b);
                ProtoWriter.EndSubItem(token, b);
            }
            int coinReward = a.coinReward;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(coinReward, b);
        }

        private static AppTimedOrderMessage Read(AppTimedOrderMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppTimedOrderMessage message = new AppTimedOrderMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        // Reading merges into any requirement component already on the target
                        // instead of replacing it.
                        ItemRequirementComponentMessage itemRequirementComponentMessage = a.itemRequirementComponentMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        ItemRequirementComponentMessage message2 = Read(itemRequirementComponentMessage, b);
                        ProtoReader.EndSubItem(token, b);
                        ItemRequirementComponentMessage message3 = message2;
                        if (message3 != null)
                        {
                            a.itemRequirementComponentMessage = message3;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppTimedOrderMessage message4 = new AppTimedOrderMessage();
                            ProtoReader.NoteObject(message4, b);
                            a = message4;
                        }
                        int num2 = b.ReadInt32();
                        a.coinReward = num2;
                        continue;
                    }
                }
                if (a == null)
                {
                    AppTimedOrderMessage message5 = new AppTimedOrderMessage();
                    ProtoReader.NoteObject(message5, b);
                    a = message5;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppTimedOrderMessage message6 = new AppTimedOrderMessage();
                ProtoReader.NoteObject(message6, b);
                a = message6;
            }
            return a;
        }

        /// <summary>
        /// All three counts are written unconditionally, so a reader always sees requiredCount and
        /// fulfilledCount, even when zero.
        /// </summary>
        private static void Write(AppTimedOrderRequirementMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppTimedOrderRequirementMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderRequirementMessage), a.GetType());
            }
            int itemId = a.itemId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt32(itemId, b);
            int requiredCount = a.requiredCount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt32(requiredCount, b);
            int fulfilledCount = a.fulfilledCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
            ProtoWriter.WriteInt32(fulfilledCount, b);
        }

        /// <summary>
        /// Fields not present in the stream keep the values of a passed-in instance, or the
        /// constructor defaults for a new one.
        /// </summary>
        private static AppTimedOrderRequirementMessage Read(AppTimedOrderRequirementMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppTimedOrderRequirementMessage message = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        int num2 = b.ReadInt32();
                        a.itemId = num2;
                        continue;
                    }
                    case 2:
                    {
                        if (a == null)
                        {
                            AppTimedOrderRequirementMessage message2 = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message2, b);
                            a = message2;
                        }
                        int num3 = b.ReadInt32();
                        a.requiredCount = num3;
                        continue;
                    }
                    case 3:
                    {
                        if (a == null)
                        {
                            AppTimedOrderRequirementMessage message3 = new AppTimedOrderRequirementMessage();
                            ProtoReader.NoteObject(message3, b);
                            a = message3;
                        }
                        int num4 = b.ReadInt32();
                        a.fulfilledCount = num4;
                        continue;
                    }
                }
                if (a == null)
                {
                    AppTimedOrderRequirementMessage message4 = new AppTimedOrderRequirementMessage();
                    ProtoReader.NoteObject(message4, b);
                    a = message4;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppTimedOrderRequirementMessage message5 = new AppTimedOrderRequirementMessage();
                ProtoReader.NoteObject(message5, b);
                a = message5;
            }
            return a;
        }

        /// <summary>
        /// Each weight is written unpacked, with its own field 1 Fixed32 header, so n weights take
        /// 5 × n bytes.
        /// </summary>
        private static void Write(AppTimedOrderSetBalloonDistributionMessage a, ProtoWriter b)
        {
            if (a.GetType() != typeof(AppTimedOrderSetBalloonDistributionMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(AppTimedOrderSetBalloonDistributionMessage), a.GetType());
            }
            // A null or empty distribution writes no bytes at all.
            List<float> distribution = a.distribution;
            if (distribution != null)
            {
                List<float>.Enumerator enumerator = distribution.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    float current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, b);
                    ProtoWriter.WriteSingle(current, b);
                }
            }
        }

        /// <summary>
        /// The reader accepts both unpacked and packed encodings of field 1.
        /// </summary>
        private static AppTimedOrderSetBalloonDistributionMessage Read(AppTimedOrderSetBalloonDistributionMessage a, ProtoReader b)
        {
            int num;
            while ((num = b.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (a == null)
                        {
                            AppTimedOrderSetBalloonDistributionMessage message = new AppTimedOrderSetBalloonDistributionMessage();
                            ProtoReader.NoteObject(message, b);
                            a = message;
                        }
                        List<float> collection = a.distribution;
                        List<float> objA = collection;
                        if (collection == null)
                        {
                            collection = new List<float>();
                        }
                        // A non-length-delimited wire type means one Fixed32 value per header,
                        // read as a consecutive run.
                        if (b.WireType != WireType.String)
                        {
                            int fieldNumber = b.FieldNumber;
                            do
                            {
                                collection.Add(b.ReadSingle());
                            }
                            while (b.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // The length-delimited form is a packed block. Floats are read until
                            // the sub-item's bytes are used up, 4 bytes each, so 12 bytes give 3
                            // weights.
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            while (ProtoReader.HasSubValue(WireType.Fixed32, b))
                            {
                                collection.Add(b.ReadSingle());
                            }
                            ProtoReader.EndSubItem(token, b);
                        }
                        // The list is assigned only when it was created here. Otherwise values
                        // were appended to the existing list.
                        objA = !object.ReferenceEquals(objA, collection) ? collection : null;
                        if (objA != null)
                        {
                            a.distribution = objA;
                        }
                        continue;
                    }
                }
                if (a == null)
                {
                    AppTimedOrderSetBalloonDistributionMessage message4 = new AppTimedOrderSetBalloonDistributionMessage();
                    ProtoReader.NoteObject(message4, b);
                    a = message4;
                }
                b.SkipField();
            }
            if (a == null)
            {
                AppTimedOrderSetBalloonDistributionMessage message5 = new AppTimedOrderSetBalloonDistributionMessage();
                ProtoReader.NoteObject(message5, b);
                a = message5;
            }
            return a;
        }
    }
}
