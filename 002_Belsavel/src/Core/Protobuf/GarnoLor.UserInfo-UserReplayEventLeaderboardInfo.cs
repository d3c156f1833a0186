/*
 * Converts five message types to and from the protobuf wire format through paired static Write and
 * Read overloads on the GarnoLor type model. Each Write first rejects subtypes, then emits its
 * fields in ascending number order. Nested settings pass through the UserSettingsMessage overloads
 * inside a length-prefixed sub-item. Each Read loops over field headers until the reader reports
 * the end, creates the target when the caller passed null, and skips unknown fields. Reads update
 * an existing instance in place without clearing it first, so a passed-in object keeps every field
 * the input does not carry.
 */
namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes UserInfoMessage as fields 1 to 21. Every int, long and bool is written even when it
    /// is zero or false; the strings and settings only when they are not null, and each unlocked
    /// item id as its own field 10 in list order.
    /// </summary>
    private static void Write(Belsavel.Core.GameContext.UserInfoMessage obj, global::ProtoBuf.ProtoWriter dest) {
      // Only the exact type is accepted, because this method writes only the fields listed below;
      // a subclass instance throws here rather than being written without its own members.
      if ((object)obj.GetType() != (object)typeof(Belsavel.Core.GameContext.UserInfoMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.UserInfoMessage), obj.GetType()); }
      int id = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).id;
      // Each field is a header (number plus wire type) followed by its payload, always in that
      // order; the Variant wire type here must match the ReadInt32 in case 1 of Read.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      // Int32 values go out as plain varints, so an id of 0 still costs one byte, while a negative
      // id such as -1 takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
      string mobId = ((Belsavel.Core.GameContext.UserInfoMessage)obj).mobId;
      // When mobId is null no field 2 appears and the reader keeps whatever mobId it already
      // holds; an empty string is not null and goes out as a zero-length field.
      if ((object)mobId != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(mobId, dest);
      }
      int level = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).level;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(level, dest);
      // experience uses the 64-bit writer and case 4 reads it back with ReadInt64, so values
      // beyond the int range survive the round trip.
      long experience = (long)((Belsavel.Core.GameContext.UserInfoMessage)obj).experience;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(experience, dest);
      int cash = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).cash;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(cash, dest);
      int energy = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).energy;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(energy, dest);
      int favorAmount = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).favorAmount;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(favorAmount, dest);
      Belsavel.Core.GameContext.UserSettingsMessage settings = ((Belsavel.Core.GameContext.UserInfoMessage)obj).settings;
      // When settings is null no field 8 appears, so Read leaves the target's existing settings
      // untouched instead of clearing them.
      if ((object)settings != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
        // StartSubItem opens a length-prefixed block and returns a token; EndSubItem with that
        // same token closes it, and every nested write must happen between the two or the length
        // will not cover them.
        global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoWriter.StartSubItem(settings, dest);
        // The UserSettingsMessage overload of Write fills the block, so those fields sit inside
        // field 8 and come back through the matching nested Read in case 8.
        GarnoLor.Write((Belsavel.Core.GameContext.UserSettingsMessage)settings, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
      }
      int happiness = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).happiness;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(happiness, dest);
      // A null list and an empty list both produce no field 10 at all, so a reader cannot tell
      // them apart and keeps its own list as it was.
      global::System.Collections.Generic.List<string> unlockedItemIds = ((Belsavel.Core.GameContext.UserInfoMessage)obj).unlockedItemIds;
      if ((object)unlockedItemIds != null) {
        // Iteration follows list order, so the reader appends the ids in that same order after any
        // ids its list already held.
        foreach (string item in unlockedItemIds) {
          // Null entries are skipped because they cannot be encoded; for example the list a, null,
          // b goes out as two fields and reads back as a, b.
          if ((object)item == null) { continue; }
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(item, dest);
        }
      }
      string name = ((Belsavel.Core.GameContext.UserInfoMessage)obj).name;
      if ((object)name != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(name, dest);
      }
      // cashLastCheckpoint is the second 64-bit field and is read back in case 12 with ReadInt64,
      // so writer and reader widths must change together.
      long cashLastCheckpoint = (long)((Belsavel.Core.GameContext.UserInfoMessage)obj).cashLastCheckpoint;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(cashLastCheckpoint, dest);
      int lastPurchaseTime = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).lastPurchaseTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(lastPurchaseTime, dest);
      // Each boolean is a varint of 0 or 1 under the Variant wire type, one byte either way,
      // matching ReadBoolean in cases 14, 16, 17 and 18.
      bool isTestingUser = (bool)((Belsavel.Core.GameContext.UserInfoMessage)obj).isTestingUser;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isTestingUser, dest);
      string facebookId = ((Belsavel.Core.GameContext.UserInfoMessage)obj).facebookId;
      if ((object)facebookId != null) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(facebookId, dest);
      }
      bool receivedFbInitialLoginBonus = (bool)((Belsavel.Core.GameContext.UserInfoMessage)obj).receivedFbInitialLoginBonus;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(receivedFbInitialLoginBonus, dest);
      bool loggedInToFbAtLeastOnce = (bool)((Belsavel.Core.GameContext.UserInfoMessage)obj).loggedInToFbAtLeastOnce;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(loggedInToFbAtLeastOnce, dest);
      bool isPayer = (bool)((Belsavel.Core.GameContext.UserInfoMessage)obj).isPayer;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isPayer, dest);
      int source = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).source;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(source, dest);
      int maxEnergy = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).maxEnergy;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(maxEnergy, dest);
      // Field 21 is the last number in use; a new field needs a fresh number here and a matching
      // case in Read, or readers will drop it through their default branch.
      int energyLastCheckpoint = (int)((Belsavel.Core.GameContext.UserInfoMessage)obj).energyLastCheckpoint;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(energyLastCheckpoint, dest);
    }
    /// <summary>
    /// Reads UserInfoMessage. unlockedItemIds has no setter, so ids read from field 10 are added to
    /// the list the message already holds; settings is merged into the existing settings.
    /// </summary>
    private static Belsavel.Core.GameContext.UserInfoMessage Read(Belsavel.Core.GameContext.UserInfoMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
      // loop; each case consumes exactly its own payload and then continues to the next header, so
      // fields may arrive in any order.
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            // A null target is replaced by a new message that is registered with the reader
            // through NoteObject before any field is set; every case opens with this guard, so
            // whichever field arrives first creates the object.
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.id = reader.ReadInt32();
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            string val = reader.ReadString();
            // Only a non-null result replaces mobId, so a value the caller set beforehand is never
            // overwritten by a null.
            if ((object)val != null) {value.mobId = val;}
            continue;
          }
        case 3:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.level = reader.ReadInt32();
            continue;
          }
        case 4:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            // A repeated field 4 simply overwrites the earlier value, so the last one read wins.
            value.experience = reader.ReadInt64();
            continue;
          }
        case 5:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.cash = reader.ReadInt32();
            continue;
          }
        case 6:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.energy = reader.ReadInt32();
            continue;
          }
        case 7:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.favorAmount = reader.ReadInt32();
            continue;
          }
        case 8:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            // The current settings, possibly null, is handed to the nested Read so that the fields
            // present in the block update it in place while absent fields keep their values.
            Belsavel.Core.GameContext.UserSettingsMessage val = value.settings;
            // StartSubItem confines the reader to the block's length so the nested loop stops at
            // its end; EndSubItem must follow with the same token before the outer loop reads its
            // next header.
            global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            val = GarnoLor.Read((Belsavel.Core.GameContext.UserSettingsMessage)val, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(tok, reader);
            // A null result never clears existing settings; only a non-null one is stored.
            if ((object)val != null) {value.settings = val;}
            continue;
          }
        case 9:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.happiness = reader.ReadInt32();
            continue;
          }
        case 10:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            // The list is never replaced: ids are appended to the one the message was created with.
            global::System.Collections.Generic.List<string> list = value.unlockedItemIds;
            // The field number is saved so the loop below can keep reading while the next header
            // is also field 10.
            int field = reader.FieldNumber;
            // TryReadFieldHeader consumes the next header only when it matches, so a run of
            // adjacent ids is read in one pass, and a later, separated field 10 re-enters this
            // case and appends again. The list must already exist or Add throws; reading input x,
            // y into a message whose list holds x gives x, x, y.
            do { list.Add(reader.ReadString()); } while (reader.TryReadFieldHeader(field));
            continue;
          }
        case 11:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            string val = reader.ReadString();
            if ((object)val != null) {value.name = val;}
            continue;
          }
        case 12:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.cashLastCheckpoint = reader.ReadInt64();
            continue;
          }
        case 13:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.lastPurchaseTime = reader.ReadInt32();
            continue;
          }
        case 14:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            // A boolean absent from the input leaves the current value as it is rather than
            // resetting it to false.
            value.isTestingUser = reader.ReadBoolean();
            continue;
          }
        case 15:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            string val = reader.ReadString();
            if ((object)val != null) {value.facebookId = val;}
            continue;
          }
        case 16:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.receivedFbInitialLoginBonus = reader.ReadBoolean();
            continue;
          }
        case 17:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.loggedInToFbAtLeastOnce = reader.ReadBoolean();
            continue;
          }
        case 18:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.isPayer = reader.ReadBoolean();
            continue;
          }
        case 19:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.source = reader.ReadInt32();
            continue;
          }
        case 20:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.maxEnergy = reader.ReadInt32();
            continue;
          }
        case 21:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            value.energyLastCheckpoint = reader.ReadInt32();
            continue;
          }
        // Unknown field numbers are skipped according to their wire type, so input carrying extra
        // fields still reads, but those fields are dropped and Write never sends them on.
        default:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      // Input with no fields never enters a case, so this final guard still creates and registers
      // a message; Read therefore never returns null.
      if ((object)value == null) { Belsavel.Core.GameContext.UserInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserInfoMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes UserItemMessage: itemId and count, both always written.
    /// </summary>
    private static void Write(Belsavel.CellBoard.UserItemMessage obj, global::ProtoBuf.ProtoWriter dest) {
      // A subclass of UserItemMessage throws here rather than being written as its base type.
      if ((object)obj.GetType() != (object)typeof(Belsavel.CellBoard.UserItemMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.UserItemMessage), obj.GetType()); }
      int itemId = (int)((Belsavel.CellBoard.UserItemMessage)obj).itemId;
      // Because both fields always go out, reading into an existing item overwrites both; an item
      // holding count 5 that reads a written count of 0 ends with 0.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(itemId, dest);
      int count = (int)((Belsavel.CellBoard.UserItemMessage)obj).count;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(count, dest);
    }
    /// <summary>
    /// Reads UserItemMessage; the last value read for a field wins.
    /// </summary>
    private static Belsavel.CellBoard.UserItemMessage Read(Belsavel.CellBoard.UserItemMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      // The loop stops when ReadFieldHeader returns 0, at the end of this item's message or
      // sub-item.
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            // The item is created lazily on the first field and registered with NoteObject, as in
            // the other readers.
            if ((object)value == null) { Belsavel.CellBoard.UserItemMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserItemMessage(), reader); value = created; }
            value.itemId = reader.ReadInt32();
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.CellBoard.UserItemMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserItemMessage(), reader); value = created; }
            value.count = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.CellBoard.UserItemMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserItemMessage(), reader); value = created; }
            // Unknown fields are skipped rather than rejected, and their data is lost.
            reader.SkipField();
            continue;
          }
      } }
      // An empty message still yields a new UserItemMessage, with itemId and count as its
      // constructor left them.
      if ((object)value == null) { Belsavel.CellBoard.UserItemMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.CellBoard.UserItemMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes UserLootTrackingMessage: dropId and numRolled, both always written, so a count reset
    /// to 0 still goes out.
    /// </summary>
    private static void Write(Belsavel.Loot.UserLootTrackingMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.Loot.UserLootTrackingMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.UserLootTrackingMessage), obj.GetType()); }
      // dropId is field 1 and numRolled is field 2; Read maps the same numbers back, so
      // renumbering only one side would swap or drop the values.
      int dropId = (int)((Belsavel.Loot.UserLootTrackingMessage)obj).dropId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(dropId, dest);
      int numRolled = (int)((Belsavel.Loot.UserLootTrackingMessage)obj).numRolled;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(numRolled, dest);
    }
    /// <summary>
    /// Reads UserLootTrackingMessage; the last value read for a field wins.
    /// </summary>
    private static Belsavel.Loot.UserLootTrackingMessage Read(Belsavel.Loot.UserLootTrackingMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      // Fields are read until ReadFieldHeader returns 0, in whatever order they arrive.
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.Loot.UserLootTrackingMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Loot.UserLootTrackingMessage(), reader); value = created; }
            value.dropId = reader.ReadInt32();
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.Loot.UserLootTrackingMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Loot.UserLootTrackingMessage(), reader); value = created; }
            // A later field 2 overwrites an earlier one rather than adding to it, so numRolled on
            // the wire is a plain value, not an increment.
            value.numRolled = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.Loot.UserLootTrackingMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Loot.UserLootTrackingMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      // Empty input still returns a fresh, registered message instead of null.
      if ((object)value == null) { Belsavel.Loot.UserLootTrackingMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Loot.UserLootTrackingMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes UserProgressMessage: level as an int, experience as a 64-bit varint.
    /// </summary>
    private static void Write(Belsavel.Core.GameContext.UserProgressMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.Core.GameContext.UserProgressMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.UserProgressMessage), obj.GetType()); }
      // level is a 32-bit varint and experience a 64-bit varint; cases 1 and 2 of Read use the
      // same widths.
      int level = (int)((Belsavel.Core.GameContext.UserProgressMessage)obj).level;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(level, dest);
      long experience = (long)((Belsavel.Core.GameContext.UserProgressMessage)obj).experience;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(experience, dest);
    }
    /// <summary>
    /// Reads UserProgressMessage; the last value read for a field wins.
    /// </summary>
    private static Belsavel.Core.GameContext.UserProgressMessage Read(Belsavel.Core.GameContext.UserProgressMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserProgressMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserProgressMessage(), reader); value = created; }
            value.level = reader.ReadInt32();
            continue;
          }
        case 2:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserProgressMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserProgressMessage(), reader); value = created; }
            // ReadInt64 mirrors WriteInt64 above; narrowing either side alone would break values
            // beyond the int range.
            value.experience = reader.ReadInt64();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.Core.GameContext.UserProgressMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserProgressMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      // With no fields read, a new registered message is still returned.
      if ((object)value == null) { Belsavel.Core.GameContext.UserProgressMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.Core.GameContext.UserProgressMessage(), reader); value = created; }
      return value;
    }
    /// <summary>
    /// Writes UserReplayEventLeaderboardInfoMessage: league always goes out, even when 0.
    /// </summary>
    private static void Write(Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage obj, global::ProtoBuf.ProtoWriter dest) {
      if ((object)obj.GetType() != (object)typeof(Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage)) { global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage), obj.GetType()); }
      int league = (int)((Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage)obj).league;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      // Negative leagues are legal on the wire but take ten bytes as 32-bit varints, while 0 takes
      // one.
      global::ProtoBuf.ProtoWriter.WriteInt32(league, dest);
    }
    /// <summary>
    /// Reads UserReplayEventLeaderboardInfoMessage; a league that never arrives stays 0.
    /// </summary>
    private static Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage Read(Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage value, global::ProtoBuf.ProtoReader reader) {
      int fieldNumber;
      while ((fieldNumber = (int)reader.ReadFieldHeader()) > 0) { switch (fieldNumber) {
        case 1:{
            if ((object)value == null) { Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage(), reader); value = created; }
            // Field 1 is the only known number; anything else falls to the default case and is
            // skipped.
            value.league = reader.ReadInt32();
            continue;
          }
        default:{
            if ((object)value == null) { Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage(), reader); value = created; }
            reader.SkipField();
            continue;
          }
      } }
      // The result is never null, even when the input is empty.
      if ((object)value == null) { Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage created; global::ProtoBuf.ProtoReader.NoteObject(created = new Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage(), reader); value = created; }
      return value;
    }
  }
}
