/*
 * Converts a set of game message types to and from the protobuf wire format with protobuf-net's
 * ProtoWriter and ProtoReader, as paired static Write and Read overloads chosen by the message's
 * static type. Each Write checks the exact runtime type and then emits fields in ascending
 * field-number order. Nested messages go to the overload for their type, inside a length-prefixed
 * sub-item. Each Read loops over field headers until the reader reports zero, creates its target
 * on first need, and merges into any instance passed in, so a caller may pass null or an existing
 * object to update.
 */
namespace Belsavel.Core.Protobuf {
  using Belsavel.Crafting;
  using Belsavel.DecorationNodes;
  using Belsavel.DisplayNotice;
  using Belsavel.Game.DisplayNotice;
  using Belsavel.Game;
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes field 1 (nested base craft), 2 and 3 (ints) and 5 (bool) on every call, and field 4
    /// (thumbnail) only when it is not null; a round-trip through Read below restores the same five
    /// fields by the same numbers.
    /// </summary>
    private static void Write(global::Belsavel.Game.AppCraftMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppCraftMessage
      // Compares exact runtime types, not assignability, so a subclass instance reaches
      // ThrowUnexpectedSubtype with the expected and actual types instead of being written with
      // only this type's fields; the writes below run only if that call returns.
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.AppCraftMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppCraftMessage), pbt_0.GetType());
      {
            // A null base craft writes no header at all, so on reading field 1 is absent and the
            // existing _baseCraft of the target is left untouched.
            global::Belsavel.Crafting.CraftMessage val = pbt_0._baseCraft;
            if (val != null) {
                // WireType.String marks a length-delimited value, which protobuf uses both for
                // text and for embedded messages, so the nested craft is framed with a byte
                // length.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                // The token returned here must be passed to EndSubItem after the nested Write,
                // which closes the sub-item and fixes its length; skipping or reordering the pair
                // would corrupt every field written after it.
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
            // Integer fields are written unconditionally, so a zero still costs a header and a
            // byte; as a plain Int32 varint, a negative value such as -1 is sign-extended and
            // takes ten bytes on the wire.
            int val0 = pbt_0.requiredMasteryStars;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, pbo_0);
          
            int val1 = pbt_0.requiredCityHallLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val1, pbo_0);
          {
            // Strings are written only when non-null; a null thumbnail produces no field 4, and
            // Read then keeps whatever thumbnail the target object already had.
            string val = pbt_0.thumbnail;
            if (val != null) {
                                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
            // The bool is always written as a varint of 0 or 1 under field 5, even when false.
            bool val2 = pbt_0.isTutorial;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val2, pbo_0);
          
    }
    /// <summary>
    /// Reads fields into pbo_0 when it is given, or into a new AppCraftMessage otherwise, and
    /// returns that object; fields missing from the input keep their prior values, so passing an
    /// existing instance acts as a merge.
    /// </summary>
    private static global::Belsavel.Game.AppCraftMessage Read(global::Belsavel.Game.AppCraftMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppCraftMessage
                      int num;
      // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends the
      // loop; fields may arrive in any order and any number of times, and the last scalar value
      // wins.
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          // The target is created and registered with NoteObject before its children are read, so
          // the reader's reference tracking knows the parent before any nested object appears.
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            // The current child is handed to the nested Read, so a second occurrence of field 1
            // merges into the same CraftMessage instead of replacing it.
            global::Belsavel.Crafting.CraftMessage obj = pbo_0._baseCraft;
            // StartSubItem consumes the length prefix and limits the nested Read to those bytes;
            // EndSubItem then checks that the sub-item was fully consumed and restores the outer
            // limit.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.Crafting.CraftMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            // A null result leaves the old child in place instead of clearing it.
            if (val != null) pbo_0._baseCraft = val;        break;
          }
          case 2: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val0 = pbi_0.ReadInt32();
            pbo_0.requiredMasteryStars = val0;        break;
          }
          case 3: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val1 = pbi_0.ReadInt32();
            pbo_0.requiredCityHallLevel = val1;        break;
          }
          case 4: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.thumbnail = val;        break;
          }
          case 5: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        bool val2 = pbi_0.ReadBoolean();
            pbo_0.isTutorial = val2;        break;
          }
          // Unknown field numbers are skipped by wire type rather than rejected, so data from a
          // sender with extra fields still reads; the target is created here as well, so an input
          // with only unknown fields still yields an object.
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // Reached when the input had no fields at all; the method then returns a fresh default
          // instance, so with null input it never returns null.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppCraftMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Writes only field 1, the nested base decoration node, and nothing at all when that base is
    /// null, which gives a zero-length message.
    /// </summary>
    private static void Write(global::Belsavel.Game.AppDecorationNodeMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppDecorationNodeMessage
      // Same exact-type rule as the other writers: any subclass is handed to
      // ThrowUnexpectedSubtype before a field is written.
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.AppDecorationNodeMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppDecorationNodeMessage), pbt_0.GetType());
      {
            global::Belsavel.DecorationNodes.DecorationNodeMessage val = pbt_0._baseDecorationNodeMessage;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
    }
    /// <summary>
    /// Mirrors the writer above: field 1 is merged into the existing _baseDecorationNodeMessage,
    /// and any other field number is skipped.
    /// </summary>
    private static global::Belsavel.Game.AppDecorationNodeMessage Read(global::Belsavel.Game.AppDecorationNodeMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppDecorationNodeMessage
                      int num;
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppDecorationNodeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.DecorationNodes.DecorationNodeMessage obj = pbo_0._baseDecorationNodeMessage;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.DecorationNodes.DecorationNodeMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            // The existing child is kept when the nested Read gives back null.
            if (val != null) pbo_0._baseDecorationNodeMessage = val;        break;
          }
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppDecorationNodeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // Empty input yields a new, registered AppDecorationNodeMessage rather than null.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppDecorationNodeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Lays out notice, version string, end time and prefab name as fields 1 to 4; the world-event
    /// writer below uses the same numbers and wire types for the same four fields.
    /// </summary>
    private static void Write(global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppDynamicBasicNoticeMessage
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage), pbt_0.GetType());
      {
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = pbt_0.displayNotice;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
          {
            // The version string is optional on the wire: null produces no field 2.
            string val = pbt_0.displayNoticeVersion;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
            // The end time is always written as an Int32 varint, including zero; the code itself
            // sets no unit or range on it.
            int val0 = pbt_0.endTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, pbo_0);
          {
            string val = pbt_0.prefabName;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
    }
    /// <summary>
    /// Merges fields 1 to 4 into the given or new notice object; strings keep their prior value
    /// when the reader returns null, and the int is overwritten on every occurrence.
    /// </summary>
    private static global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage Read(global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppDynamicBasicNoticeMessage
                      int num;
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage obj = pbo_0.displayNotice;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            // Keeps the previous displayNotice if the nested Read gives back null.
            if (val != null) pbo_0.displayNotice = val;        break;
          }
          case 2: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.displayNoticeVersion = val;        break;
          }
          // Repeated field 3 entries overwrite one another, so only the last endTime read
          // survives.
          case 3: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val0 = pbi_0.ReadInt32();
            pbo_0.endTime = val0;        break;
          }
          case 4: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.prefabName = val;        break;
          }
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // With no fields in the input, the result is a newly created notice with default values.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Writes eight fields: notice, prefab name, gift id, currency reward, the repeated item
    /// rewards, then header, body and action text; only giftId is written regardless of value.
    /// </summary>
    private static void Write(global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppDynamicSingleGiftNoticeMessage
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage), pbt_0.GetType());
      {
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = pbt_0.displayNotice;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
          {
            string val = pbt_0.prefabName;
            if (val != null) {
                                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
            // giftId is always emitted, so a zero id still appears on the wire as field 3.
            int val0 = pbt_0.giftId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, pbo_0);
          {
            // The currency group is framed as a nested message under field 4 and is left out
            // entirely when null.
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage val = pbt_0.currencyGroupReward;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
          {
            // The item rewards array is written as repeated field 5, one framed sub-message per
            // element with no packing and no count prefix; a null array writes nothing.
            global::Belsavel.Items.ItemQuantityMessage[] a0 = pbt_0.itemRewards;
            if (a0 != null) {
                for (int pbi_idx = 0; pbi_idx < a0.Length; ++pbi_idx) {
                  global::Belsavel.Items.ItemQuantityMessage val = a0[pbi_idx];
                                    // Null elements are skipped, so an array of {a, null, b} goes
                                    // out as two entries and reads back as a two-element array
                                    // with the gap closed.
                                    if (val != null) {
                    // Every element repeats the field 5 header; Read depends on these headers
                    // following one another to gather them in a single pass.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, pbo_0);
                    global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                    Write(val, pbo_0);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
                  }
                                  }
              }
          }
          {
            // Header, body and main action text are each optional and independent; any of them can
            // be null without affecting the others.
            string val = pbt_0.headerText;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
          {
            string val = pbt_0.bodyText;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
          {
            string val = pbt_0.mainActionText;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
    }
    /// <summary>
    /// Reads the gift notice fields into the given or new instance; field 5 is special because it
    /// appends to the existing itemRewards array instead of replacing it.
    /// </summary>
    private static global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage Read(global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppDynamicSingleGiftNoticeMessage
                      int num;
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage obj = pbo_0.displayNotice;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            if (val != null) pbo_0.displayNotice = val;        break;
          }
          case 2: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.prefabName = val;        break;
          }
          case 3: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val0 = pbi_0.ReadInt32();
            pbo_0.giftId = val0;        break;
          }
          // The existing currency reward is passed in, so a repeated field 4 merges into one
          // GameCurrencyAmountGroupMessage.
          case 4: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage obj0 = pbo_0.currencyGroupReward;
            global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage val0 = Read(obj0, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token0, pbi_0);
            if (val0 != null) pbo_0.currencyGroupReward = val0;        break;
          }
          // Collects one run of consecutive field 5 entries into a list, then builds a new array
          // holding the old items followed by the new ones.
          case 5: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            // Captured so earlier rewards, whether from the passed-in object or from a previous
            // run of field 5 in the same input, survive the append.
            global::Belsavel.Items.ItemQuantityMessage[] oldVal = pbo_0.itemRewards;
            global::Belsavel.Items.ItemQuantityMessage[] newVal;
            global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> list = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
            // Remembers the current field number, 5, so the loop below keeps reading only while
            // the next header is that same number.
            int field = pbi_0.FieldNumber;
            // A do-while is used because the header for the first element was already consumed by
            // ReadFieldHeader in the outer loop.
            do {
              global::ProtoBuf.SubItemToken itemToken = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
              // Each element is read into a fresh object (null target) instead of merging into an
              // existing one, so items are never combined.
              global::Belsavel.Items.ItemQuantityMessage item = Read((global::Belsavel.Items.ItemQuantityMessage)null, pbi_0);
              global::ProtoBuf.ProtoReader.EndSubItem(itemToken, pbi_0);
              list.Add(item);
            } while (pbi_0.TryReadFieldHeader(field));
            global::Belsavel.Items.ItemQuantityMessage[] arr;
            int oldLen;
            // A null existing array counts as length zero, so the first run simply becomes the
            // whole array.
            if (oldVal == null) {
              oldLen = 0;
            } else {
              oldLen = oldVal.Length;
            }
            // Sized to hold both parts; for example 2 existing rewards plus a run of 3 gives an
            // array of 5.
            arr = new global::Belsavel.Items.ItemQuantityMessage[oldLen + list.Count];
            // The old items go first at indexes 0 to oldLen-1, which keeps the original order
            // ahead of newly read items.
            if (oldLen != 0) oldVal.CopyTo(arr, 0);
            // New items start at index oldLen, so in the 2-plus-3 example they fill indexes 2, 3
            // and 4.
            list.CopyTo(arr, oldLen);
            newVal = arr;
            // The array was just built, so the assignment always takes place and replaces the old
            // reference with the longer copy.
            if (newVal != null) pbo_0.itemRewards = newVal;        break;
          }
          case 6: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.headerText = val;        break;
          }
          case 7: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.bodyText = val;        break;
          }
          case 8: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.mainActionText = val;        break;
          }
          // Fields other than 1 to 8 are skipped by wire type, leaving all known fields as they
          // were.
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // Empty input gives back a fresh gift notice whose arrays and strings are at their
          // defaults.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Writes the same four-field layout as AppDynamicBasicNoticeMessage (notice, version, end
    /// time, prefab name) for a different exact type; the exact-type check keeps the two from being
    /// swapped.
    /// </summary>
    private static void Write(global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppDynamicWorldEventNoticeMessage
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage), pbt_0.GetType());
      {
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = pbt_0.displayNotice;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
          {
            // Null versions are omitted, and Read then leaves the target's version unchanged.
            string val = pbt_0.displayNoticeVersion;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
            // Always written, so a zero end time still occupies field 3.
            int val0 = pbt_0.endTime;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, pbo_0);
          {
            string val = pbt_0.prefabName;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
    }
    /// <summary>
    /// Reads the four fields into the given or new world-event notice; unknown fields are skipped
    /// and absent ones keep their prior values.
    /// </summary>
    private static global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage Read(global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppDynamicWorldEventNoticeMessage
                      int num;
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.DisplayNotice.DisplayNoticeMessage obj = pbo_0.displayNotice;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.DisplayNotice.DisplayNoticeMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            // Only a non-null nested result replaces the stored displayNotice.
            if (val != null) pbo_0.displayNotice = val;        break;
          }
          case 2: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.displayNoticeVersion = val;        break;
          }
          case 3: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val0 = pbi_0.ReadInt32();
            pbo_0.endTime = val0;        break;
          }
          case 4: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.prefabName = val;        break;
          }
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // An input without fields still yields a registered, empty world-event notice.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Writes the nested base entity as field 1 when present, then globalCraftQueueId as an
    /// always-present varint, then name when non-null.
    /// </summary>
    private static void Write(global::Belsavel.Game.AppEntityMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppEntityMessage
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.AppEntityMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppEntityMessage), pbt_0.GetType());
      {
            global::Belsavel.Items.EntityMessage val = pbt_0._baseEntity;
            if (val != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val, pbo_0);
                Write(val, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
            // The queue id goes out even when zero, so the reader always sees field 2 from this
            // writer.
            int val0 = pbt_0.globalCraftQueueId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val0, pbo_0);
          {
            string val = pbt_0.name;
            if (val != null) {
                                      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.ProtoWriter.WriteString(val, pbo_0);
              }
          }
    }
    /// <summary>
    /// Merges into the given or new entity: the base entity is merged into the existing child, the
    /// queue id is overwritten, and the name is kept when the reader returns null.
    /// </summary>
    private static global::Belsavel.Game.AppEntityMessage Read(global::Belsavel.Game.AppEntityMessage pbo_0, global::ProtoBuf.ProtoReader pbi_0) { // AppEntityMessage
                      int num;
      while ((num = pbi_0.ReadFieldHeader()) > 0) {
        switch (num) {
          case 1: {              if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppEntityMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
            global::Belsavel.Items.EntityMessage obj = pbo_0._baseEntity;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(pbi_0);
            global::Belsavel.Items.EntityMessage val = Read(obj, pbi_0);
            global::ProtoBuf.ProtoReader.EndSubItem(token, pbi_0);
            // A repeated field 1 keeps folding into the same EntityMessage because the existing
            // instance is passed to the nested Read.
            if (val != null) pbo_0._baseEntity = val;        break;
          }
          case 2: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppEntityMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        int val0 = pbi_0.ReadInt32();
            pbo_0.globalCraftQueueId = val0;        break;
          }
          case 3: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppEntityMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        string val = pbi_0.ReadString();
            if (val != null) pbo_0.name = val;        break;
          }
          default: {            if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppEntityMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
                        pbi_0.SkipField();        break;
          }
        }
      }
          // With no fields, a new AppEntityMessage is created and registered before returning.
          if (pbo_0 == null) { pbo_0 = new global::Belsavel.Game.AppEntityMessage(); global::ProtoBuf.ProtoReader.NoteObject(pbo_0, pbi_0); }
      return pbo_0;
    }
    /// <summary>
    /// Writes itemId as field 1 on every call and the position offset as nested field 2 only when
    /// it is set.
    /// </summary>
    private static void Write(global::Belsavel.Game.AppExpansionAspirationalItemMessage pbt_0, global::ProtoBuf.ProtoWriter pbo_0) { // AppExpansionAspirationalItemMessage
      // The exact-type check runs before any output, so a subclass writes no fields here and goes
      // straight to ThrowUnexpectedSubtype.
      if ((object)pbt_0.GetType() != (object)typeof(global::Belsavel.Game.AppExpansionAspirationalItemMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppExpansionAspirationalItemMessage), pbt_0.GetType());
      {
            // itemId is always emitted as an Int32 varint, so zero and negative ids both reach the
            // wire.
            int val = pbt_0.itemId;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, pbo_0);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, pbo_0);
          }
          {
            // The offset is a nested Vector3Message framed under field 2; a null offset writes
            // nothing, so a reader keeps its existing offset.
            global::Vector3Message val0 = pbt_0.serverPositionOffset;
            if (val0 != null) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, pbo_0);
                global::ProtoBuf.SubItemToken token_pbt_0 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, pbo_0);
                Write(val0, pbo_0);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_pbt_0, pbo_0);
            }
          }
    }
  }
}
