/*
 * Converts several user-state and change-event message types to and from the protobuf wire format,
 * using one Write and one Read overload per type on the shared model class. Each Write first
 * checks that the object is exactly the declared type, then emits its fields in ascending
 * field-number order: scalars every time, nested messages only when non-null, and lists one entry
 * per element. Each Read loops over field headers until the reader returns 0, which marks the end
 * of the current message or sub-item. It creates the target object lazily and registers it with
 * the reader, so it never returns null. Nested messages and list elements are handed to the
 * matching overload between StartSubItem and EndSubItem, which bound the length-prefixed region.
 */
namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Fills an UpgradeCellChangeEventMessage from the reader, or builds a new one when value is
    /// null. Field 1 is a nested CellChangeEventMessage and field 2 is newItemId. Any other field
    /// number is skipped, so the loop always stops at the header that returns 0.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the enclosing message or sub-item. A positive
      // result is the field number, and the switch dispatches on it; the wire type is checked by
      // the read calls inside each case.
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            // The instance is created only when the first field arrives, and NoteObject registers
            // it with the reader right away. That way any reference tracking inside the nested
            // read already sees this object.
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage(), reader); value = created; }
            // The current nested message is passed in so its fields are merged into the existing
            // object rather than replaced; when it is null, the nested Read creates one.
            Belsavel.Core.ChangeEvents.CellChangeEventMessage val = value.cellChangeEventMessage;
            // StartSubItem reads the length prefix and limits the reader to that many bytes. The
            // nested loop therefore sees end-of-message at the sub-item boundary instead of
            // consuming the parent's remaining fields.
            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            val = GarnoLor.Read((Belsavel.Core.ChangeEvents.CellChangeEventMessage)val, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            // The stored reference is replaced only by a non-null result, so a null return keeps
            // whatever nested message was already there.
            if ((object)val != null) {value.cellChangeEventMessage = val;}
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage(), reader); value = created; }
            // A later field 2 in the same stream overwrites an earlier one, so the last occurrence
            // wins.
            value.newItemId = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage(), reader); value = created; }
            // Unknown field numbers, such as a field 3 here, are skipped according to their wire
            // type, so extra fields in the input do not break reading.
            reader.SkipField();
            continue;
          }
      } }
      // An empty message, with no fields before the end marker, still produces a fresh registered
      // instance, so callers never get null back.
      if ((object)value == null) { Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UsedSpaceTrackingChangeEventMessage as field 1, the nested ChangeEventMessage,
    /// followed by field 2, assetBundleUsedDiskSpace.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest) {
      // Only the exact type is accepted. A subclass instance throws here instead of being written
      // with its extra data silently lost.
      if ((object)obj.GetType() != (object)typeof(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage), obj.GetType()); }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent;      {
        changeEvent = ((Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage)obj).ChangeEventMessage;
        // A null nested message is left out entirely. On read, field 1 is then absent and
        // ChangeEventMessage keeps its default.
        if ((object)changeEvent != null) {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          // StartSubItem reserves room for a length prefix, and EndSubItem fills it in once the
          // nested Write has produced its bytes. The two calls must stay paired around the nested
          // write.
          global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoWriter.StartSubItem(changeEvent, dest);
          GarnoLor.Write((Belsavel.Core.ChangeEvents.ChangeEventMessage)changeEvent, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
      }
      // The value is written even when it is 0. For example, 0 produces the tag byte 0x10 (field
      // 2, varint) followed by 0x00.
      int usedDiskSpace = (int)((Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage)obj).assetBundleUsedDiskSpace;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(usedDiskSpace, dest);
    }
    /// <summary>
    /// Reads UsedSpaceTrackingChangeEventMessage with the same lazy-create, merge and skip rules as
    /// the upgrade-cell reader: field 1 is the nested change event and field 2 is the disk-space
    /// count.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage Read(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage(), reader); value = created; }
            Belsavel.Core.ChangeEvents.ChangeEventMessage val = value.ChangeEventMessage;
            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            val = GarnoLor.Read((Belsavel.Core.ChangeEvents.ChangeEventMessage)val, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            // The existing nested message is kept when the nested read returns null.
            if ((object)val != null) {value.ChangeEventMessage = val;}
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage(), reader); value = created; }
            value.assetBundleUsedDiskSpace = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserBufferedOrdersMessage as repeated field 1, the buffered orders of any type,
    /// followed by field 2, the wasReset flag.
    /// </summary>
    private static void Write(Belsavel.OrderBoard.UserBufferedOrdersMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.OrderBoard.UserBufferedOrdersMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.UserBufferedOrdersMessage), obj.GetType()); }
      System.Collections.Generic.List<System.Object> bufferedOrders;      {
        bufferedOrders = ((Belsavel.OrderBoard.UserBufferedOrdersMessage)obj)._bufferedOrders;
        // A null list writes nothing, and an empty list also writes nothing, so on read both look
        // the same: the list is left as it was, which is null for a new object.
        if ((object)bufferedOrders != null) {
          // Each element is written with DynamicType, which records the runtime type alongside the
          // data. Because the list is typed as object, this is the only way the reader can rebuild
          // each element as the right class.
          foreach (System.Object order  in ((System.Collections.Generic.List<System.Object>)bufferedOrders)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);global::ProtoBuf.BclHelpers.WriteNetObject(order, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType); }
        }
      }
      // The flag is always written. False is encoded as tag 0x10 followed by 0x00, and true as
      // 0x10 followed by 0x01.
      bool wasReset = (bool)((Belsavel.OrderBoard.UserBufferedOrdersMessage)obj).wasReset;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(wasReset, dest);
    }
    /// <summary>
    /// Reads a UserBufferedOrdersMessage. Orders are appended to any existing list, and wasReset is
    /// overwritten by the last field 2 seen.
    /// </summary>
    private static Belsavel.OrderBoard.UserBufferedOrdersMessage Read(Belsavel.OrderBoard.UserBufferedOrdersMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.OrderBoard.UserBufferedOrdersMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.OrderBoard.UserBufferedOrdersMessage(), reader); value = created; }
            // Existing entries are kept, and new ones are appended after them. oldVal remembers
            // the original reference so the code can tell whether a list had to be created.
            System.Collections.Generic.List<System.Object> val; var oldVal = val = value._bufferedOrders;
            if (val == null) val = new System.Collections.Generic.List<System.Object>();
            // The do-while reads one order, then TryReadFieldHeader(1) consumes the next header
            // only if it is also field 1. Three consecutive field-1 entries are therefore read in
            // one pass of this case, while a field-1 entry that appears after some other field
            // comes back through the outer switch.
            do { val.Add((object)global::ProtoBuf.BclHelpers.ReadNetObject((object)null, reader, -1, (System.Type)null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType)); } while (reader.TryReadFieldHeader(1));
            // The list is assigned back only when a new one was created, so an existing list keeps
            // its identity.
            if ((object)val != (object)oldVal) {value._bufferedOrders = val;}
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.OrderBoard.UserBufferedOrdersMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.OrderBoard.UserBufferedOrdersMessage(), reader); value = created; }
            value.wasReset = reader.ReadBoolean();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.OrderBoard.UserBufferedOrdersMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.OrderBoard.UserBufferedOrdersMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.OrderBoard.UserBufferedOrdersMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.OrderBoard.UserBufferedOrdersMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserBundlePackMessage as three varint fields, all written even when they are 0.
    /// With bundleId 5, the bytes are 0x08 0x05, and endTime and bundleFlags follow under tags 0x10
    /// and 0x18.
    /// </summary>
    private static void Write(Belsavel.BundlePacks.UserBundlePackMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.BundlePacks.UserBundlePackMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.BundlePacks.UserBundlePackMessage), obj.GetType()); }
      int bundleId = (int)((Belsavel.BundlePacks.UserBundlePackMessage)obj).bundleId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(bundleId, dest);
      // endTime is written as a 64-bit varint, so values above the int range survive the round
      // trip.
      long endTime = (long)((Belsavel.BundlePacks.UserBundlePackMessage)obj).endTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(endTime, dest);
      // The bundleFlags value is sent as a plain Int32. A negative value is still valid but takes
      // ten bytes on the wire.
      int bundleFlags = (int)((Belsavel.BundlePacks.UserBundlePackMessage)obj).bundleFlags;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(bundleFlags, dest);
    }
    /// <summary>
    /// Reads a UserBundlePackMessage. Fields can arrive in any order, repeated fields overwrite
    /// earlier ones, and unknown field numbers are skipped.
    /// </summary>
    private static Belsavel.BundlePacks.UserBundlePackMessage Read(Belsavel.BundlePacks.UserBundlePackMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { 
        switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.BundlePacks.UserBundlePackMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.BundlePacks.UserBundlePackMessage(), reader); value = created; }
            value.bundleId = reader.ReadInt32();
            continue;
          }
        
        case 2:{
            if ((object)value == null) { Belsavel.BundlePacks.UserBundlePackMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.BundlePacks.UserBundlePackMessage(), reader); value = created; }
            // ReadInt64 matches the 64-bit write of field 2, so large endTime values are not
            // truncated.
            value.endTime = reader.ReadInt64();
            continue;
          }
        
        case 3:{
            if ((object)value == null) { Belsavel.BundlePacks.UserBundlePackMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.BundlePacks.UserBundlePackMessage(), reader); value = created; }
            value.bundleFlags = reader.ReadInt32();
            continue;
          }
        
        default: {
            if ((object)value == null) { Belsavel.BundlePacks.UserBundlePackMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.BundlePacks.UserBundlePackMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.BundlePacks.UserBundlePackMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.BundlePacks.UserBundlePackMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserDefinedNodeMessage, which has a single varint field 1, nodeId, written even
    /// when it is 0.
    /// </summary>
    private static void Write(Belsavel.DecorationNodes.UserDefinedNodeMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.DecorationNodes.UserDefinedNodeMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.UserDefinedNodeMessage), obj.GetType()); }
      int nodeId = (int)((Belsavel.DecorationNodes.UserDefinedNodeMessage)obj).nodeId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(nodeId, dest);
    }
    /// <summary>
    /// Reads a UserDefinedNodeMessage. If field 1 never appears, the returned instance keeps its
    /// default nodeId.
    /// </summary>
    private static Belsavel.DecorationNodes.UserDefinedNodeMessage Read(Belsavel.DecorationNodes.UserDefinedNodeMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.DecorationNodes.UserDefinedNodeMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.DecorationNodes.UserDefinedNodeMessage(), reader); value = created; }
            value.nodeId = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.DecorationNodes.UserDefinedNodeMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.DecorationNodes.UserDefinedNodeMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.DecorationNodes.UserDefinedNodeMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.DecorationNodes.UserDefinedNodeMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserExpansionMessage as expansionId (field 1), matureTime as a 64-bit value (field
    /// 2), and state (field 3), all as varints.
    /// </summary>
    private static void Write(Belsavel.CellBoard.UserExpansionMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.CellBoard.UserExpansionMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.UserExpansionMessage), obj.GetType()); }
      int expansionId = (int)((Belsavel.CellBoard.UserExpansionMessage)obj).expansionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(expansionId, dest);
      long matureTime = (long)((Belsavel.CellBoard.UserExpansionMessage)obj).matureTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(matureTime, dest);
      // state is cast to int before writing, and the read side assigns the ReadInt32 result
      // straight back. The two casts must stay in step with the field's type.
      int state = (int)((Belsavel.CellBoard.UserExpansionMessage)obj).state;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(state, dest);
    }
    /// <summary>
    /// Reads a UserExpansionMessage with the usual lazy creation, last-value-wins overwrite and
    /// skipping of unknown fields.
    /// </summary>
    private static Belsavel.CellBoard.UserExpansionMessage Read(Belsavel.CellBoard.UserExpansionMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { 
        switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.CellBoard.UserExpansionMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserExpansionMessage(), reader); value = created; }
            value.expansionId = reader.ReadInt32();
            continue;
          }
        
        case 2:{
            if ((object)value == null) { Belsavel.CellBoard.UserExpansionMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserExpansionMessage(), reader); value = created; }
            // This field is read as 64 bits, which matches the Int64 write of matureTime.
            value.matureTime = reader.ReadInt64();
            continue;
          }
        
        case 3:{
            if ((object)value == null) { Belsavel.CellBoard.UserExpansionMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserExpansionMessage(), reader); value = created; }
            value.state = reader.ReadInt32();
            continue;
          }
        
        default: {
            if ((object)value == null) { Belsavel.CellBoard.UserExpansionMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserExpansionMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.CellBoard.UserExpansionMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserExpansionMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserGameCurrencyCapMessage: currencyId as an Int32 in field 1 and capAmount as an
    /// Int64 in field 2.
    /// </summary>
    private static void Write(Belsavel.Currency.UserGameCurrencyCapMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.Currency.UserGameCurrencyCapMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Currency.UserGameCurrencyCapMessage), obj.GetType()); }
      int currencyId = (int)((Belsavel.Currency.UserGameCurrencyCapMessage)obj).currencyId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(currencyId, dest);
      // capAmount is widened to 64 bits on the wire, so cap values beyond the int range are kept.
      long capAmount = (long)((Belsavel.Currency.UserGameCurrencyCapMessage)obj).capAmount;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(capAmount, dest);
    }
    /// <summary>
    /// Reads a UserGameCurrencyCapMessage. Absent fields keep their defaults, and unknown ones are
    /// skipped.
    /// </summary>
    private static Belsavel.Currency.UserGameCurrencyCapMessage Read(Belsavel.Currency.UserGameCurrencyCapMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { 
        switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.Currency.UserGameCurrencyCapMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Currency.UserGameCurrencyCapMessage(), reader); value = created; }
            value.currencyId = reader.ReadInt32();
            continue;
          }
        
        case 2:{
            if ((object)value == null) { Belsavel.Currency.UserGameCurrencyCapMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Currency.UserGameCurrencyCapMessage(), reader); value = created; }
            value.capAmount = reader.ReadInt64();
            continue;
          }
        
        default: {
            if ((object)value == null) { Belsavel.Currency.UserGameCurrencyCapMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Currency.UserGameCurrencyCapMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.Currency.UserGameCurrencyCapMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Currency.UserGameCurrencyCapMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserGlobalCraftQueueMessage. Fields 1, 2 and 4 are varints (queue id, unlocked
    /// slots and start time). Field 3 is repeated, one length-prefixed UserGlobalCraftStateMessage
    /// per list entry.
    /// </summary>
    private static void Write(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage), obj.GetType()); }
      int craftQueueId = (int)((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)obj).craftQueueId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(craftQueueId, dest);
      int unlockedSlots = (int)((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)obj).unlockedSlots;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(unlockedSlots, dest);
      System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> queueCrafts;      {
        queueCrafts = ((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)obj)._queueCrafts;
        // A null or empty craft list writes no field 3 at all.
        if ((object)queueCrafts != null) {
          // Each craft gets its own header and length-prefixed body. A queue with two crafts emits
          // tag 0x1A twice, and each tag is followed by that craft's length and its bytes from the
          // craft-state Write.
          foreach (Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage craft  in ((System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage>)queueCrafts)) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoWriter.StartSubItem(craft, dest);
            GarnoLor.Write((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)craft, dest);
            // EndSubItem must close each craft before the next one starts, so the lengths are
            // nested correctly.
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest); }
        }
      }
      // startTime is written last, after the crafts, but the reader accepts the fields in any
      // order.
      long startTime = (long)((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)obj).startTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(startTime, dest);
    }
    /// <summary>
    /// Reads a UserGlobalCraftQueueMessage. Crafts are appended to the existing list, and the
    /// scalar fields are overwritten by their last occurrence.
    /// </summary>
    private static Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage Read(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { 
        switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
            value.craftQueueId = reader.ReadInt32();
            continue;
          }
        
        case 2:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
            value.unlockedSlots = reader.ReadInt32();
            continue;
          }
        
        case 3:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
            // Existing crafts stay in the list. Reading into a queue that already has one craft,
            // with two more on the wire, leaves three entries.
            System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage> val; var oldVal = val = value._queueCrafts;
            if (val == null) val = new System.Collections.Generic.List<Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage>();
            do {Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage tmp;global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // The nested Read receives null, so each element is a fresh instance and never merges
            // into an earlier entry.
            tmp = GarnoLor.Read((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            // After each craft, TryReadFieldHeader(3) checks whether the next field is another
            // craft. When it is not, the header is left for the outer loop.
            val.Add((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)tmp); } while (reader.TryReadFieldHeader(3));
            // The list is assigned back only when a new one was created, so an existing list keeps
            // its identity.
            if ((object)val != (object)oldVal) {value._queueCrafts = val;}
            continue;
          }
        
        case 4:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
            value.startTime = reader.ReadInt64();
            continue;
          }
        
        default: {
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes a UserGlobalCraftStateMessage: craftId in field 1 and the _state value in field 2,
    /// both always written as Int32 varints.
    /// </summary>
    private static void Write(Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage), obj.GetType()); }
      int craftId = (int)((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)obj).craftId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(craftId, dest);
      // The _state field is cast to int for the wire, and the reader stores ReadInt32 straight
      // back into it.
      int state = (int)((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)obj)._state;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(state, dest);
    }
    /// <summary>
    /// Reads a UserGlobalCraftStateMessage. When the queue reader calls it, it is bounded by that
    /// craft's sub-item, so it stops at the end of one element.
    /// </summary>
    private static Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage Read(Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { 
        switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage(), reader); value = created; }
            value.craftId = reader.ReadInt32();
            continue;
          }
        
        case 2:{
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage(), reader); value = created; }
            value._state = reader.ReadInt32();
            continue;
          }
        
        default: {
            if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      // A craft element of zero length still yields a new instance, which is then added to the
      // queue's list.
      if ((object)value == null) { Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage(), reader); value = created; }
      return value;
    }
  }
}
