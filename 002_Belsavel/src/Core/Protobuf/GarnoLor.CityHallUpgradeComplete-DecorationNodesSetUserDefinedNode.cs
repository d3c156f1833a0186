/*
 * Converts game change-event messages to and from the protobuf wire format by hand. Each message
 * type has one static Write and one static Read overload in this partial TypeModel class, and C#
 * overload resolution on the declared type of each nested value picks the matching method. Every
 * message puts its base event in field 1 as a length-delimited sub-message, followed by zero to
 * three scalar fields numbered from 2 upward. Write checks the exact runtime type, writes the
 * nested event only when it is non-null, and always writes the scalars. Read loops over field
 * headers until the reader reports none left. It creates the target object on the first header,
 * merges the nested event into any existing one, and skips field numbers it does not know.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor : TypeModel {
    /// <summary>
    /// Fills a CityHallUpgradeComplete event from a reader that is positioned inside its message
    /// body. The caller may pass an existing instance to merge into, or null to have one created.
    /// Only field 1 is known for this type, so any other field number falls to the default branch
    /// and is skipped. Nothing about the message is written back as a scalar.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage @__instance, global::ProtoBuf.ProtoReader source)
    {
        // Holds the current field number. ReadFieldHeader returns zero or less once the current
        // message or sub-item has no bytes left, which ends the loop.
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        // The instance is created lazily on the first field
                                                        // and registered with the reader through NoteObject
                                                        // as soon as it exists. That happens before its
                                                        // nested content is read.
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        // The current nested value is fetched and handed to
                                                        // the nested Read. If field 1 occurs twice, the
                                                        // second occurrence merges into the object built by
                                                        // the first instead of starting over, matching
                                                        // protobuf merge rules.
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        // StartSubItem reads the length prefix and limits
                                                        // the reader to that many bytes. The nested header
                                                        // loop therefore stops at the end of the sub-message
                                                        // and does not consume the parent's later fields.
                                                        // EndSubItem must receive the returned token to
                                                        // restore the outer limit, so the two calls must
                                                        // stay paired.
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        // Resolved by overload to the reader for
                                                        // CellChangeEventMessage, because that is the
                                                        // declared type of field.
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        // A null result leaves the current value in place,
                                                        // so the assignment only ever stores a non-null
                                                        // nested event.
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                default: {
                                                        // Unknown fields still force the instance into
                                                        // existence. A message made only of unrecognised
                                                        // fields therefore yields an empty object, not null.
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        // SkipField uses the wire type from the last header
                                                        // to step over the value, whether that is a varint,
                                                        // a length-prefixed block or a fixed-width value.
                                                        // This keeps the loop aligned on the next header.
                                                        source.SkipField();
                                                        break; } } }
    
    // Reached when the body had no fields at all, for example a zero-length sub-message. Because
    // of this the method returns either the passed instance or a new one, never null.
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes a CityHallUpgradeSpeedUp event: the nested cell event as field 1, then cost as field
    /// 2. __instance must not be null, because GetType is called on it at once and would throw
    /// NullReferenceException.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        // Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype throw,
        // so a subclass never silently loses the extra members this writer would not emit.
        if(type != typeof(global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = __instance.cellChangeEventMessage;
        // A null nested event is simply left out. On read, field 1 is then absent, and
        // cellChangeEventMessage keeps whatever the new or passed-in instance already holds.
        if(field != null) {
            // The header byte is (1 << 3) | 2 = 0x0A, which means field 1 with the
            // length-delimited wire type used for nested messages.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested write so that the nested bytes end up
            // prefixed with their length. The token links the two calls, and they must stay paired
            // and in this order.
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            // Resolved by overload to the writer for CellChangeEventMessage. That writer applies
            // its own exact-type check.
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int32 newField;
        // cost is cast to Int32 and written with no default check. A zero cost still takes two
        // bytes on the wire: header 0x10, (2 << 3) | 0, then value 0x00.
        newField = (global::System.Int32)__instance.cost;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        // Varint encoding stores seven bits per byte, so a cost of 150 becomes 0x96 0x01. A
        // negative Int32 is sign-extended to 64 bits and always takes ten bytes.
        ProtoWriter.WriteInt32(newField, dest);
    }
    /// <summary>
    /// Reads back what the writer above produces. Field 1 merges the nested cell event, field 2
    /// sets cost, and anything else is skipped. Fields may arrive in any order, and a repeated
    /// field 2 overwrites the earlier cost, so the last value wins.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        // ReadInt32 decodes the varint that WriteInt32
                                                        // produced, including the ten-byte form used for
                                                        // negative values.
                                                        global::System.Int32 newField = source.ReadInt32();
                                                        __instance.cost = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    // Empty input still yields a new object, with cost left at its default.
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Uses the same wire layout as the speed-up writer, with coinCost as field 2 instead of cost.
    /// The bytes alone do not tell the two messages apart. Which type comes back depends only on
    /// which Read overload the caller uses.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        // Rejects subclasses the same way the other writers do, before any byte is written. A
        // failed check therefore leaves nothing partial in dest.
        if(type != typeof(global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = __instance.cellChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int32 newField;
        // coinCost is written as field 2 even when it is zero. A reader of this type gets back the
        // exact value for any Int32, negative values included.
        newField = (global::System.Int32)__instance.coinCost;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField, dest);
    }
    /// <summary>
    /// The counterpart of the writer above. If coinCost is missing from the stream, the field keeps
    /// whatever the new or passed-in instance already held.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::System.Int32 newField = source.ReadInt32();
                                                        // If field 2 appears more than once, this assignment
                                                        // runs each time and the last coinCost read wins.
                                                        __instance.coinCost = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Unlike the cell-based events, field 1 here carries the general ChangeEventMessage through
    /// the member of the same name. expansionId follows as field 2.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage), type);
        // The declared type ChangeEventMessage makes the Write call below pick that type's
        // overload, not the cell-event writer.
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = __instance.ChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int32 newField;
        // expansionId is written as a varint. A value of 7 produces header 0x10 followed by the
        // single byte 0x07.
        newField = (global::System.Int32)__instance.expansionId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField, dest);
    }
    /// <summary>
    /// Field 1 is read with the ChangeEventMessage overload of Read, and field 2 sets expansionId.
    /// With an empty body, expansionId keeps its default.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = @__instance.ChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        // The existing nested value is passed in, so
                                                        // repeated occurrences of field 1 merge into one
                                                        // base event.
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.ChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::System.Int32 newField = source.ReadInt32();
                                                        __instance.expansionId = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes the trade collect-profit event: the base ChangeEventMessage as field 1, then
    /// slotIndex as field 2.
    /// </summary>
    private static void Write(global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = __instance.ChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int32 newField;
        // slotIndex is written unconditionally as a varint. An index of 3 produces header 0x10
        // followed by the single byte 0x03.
        newField = (global::System.Int32)__instance.slotIndex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField, dest);
    }
    /// <summary>
    /// The counterpart of the trade writer above. slotIndex is set only when field 2 is present;
    /// otherwise it keeps its current value.
    /// </summary>
    private static global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage Read(global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = @__instance.ChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.ChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::System.Int32 newField = source.ReadInt32();
                                                        __instance.slotIndex = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// The only writer here with a signed 64-bit scalar: totalRevenue goes out through WriteInt64
    /// as field 2.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = __instance.ChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int64 newField;
        // Cast to Int64 and written as a varint. A revenue of 5,000,000,000 does not fit in 32
        // bits but needs 33 bits, which is five varint bytes (33 / 7 rounded up).
        newField = (global::System.Int64)__instance.totalRevenue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt64(newField, dest);
    }
    /// <summary>
    /// Reads the revenue event back. The nested base event merges as in the other readers.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = @__instance.ChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.ChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        // ReadInt64 pairs with the WriteInt64 call in the
                                                        // writer, so the full signed 64-bit range comes back
                                                        // unchanged.
                                                        global::System.Int64 newField = source.ReadInt64();
                                                        __instance.totalRevenue = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes the container add-cell event: the nested cell event as field 1, then addedCellId as
    /// field 2.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = __instance.cellChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.UInt64 newField;
        // addedCellId is unsigned 64-bit and written with WriteUInt64, so no sign extension
        // applies. Small ids stay short, and only values using the top bit need all ten varint
        // bytes (64 / 7 rounded up).
        newField = (global::System.UInt64)__instance.addedCellId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt64(newField, dest);
    }
    /// <summary>
    /// The counterpart of the add-cell writer above. addedCellId is set only when field 2 arrives.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        // ReadUInt64 matches the unsigned writer. Values
                                                        // above Int64.MaxValue come back as the same
                                                        // unsigned number.
                                                        global::System.UInt64 newField = source.ReadUInt64();
                                                        __instance.addedCellId = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes the container remove-item event: the nested cell event as field 1, then removedItemId
    /// as an Int32 varint in field 2.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = __instance.cellChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.Int32 newField;
        // Written even when zero. Like every Int32 varint here, a negative id takes ten bytes.
        newField = (global::System.Int32)__instance.removedItemId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField, dest);
    }
    /// <summary>
    /// The counterpart of the remove-item writer above. removedItemId is set only when field 2
    /// arrives.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                case 2: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::System.Int32 newField = source.ReadInt32();
                                                        __instance.removedItemId = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes only the nested cell event. When cellChangeEventMessage is null, nothing at all is
    /// written, so the message body is empty.
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = __instance.cellChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
    }
    /// <summary>
    /// Only field 1 is known for this type. An empty body leaves the loop at once, and the final
    /// check returns a new default instance.
    /// </summary>
    private static global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage __instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0) { SubItemToken subtoken;
            switch (num) {
                case 1: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage field = @__instance.cellChangeEventMessage;
                                                        subtoken = ProtoReader.StartSubItem(source);
                                                        global::Belsavel.Core.ChangeEvents.CellChangeEventMessage newField = Read(field, source);
                                                        ProtoReader.EndSubItem(subtoken, source);
                                                        if(newField != null) @__instance.cellChangeEventMessage = newField;
                                                        break; }
                default: {
                                                        if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
                                                        source.SkipField();
                                                        break; } } }
    
    // Covers both the empty body and a body made only of skipped fields, so callers always get an
    // object back.
    if(__instance == null) { __instance = new global::Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage(); ProtoReader.NoteObject(__instance, source); }
    return __instance; }
    /// <summary>
    /// Writes the decoration-node event with four fields in ascending order: the base
    /// ChangeEventMessage (field 1), cellId as UInt64 (field 2), nodeIndex as Int32 (field 3) and
    /// nodeId as Int32 (field 4).
    /// </summary>
    private static void Write(global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage __instance, global::ProtoBuf.ProtoWriter dest)
    {
        Type type = __instance.GetType();
        if(type != typeof(global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage), type);
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field = __instance.ChangeEventMessage;
        if(field != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken stoken = ProtoWriter.StartSubItem(field, dest);
            Write(field, dest);
            ProtoWriter.EndSubItem(stoken, dest); }
        global::System.UInt64 newField;
        // cellId is written unsigned, so large ids keep their exact value instead of turning
        // negative.
        newField = (global::System.UInt64)__instance.cellId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt64(newField, dest);
        // Each scalar has its own local. All three scalars are written unconditionally, so zeros
        // still take two bytes each.
        global::System.Int32 newField0;
        newField0 = (global::System.Int32)__instance.nodeIndex;
        // The header for field 3 with the varint wire type is (3 << 3) | 0 = 0x18. Field 4 below
        // uses (4 << 3) | 0 = 0x20.
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField0, dest);
        global::System.Int32 newField1;
        newField1 = (global::System.Int32)__instance.nodeId;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(newField1, dest);
    }
  }
}
