/*
 * Converts several trade, spawn, spice and change-event message types to and from the protobuf
 * wire format through the ProtoBuf.ProtoWriter and ProtoBuf.ProtoReader APIs, with one static
 * Write and one static Read per type. Each Write emits fields in ascending field-number order, and
 * each Read loops over field headers in whatever order they arrive. Nested messages are framed by
 * StartSubItem and EndSubItem and handed to the Write or Read overload for their own type, so
 * SideShopMessage reuses the SaleItemMessage pair for every element of its list. Every Read
 * creates its object on the first field it sees, except the TimedOrderCompleteOrder reader, which
 * needs an instance from the caller.
 */
#pragma warning disable 1591
namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Serializes a sale item as thirteen fields: five optional strings, then integer and
        /// timestamp values, then an optional digest string as field 13.
        /// </summary>
        private static void Write(Belsavel.Game.Trade.SaleItemMessage obj, ProtoBuf.ProtoWriter ctx) {
            // Only the exact type is accepted: a derived instance throws here before any bytes are
            // written, because this method would silently drop the fields a subclass adds.
            if(obj.GetType() != typeof(Belsavel.Game.Trade.SaleItemMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.Trade.SaleItemMessage), obj.GetType());
            {
                string val = obj.profileId;
                // A null string is left out of the stream entirely, so a reader leaves that member
                // unchanged. An empty string is still written, as a field with length zero.
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                string val = obj.buyerId;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                string val = obj.buyerName;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                string val = obj.buyerFbuid;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                string val = obj.buyerAvatar;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                // Numeric fields are written even when they are zero, so every serialized sale
                // item carries fields 6 to 12. A negative int sent as a varint takes ten bytes,
                // because it is sign-extended to 64 bits.
                int val = obj.itemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                int val = obj.itemQuantity;
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                int val = obj.price;
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                // startTime and scheduledSoldTime are read back with ReadInt64, so the writer and
                // the reader must both keep them as 64-bit varints.
                long val = obj.startTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt64(val, ctx);
            }
            {
                long val = obj.scheduledSoldTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt64(val, ctx);
            }
            {
                int val = obj.slotIndex;
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                int val = obj.flag;
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                string val = obj.digest;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
        }
        /// <summary>
        /// Fills obj, or a new SaleItemMessage when obj is null, from the fields in the current
        /// stream or sub-item, and returns the object it filled.
        /// </summary>
        private static Belsavel.Game.Trade.SaleItemMessage Read(Belsavel.Game.Trade.SaleItemMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            // ReadFieldHeader returns 0 at the end of the enclosing sub-item or stream, which ends
            // the loop. Fields may arrive in any order, and a repeated field number simply
            // overwrites the earlier value.
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // The instance is created lazily on the first field. NoteObject registers
                        // it with the reader so that reference tracking can resolve later
                        // references to this object.
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            // A null from ReadString keeps whatever value obj already had, which
                            // matters when Read merges into an existing instance.
                            if (tmp != null) obj.profileId = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.buyerId = tmp;
                        }
                        break;
                    case 3:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.buyerName = tmp;
                        }
                        break;
                    case 4:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.buyerFbuid = tmp;
                        }
                        break;
                    case 5:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.buyerAvatar = tmp;
                        }
                        break;
                    case 6:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            // Integers are assigned without any check, so a stream that carries
                            // field 6 twice keeps the last itemId it read.
                            obj.itemId = tmp;
                        }
                        break;
                    case 7:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.itemQuantity = tmp;
                        }
                        break;
                    case 8:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.price = tmp;
                        }
                        break;
                    case 9:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            long tmp = ctx.ReadInt64();
                            obj.startTime = tmp;
                        }
                        break;
                    case 10:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            long tmp = ctx.ReadInt64();
                            obj.scheduledSoldTime = tmp;
                        }
                        break;
                    case 11:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.slotIndex = tmp;
                        }
                        break;
                    case 12:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.flag = tmp;
                        }
                        break;
                    case 13:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.digest = tmp;
                        }
                        break;
                    // Unknown field numbers are skipped with their payload, so a newer sender's
                    // extra fields do not stop decoding. The object is still created first, so a
                    // stream holding only unknown fields yields an empty instance and not null.
                    default:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            // An empty payload, where the loop never runs, still returns a new default instance
            // when none was passed in, so callers never get null back.
            if(obj == null) { obj = new Belsavel.Game.Trade.SaleItemMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes a change event that wraps two nested messages: the common ChangeEventMessage as
        /// field 1 and a dictionary message as field 2.
        /// </summary>
        private static void Write(Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage), obj.GetType());
            {
                Belsavel.Core.ChangeEvents.ChangeEventMessage val = obj.ChangeEventMessage;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, ctx);
                    // StartSubItem and EndSubItem frame the nested message as a length-prefixed
                    // field (WireType.String), so its inner field numbers cannot clash with the
                    // outer ones. Every StartSubItem must be paired with its EndSubItem, using the
                    // token it returned.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, ctx);
                    Write(val, ctx);
                    ProtoBuf.ProtoWriter.EndSubItem(token, ctx);
                }
            }
            {
                // A null dictionary message is omitted, in the same way as a null nested
                // ChangeEventMessage above.
                IntToIntDictionaryMessage val = obj.userItemsClientStateMessage;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, ctx);
                    Write(val, ctx);
                    ProtoBuf.ProtoWriter.EndSubItem(token, ctx);
                }
            }
        }
        /// <summary>
        /// Reads the two nested messages of a SendClientUserItemsStateChangeEventMessage, creating
        /// the outer object on the first field it sees.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage Read(Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            // The existing nested object is passed into Read, so a second
                            // occurrence of field 1 merges into it and does not replace it. A
                            // fresh object is created only when the member was null.
                            Belsavel.Core.ChangeEvents.ChangeEventMessage val0 = obj.ChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(ctx);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage val1 = Read(val0, ctx);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, ctx);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = val1;
                            // The result is assigned only when it is not null, so the member keeps
                            // its old value if the nested reader returns null.
                            if (tmp != null) obj.ChangeEventMessage = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            IntToIntDictionaryMessage val0 = obj.userItemsClientStateMessage;
                            ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(ctx);
                            IntToIntDictionaryMessage val1 = Read(val0, ctx);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, ctx);
                            IntToIntDictionaryMessage tmp = val1;
                            // The dictionary message follows the same merge rule as field 1:
                            // existing contents are updated in place by the nested Read.
                            if (tmp != null) obj.userItemsClientStateMessage = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Serializes a side shop as its profile id, a repeated list of sale items, a digest string
        /// and a slot count.
        /// </summary>
        private static void Write(Belsavel.Game.Trade.SideShopMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.Trade.SideShopMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.Trade.SideShopMessage), obj.GetType());
            {
                string val = obj.profileId;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                // A null list writes nothing, and so does an empty one. The reader then leaves
                // saleItems as it was, so null and empty cannot be told apart after a round trip.
                System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage> val = obj.saleItems;
                if(val != null) {
                    System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage>.Enumerator enumerator;enumerator = val.GetEnumerator();
                        while(enumerator.MoveNext()) {
                            Belsavel.Game.Trade.SaleItemMessage val1 = enumerator.Current;
                            // Each element gets its own header and length-prefixed sub-item under
                            // field 2, the non-packed layout that the reader's do/while loop
                            // consumes.
                            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, ctx);
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val1, ctx);
                            // Every element goes through the exact-type check of the
                            // SaleItemMessage writer, so a derived element or a null element makes
                            // the whole write fail.
                            Write(val1, ctx);
                            ProtoBuf.ProtoWriter.EndSubItem(token, ctx);
                        }
                }
            }
            {
                string val = obj.digest;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
            {
                // slotQuantity is always written, including zero, in the same way as the numeric
                // fields of a sale item.
                int val = obj.slotQuantity;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
        }
        /// <summary>
        /// Fills a SideShopMessage from the stream. The list field appends to any list that is
        /// already present and does not replace it.
        /// </summary>
        private static Belsavel.Game.Trade.SideShopMessage Read(Belsavel.Game.Trade.SideShopMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.profileId = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            // When obj already has a list, elements are appended to that same
                            // instance. When it has none, a new list is built and assigned only
                            // after reading.
                            System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage> oldList = obj.saleItems;
                            System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage> newList = oldList;
                            if(oldList == null) {
                                oldList = new System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage>();
                            }
                            // The current field number is saved so that TryReadFieldHeader can
                            // keep consuming headers only while they repeat this same number.
                            int index = ctx.FieldNumber;
                            do {
                                System.Collections.Generic.List<Belsavel.Game.Trade.SaleItemMessage> knownList = oldList;{
                                    ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(ctx);
                                    // Each element is read from null, so every element is a new
                                    // SaleItemMessage and never merges into an earlier one.
                                    Belsavel.Game.Trade.SaleItemMessage val = Read((Belsavel.Game.Trade.SaleItemMessage)null, ctx);
                                    ProtoBuf.ProtoReader.EndSubItem(subItemToken, ctx);
                                    knownList.Add(val);
                                }
                            } while(ctx.TryReadFieldHeader(index));
                            // If the list already existed, newList equals oldList and becomes
                            // null, so no assignment is needed. If it was created here, newList
                            // becomes the new list and is stored into saleItems.
                            newList = (object)newList == (object)oldList ? null : oldList;
                            if(newList != null) obj.saleItems = newList;
                        }
                        break;
                    case 3:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            if (tmp != null) obj.digest = tmp;
                        }
                        break;
                    case 4:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.slotQuantity = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.Trade.SideShopMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes a source reference as an always-present integer id and an optional string key.
        /// </summary>
        private static void Write(Belsavel.Game.SourceInfoMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.SourceInfoMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.SourceInfoMessage), obj.GetType());
            {
                // sourceItemId is emitted even when it is 0, so a reader always sees field 1 from
                // this writer.
                int val = obj.sourceItemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                string val = obj.sourceStringKey;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.ProtoWriter.WriteString(val, ctx);
                }
            }
        }
        /// <summary>
        /// Reads sourceItemId and sourceStringKey into a SourceInfoMessage, creating it on the
        /// first field. An empty payload yields a default instance.
        /// </summary>
        private static Belsavel.Game.SourceInfoMessage Read(Belsavel.Game.SourceInfoMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.SourceInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.sourceItemId = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.SourceInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            string tmp = ctx.ReadString();
                            // A null key from the reader keeps the existing sourceStringKey, which
                            // matches the writer omitting null keys.
                            if (tmp != null) obj.sourceStringKey = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.SourceInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.SourceInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes both spawn limits as plain int32 varints. Both are always written, so a default
        /// message still costs two fields.
        /// </summary>
        private static void Write(Belsavel.Game.SpawnLimitMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.SpawnLimitMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.SpawnLimitMessage), obj.GetType());
            {
                int val = obj.minRoadTileCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                int val = obj.maxSpawnCount;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
        }
        /// <summary>
        /// Reads minRoadTileCount and maxSpawnCount. Duplicates take the last value, and unknown
        /// fields are skipped.
        /// </summary>
        private static Belsavel.Game.SpawnLimitMessage Read(Belsavel.Game.SpawnLimitMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.SpawnLimitMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.minRoadTileCount = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.SpawnLimitMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.maxSpawnCount = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.SpawnLimitMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.SpawnLimitMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes a spice id and a quantity as two always-present int32 varints.
        /// </summary>
        private static void Write(Belsavel.Game.SpicedOrderMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.SpicedOrderMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.SpicedOrderMessage), obj.GetType());
            {
                int val = obj.spiceId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
            {
                int val = obj.quantity;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
        }
        /// <summary>
        /// Reads spiceId and quantity into a SpicedOrderMessage and creates the object even when
        /// the stream holds no fields.
        /// </summary>
        private static Belsavel.Game.SpicedOrderMessage Read(Belsavel.Game.SpicedOrderMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.SpicedOrderMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.spiceId = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.SpicedOrderMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.quantity = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.SpicedOrderMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.SpicedOrderMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes a tap event as a nested cell change event in field 1 and an item id in field 2.
        /// The nested message is omitted when it is null.
        /// </summary>
        private static void Write(Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage), obj.GetType());
            {
                // The nested cell event is length-framed and serialized by the
                // CellChangeEventMessage writer.
                Belsavel.Core.ChangeEvents.CellChangeEventMessage val = obj.cellChangeEventMessage;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, ctx);
                    Write(val, ctx);
                    ProtoBuf.ProtoWriter.EndSubItem(token, ctx);
                }
            }
            {
                int val = obj.itemId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
        }
        /// <summary>
        /// Reads a TapOnConstructedCellChangeEventMessage. The nested cell event is merged into any
        /// existing instance, and itemId is overwritten on each occurrence.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage Read(Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            // Passing the current cellChangeEventMessage lets the nested Read
                            // update it in place. Null here makes that reader build a new one.
                            Belsavel.Core.ChangeEvents.CellChangeEventMessage val0 = obj.cellChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(ctx);
                            Belsavel.Core.ChangeEvents.CellChangeEventMessage val1 = Read(val0, ctx);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, ctx);
                            Belsavel.Core.ChangeEvents.CellChangeEventMessage tmp = val1;
                            if (tmp != null) obj.cellChangeEventMessage = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.itemId = tmp;
                        }
                        break;
                    default:
                        if(obj == null) { obj = new Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
                        ctx.SkipField();
                        break;
                }
            }
            if(obj == null) { obj = new Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, ctx); }
            return obj;
        }
        /// <summary>
        /// Writes a timed-order completion event as the shared ChangeEventMessage in field 1 and an
        /// integer index in field 2.
        /// </summary>
        private static void Write(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage obj, ProtoBuf.ProtoWriter ctx) {
            if(obj.GetType() != typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage), obj.GetType());
            {
                Belsavel.Core.ChangeEvents.ChangeEventMessage val = obj.ChangeEventMessage;
                if(val != null) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, ctx);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val, ctx);
                    Write(val, ctx);
                    ProtoBuf.ProtoWriter.EndSubItem(token, ctx);
                }
            }
            {
                // index is always written, so a value of 0 still appears on the wire as field 2.
                int val = obj.index;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, ctx);
                ProtoBuf.ProtoWriter.WriteInt32(val, ctx);
            }
        }
        /// <summary>
        /// Unlike the other readers, this one never constructs its type. Deserialization needs an
        /// existing instance from the caller, and a null obj throws as soon as any field or the end
        /// of input is reached.
        /// </summary>
        private static Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage Read(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage obj, ProtoBuf.ProtoReader ctx) {
            int num;
            while((num = ctx.ReadFieldHeader()) > 0) {
                switch (num) {
                    case 1:
                        // ThrowCannotCreateInstance raises an exception here, so the field body
                        // below only runs with a non-null obj supplied by the caller.
                        if(obj == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage)); obj = null; }
                        {
                            Belsavel.Core.ChangeEvents.ChangeEventMessage val0 = obj.ChangeEventMessage;
                            ProtoBuf.SubItemToken subItemToken1 = ProtoBuf.ProtoReader.StartSubItem(ctx);
                            // The nested ChangeEventMessage is merged through its own Read
                            // overload, and the result replaces the member only when it is not
                            // null.
                            Belsavel.Core.ChangeEvents.ChangeEventMessage val1 = Read(val0, ctx);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken1, ctx);
                            Belsavel.Core.ChangeEvents.ChangeEventMessage tmp = val1;
                            if (tmp != null) obj.ChangeEventMessage = tmp;
                        }
                        break;
                    case 2:
                        if(obj == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage)); obj = null; }
                        {
                            int tmp = ctx.ReadInt32();
                            obj.index = tmp;
                        }
                        break;
                    default:
                        // Unknown fields are skipped, but only after the same instance check, so
                        // they also need a caller-supplied object.
                        if(obj == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage)); obj = null; }
                        ctx.SkipField();
                        break;
                }
            }
            // Reached when the loop ends. A null obj still throws here, even for an empty stream,
            // so this method only returns an object the caller passed in.
            if(obj == null) { ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage)); obj = null; }
            return obj;
        }
    }
}
#pragma warning restore 1591
