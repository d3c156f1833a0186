/*
 * Reads and writes several game message types (cost, crafting, daily-bonus notice, a debug update
 * request and decoration nodes) in the protobuf wire format, as static Read and Write overloads on
 * this partial TypeModel. Each Write first rejects subclasses, then emits field headers and values
 * in field-number order; scalars are always written, and null references are left out. Each Read
 * loops over field headers until the current message or sub-item ends, creates its instance only
 * when needed and fills it. Nested messages are handled by calling the matching overload inside a
 * StartSubItem/EndSubItem pair, and unknown fields are skipped. Repeated fields are appended to
 * whatever collection the instance already holds.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
  /// <summary>
  ///  Class Representing the type model
  /// </summary>
  public sealed partial class GarnoLor : TypeModel {
    /// <summary>
    /// Merges fields from the stream into actual, or into a new CostMessage when actual is null,
    /// and returns it; fields 1 and 2 overwrite, field 3 appends item parts and field 4 merges into
    /// the existing currency group.
    /// </summary>
    private static Belsavel.Currency.CostMessage Read(Belsavel.Currency.CostMessage actual, ProtoReader source) {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the message or at the end of the enclosing
      // sub-item, so this loop reads only this message's fields even when it is nested.
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        Belsavel.Currency.CostMessage i;
        switch (fieldNumber) {
          case 1: {
            // Creates the instance the first time any field is read, and registers it with the
            // reader through NoteObject before filling it; every case repeats this so that the
            // first field seen can come in any order.
            if (actual == null) {
              i = new Belsavel.Currency.CostMessage();;
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t1 = source.ReadInt32();
            actual.coinCost = t1;
            continue;
          }
          case 2: {
            if (actual == null) {
              i = new Belsavel.Currency.CostMessage();;
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t2 = source.ReadInt32();
            actual.favorCost = t2;
            continue;
          }
          case 3: {
            if (actual == null) {
              i = new Belsavel.Currency.CostMessage();;
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Builds a new array from the existing items followed by the new ones; for example, 2
            // existing items and 3 entries read give a 5-element array with the old items at
            // indexes 0–1 and the new ones at 2–4.
            var orgArr = actual.items;
            List<Belsavel.Items.ItemPartMessage> newArr = new List<Belsavel.Items.ItemPartMessage>();
            // Keeps the current field number so that TryReadFieldHeader consumes only a following
            // header with the same number; any other header stops the loop and is left for the
            // outer while loop to read.
            fieldNumber = source.FieldNumber;
            do {
              Belsavel.Items.ItemPartMessage newEntry;
              // Each entry is a length-delimited sub-message; StartSubItem limits the nested Read
              // to that entry's bytes, and passing null makes it create a new ItemPartMessage for
              // every entry.
              SubItemToken token3 = ProtoReader.StartSubItem(source);;
              newEntry = Read((Belsavel.Items.ItemPartMessage)null, source);
               ProtoReader.EndSubItem(token3, source);
              newArr.Add(newEntry);
            } while (source.TryReadFieldHeader(fieldNumber));
            // fieldNumber is reused here as the count of existing elements; this is harmless
            // because the outer loop assigns it again from the next header before any use.
            if (orgArr == null){
              fieldNumber = 0;
            }
            else {
              fieldNumber = orgArr.Length;
            }
            var t3 = new Belsavel.Items.ItemPartMessage[fieldNumber + newArr.Count];
            if (fieldNumber != 0) orgArr.CopyTo(t3, 0);
            newArr.CopyTo(t3, fieldNumber);
            Belsavel.Items.ItemPartMessage[] result = t3;
            if (result != null){
              actual.items = result;
            }
            continue;
          }
          case 4: {
            if (actual == null) {
              i = new Belsavel.Currency.CostMessage();;
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Passing the existing group makes a repeated field 4 merge into the same object
            // rather than replace it; the nested Read creates a group only when tmp is null.
            Belsavel.Currency.GameCurrencyAmountGroupMessage tmp = actual.currencyAmountGroup;
            SubItemToken token4 = ProtoReader.StartSubItem(source);;
            Belsavel.Currency.GameCurrencyAmountGroupMessage t4 = Read(tmp, source);
             ProtoReader.EndSubItem(token4, source);
            Belsavel.Currency.GameCurrencyAmountGroupMessage result = t4;
            if(result != null) {
              actual.currencyAmountGroup = result;
            }
            continue;
          }
          // Unknown field numbers still cause the instance to be created, and then their data is
          // skipped according to their wire type.
          default: {
            if (actual == null) {
              i = new Belsavel.Currency.CostMessage();;
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            source.SkipField();
            continue;
          }
        }
      }
      // A message with no fields at all still produces a new empty instance, so this method does
      // not return null.
      if (actual == null) {
        Belsavel.Currency.CostMessage i = new Belsavel.Currency.CostMessage();;
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Serializes a CraftMessage as fields 1 to 17 in order; the exact-type check throws for
    /// subclasses, ints, longs and bools are written even when zero, and strings, the product, the
    /// parts and the two currency groups are left out when null.
    /// </summary>
    private static void Write(Belsavel.Crafting.CraftMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.Crafting.CraftMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Crafting.CraftMessage), actual.GetType());
      int i = actual.craftId;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(i, dest);
      SubItemToken token1;
      Belsavel.Crafting.CraftProductMessage j;

      // The product goes out as length-delimited field 2; StartSubItem and EndSubItem frame the
      // nested Write so that the reader can find where the sub-message ends.
      j = actual.product;
      if (j == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        token1 = ProtoWriter.StartSubItem(j, dest);
        Write(j, dest);
        ProtoWriter.EndSubItem(token1, dest);
      }
      // Each part is written as its own field 3 record, so the matching Read sees repeated headers
      // with the same number; elements are passed to Write without a null check, so the list is
      // expected to hold only non-null parts.
      List<Belsavel.Crafting.CraftPartMessage> k = actual.parts;
      if (k == null) {
      
      } else {
        List<Belsavel.Crafting.CraftPartMessage> array1 = k;
        foreach (Belsavel.Crafting.CraftPartMessage partrec1 in array1) {
          ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
          token1 = ProtoWriter.StartSubItem(partrec1, dest);
          Write(partrec1, dest);
          ProtoWriter.EndSubItem(token1, dest);
        }
      }
      // A null name is left out, while an empty string is still written as a zero-length field 4.
      string l = actual.name;
      if (l == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(l, dest);
      }
      string m = actual.detail;
      if (m == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(m, dest);
      }
      int n = actual.minLevel;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteInt32(n, dest);
      int i1 = actual.maturity;
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteInt32(i1, dest);
      int j1 = actual.fertilizeCost;
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
      ProtoWriter.WriteInt32(j1, dest);
      int k1 = actual.cost;
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
      ProtoWriter.WriteInt32(k1, dest);
      int l1 = actual.favorCost;
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
      ProtoWriter.WriteInt32(l1, dest);
      // Release times are 64-bit and written with WriteInt64, unlike the 32-bit fields before
      // them.
      long m1 = actual.releaseStartTime;
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
      ProtoWriter.WriteInt64(m1, dest);
      long n1 = actual.releaseEndTime;
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
      ProtoWriter.WriteInt64(n1, dest);
      // Booleans are written as varints holding 0 or 1.
      bool o = actual.isLimitedTimeCraft;
      ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(o, dest);
      int p = actual.minVisibleLevel;
      ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
      ProtoWriter.WriteInt32(p, dest);
      bool q1 = actual.lockedByTask;
      ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
      ProtoWriter.WriteBoolean(q1, dest);
      // Both currency groups reuse token1, which works because each StartSubItem is closed by its
      // EndSubItem before the next one opens.
      Belsavel.Currency.GameCurrencyAmountGroupMessage r = actual.currencyCostGroupMessage;
      if (r == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
        token1 = ProtoWriter.StartSubItem(r, dest);
        Write(r, dest);
        ProtoWriter.EndSubItem(token1, dest);
      }
      Belsavel.Currency.GameCurrencyAmountGroupMessage s = actual.fertilizeCurrencyCostGroupMessage;
      if (s == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
        token1 = ProtoWriter.StartSubItem(s, dest);
        Write(s, dest);
        ProtoWriter.EndSubItem(token1, dest);
      }
    }

    /// <summary>
    /// Reads the fields written by the CraftMessage Write back into actual, or into a new instance
    /// when actual is null; scalars and strings overwrite, parts are appended, and product and the
    /// currency groups are merged into existing objects.
    /// </summary>
    private static Belsavel.Crafting.CraftMessage Read(Belsavel.Crafting.CraftMessage actual, ProtoReader source) {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if (actual == null) { 
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t1 = source.ReadInt32();
            actual.craftId = t1;
            continue;
          }
          case 2: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            Belsavel.Crafting.CraftProductMessage tmp2 = actual.product;
            SubItemToken token2 = ProtoReader.StartSubItem(source);
            Belsavel.Crafting.CraftProductMessage t2 = Read(tmp2, source);
            ProtoReader.EndSubItem(token2, source);
            Belsavel.Crafting.CraftProductMessage result = t2;
            if(result != null) {
              actual.product = result;
            }
            continue;
          }
          case 3: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Appends to the existing parts list in place when there is one; otherwise it fills a
            // new list. Comparing with array1copy shows which case happened: the same reference
            // means the items are already in actual.parts and nothing is assigned.
            List<Belsavel.Crafting.CraftPartMessage> array1 = actual.parts;
            List<Belsavel.Crafting.CraftPartMessage> array1copy = array1;
            if(array1 == null) array1 = new List<Belsavel.Crafting.CraftPartMessage>();
            fieldNumber = source.FieldNumber;
            do {
              Belsavel.Crafting.CraftPartMessage newEntry;
              SubItemToken token3 = ProtoReader.StartSubItem(source);;
              newEntry = Read((Belsavel.Crafting.CraftPartMessage)null, source);
               ProtoReader.EndSubItem(token3, source);
              array1.Add(newEntry);
            } while (source.TryReadFieldHeader(fieldNumber));
            // For example, if parts already holds 1 element and 2 entries follow, the same list
            // now holds 3 and result is null; if parts was null, the new 2-element list is
            // assigned.
            List<Belsavel.Crafting.CraftPartMessage> result = (array1copy == array1 ? null : array1);
            if (result != null){
              actual.parts = result;
            }
            continue;
          }
          case 4: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // ReadString reads the length-prefixed text of field 4; field 5 is read the same way
            // into detail.
            String t4 = source.ReadString();
            String result = t4;
            if(result != null) {
              actual.name = result;
            }
            continue;
          }
          case 5: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            String t5 = source.ReadString();
            String result = t5;
            if(result != null) {
              actual.detail = result;
            }
            continue;
          }
          case 6: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t6 = source.ReadInt32();
            actual.minLevel = t6;
            continue;
          }
          case 7: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t7 = source.ReadInt32();
            actual.maturity = t7;
            continue;
          }
          case 8: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t8 = source.ReadInt32();
            actual.fertilizeCost = t8;
            continue;
          }
          case 9: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Field 9 sets cost, while field 10 below sets favorCost; both are plain 32-bit
            // varints.
            var t9 = source.ReadInt32();
            actual.cost = t9;
            continue;
          }
          case 10: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t10 = source.ReadInt32();
            actual.favorCost = t10;
            continue;
          }
          case 11: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Fields 11 and 12 are read as 64-bit values to match WriteInt64 on the writing side.
            var t11 = source.ReadInt64();
            actual.releaseStartTime = t11;
            continue;
          }
          case 12: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t12 = source.ReadInt64();
            actual.releaseEndTime = t12;
            continue;
          }
          case 13: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t13 = source.ReadBoolean();
            actual.isLimitedTimeCraft = t13;
            continue;
          }
          case 14: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t14 = source.ReadInt32();
            actual.minVisibleLevel = t14;
            continue;
          }
          case 15: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t15 = source.ReadBoolean();
            actual.lockedByTask = t15;
            continue;
          }
          case 16: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Fields 16 and 17 hold two separate currency groups; each one merges into its own
            // existing object, so they do not overwrite each other.
            Belsavel.Currency.GameCurrencyAmountGroupMessage tmp = actual.currencyCostGroupMessage;
            SubItemToken token16 = ProtoReader.StartSubItem(source);;
            Belsavel.Currency.GameCurrencyAmountGroupMessage t16 = Read(tmp, source);
             ProtoReader.EndSubItem(token16, source);
            Belsavel.Currency.GameCurrencyAmountGroupMessage result = t16;
            if(result != null) {
              actual.currencyCostGroupMessage = result;
            }
            continue;
          }
          case 17: {
            if (actual == null) {
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            Belsavel.Currency.GameCurrencyAmountGroupMessage tmp = actual.fertilizeCurrencyCostGroupMessage;
            SubItemToken token17 = ProtoReader.StartSubItem(source);;
            Belsavel.Currency.GameCurrencyAmountGroupMessage t17 = Read(tmp, source);
             ProtoReader.EndSubItem(token17, source);
            Belsavel.Currency.GameCurrencyAmountGroupMessage result = t17;
            if(result != null) {
              actual.fertilizeCurrencyCostGroupMessage = result;
            }
            continue;
          }
          default: {
            if (actual == null){
              Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Skipping unknown fields lets data written with extra fields still be read; those
            // fields are dropped.
            source.SkipField();
            continue;
          }
        }
      }
      if (actual == null) {
        Belsavel.Crafting.CraftMessage i = new Belsavel.Crafting.CraftMessage();
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Writes itemId as field 1 and quantity as field 2, both always present, even when zero.
    /// </summary>
    private static void Write(Belsavel.Crafting.CraftPartMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.Crafting.CraftPartMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Crafting.CraftPartMessage), actual.GetType());
      int i = actual.itemId;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(i, dest);
      int j = actual.quantity;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(j, dest);
    }

    /// <summary>
    /// Fills itemId and quantity from fields 1 and 2 and skips any other field; the CraftMessage
    /// and CostMessage readers call this with null once per repeated entry.
    /// </summary>
    private static Belsavel.Crafting.CraftPartMessage Read(Belsavel.Crafting.CraftPartMessage actual, ProtoReader source) {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if (actual == null) { 
              Belsavel.Crafting.CraftPartMessage i = new Belsavel.Crafting.CraftPartMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t1 = source.ReadInt32();
            actual.itemId = t1;
            continue;
          }
          case 2: {
            if (actual == null){
              Belsavel.Crafting.CraftPartMessage i = new Belsavel.Crafting.CraftPartMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t2 = source.ReadInt32();
            actual.quantity = t2;
            continue;
          }
          default: {
            if (actual == null){
              Belsavel.Crafting.CraftPartMessage i = new Belsavel.Crafting.CraftPartMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            source.SkipField();
            continue;
          }
        }
      }
      if (actual == null) {
        Belsavel.Crafting.CraftPartMessage i = new Belsavel.Crafting.CraftPartMessage();
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Writes itemId, quantity and xp as fields 1 to 3, always present; the CraftMessage Write
    /// calls this for its product.
    /// </summary>
    private static void Write(Belsavel.Crafting.CraftProductMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.Crafting.CraftProductMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Crafting.CraftProductMessage), actual.GetType());
      int i = actual.itemId;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(i, dest);
      int j = actual.quantity;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(j, dest);
      int k = actual.xp;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(k, dest);
    }

    /// <summary>
    /// Reads fields 1 to 3 back into itemId, quantity and xp; when called for CraftMessage field 2,
    /// actual is the existing product, so fields that are not present keep their old values.
    /// </summary>
    private static Belsavel.Crafting.CraftProductMessage Read(Belsavel.Crafting.CraftProductMessage actual, ProtoReader source) {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if (actual == null) { 
              Belsavel.Crafting.CraftProductMessage i = new Belsavel.Crafting.CraftProductMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t1 = source.ReadInt32();
            actual.itemId = t1;
            continue;
          }
          case 2: {
            if (actual == null){
              Belsavel.Crafting.CraftProductMessage i = new Belsavel.Crafting.CraftProductMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t2 = source.ReadInt32();
            actual.quantity = t2;
            continue;
          }
          case 3: {
            if (actual == null){
              Belsavel.Crafting.CraftProductMessage i = new Belsavel.Crafting.CraftProductMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            var t3 = source.ReadInt32();
            actual.xp = t3;
            continue;
          }
          default: {
            if (actual == null){
              Belsavel.Crafting.CraftProductMessage i = new Belsavel.Crafting.CraftProductMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            source.SkipField();
            continue;
          }
        }
      }
      if (actual == null) {
        Belsavel.Crafting.CraftProductMessage i = new Belsavel.Crafting.CraftProductMessage();
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Writes the nested display notice as field 1 when it is set, the two counts as fields 2 and
    /// 3, and each dailyBonusArray value as a separate field 4 varint (unpacked).
    /// </summary>
    private static void Write(Belsavel.DisplayNotice.DailyBonusNoticeMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.DisplayNotice.DailyBonusNoticeMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.DailyBonusNoticeMessage), actual.GetType());
      SubItemToken token1;
      Belsavel.DisplayNotice.DisplayNoticeMessage i;

      i = actual.displayNotice;
      if (i == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        token1 = ProtoWriter.StartSubItem(i, dest);
        Write(i, dest);
        ProtoWriter.EndSubItem(token1, dest);
      }
      int j = actual.dailyBonusCount;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(j, dest);
      int k = actual.bonusAmount;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(k, dest);
      int[] l = actual.dailyBonusArray;
      if (l == null) {
      
      } else {
        int[] array2 = l;
        // An empty array writes nothing, just like a null one, so after reading back, a null and
        // an empty array look the same.
        foreach (int int1 in array2) {
          ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
          ProtoWriter.WriteInt32(int1, dest);
        }
      }
    }

    /// <summary>
    /// Reads a DailyBonusNoticeMessage; field 4 accepts both packed and unpacked encodings and
    /// appends to any array already present.
    /// </summary>
    private static Belsavel.DisplayNotice.DailyBonusNoticeMessage Read(Belsavel.DisplayNotice.DailyBonusNoticeMessage actual, ProtoReader source) {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        // j and l are used only by case 4: j keeps the field number for the unpacked loop, and l
        // holds the length of the existing array.
        int j, l;
        switch (fieldNumber) {
          case 1: {
            if (actual == null) { 
              Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            Belsavel.DisplayNotice.DisplayNoticeMessage tmp1 = actual.displayNotice;
            SubItemToken token1 = ProtoReader.StartSubItem(source);;
            Belsavel.DisplayNotice.DisplayNoticeMessage t1 = Read(tmp1, source);
             ProtoReader.EndSubItem(token1, source);
            Belsavel.DisplayNotice.DisplayNoticeMessage result = t1;
            if(result != null) {
              actual.displayNotice = result;
            }
            continue;
          }
          case 2: {
            if (actual == null){
              Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            int t2 = source.ReadInt32();
            actual.dailyBonusCount = t2;
            continue;
          }
          case 3: {
            if (actual == null){
              Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            int t3 = source.ReadInt32();
            actual.bonusAmount = t3;
            continue;
          }
          case 4: {
            if (actual == null){
              Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            // Chooses the decoding from the wire type: a varint header means one value per header,
            // read while the next header repeats the same number, and a length-delimited header
            // means a packed block of varints.
            int[] orgArr = actual.dailyBonusArray;
            List<int> newArr = new List<int>();
            if (source.WireType != WireType.String) {
              j = source.FieldNumber;
              do {
                newArr.Add(source.ReadInt32());
              } while (source.TryReadFieldHeader(j));
            } else {
              SubItemToken t = ProtoReader.StartSubItem(source);
              // HasSubValue stays true while the packed block has bytes left, so a block holding
              // 3, 5 and 7 adds three values and then stops at the block boundary.
              while (ProtoReader.HasSubValue(WireType.Variant, source)) {
                newArr.Add(source.ReadInt32());
              }
              ProtoReader.EndSubItem(t, source);
            }
            // Appends to the existing array; for example, an existing [1, 2] followed by a packed
            // block [3, 5, 7] gives [1, 2, 3, 5, 7].
            if (orgArr == null){
              l = 0;
            }
            else {
              l = orgArr.Length;
            }
            int[] t4 = new int[l + newArr.Count];
            if (l != 0) orgArr.CopyTo(t4, 0);
            newArr.CopyTo(t4, l);
            int[] result = t4;
            if (result != null){
              actual.dailyBonusArray = result;
            }
            continue;
          }
          default: {
            if (actual == null){
              Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            source.SkipField();
            continue;
          }
        }
      }
      if (actual == null) {
        Belsavel.DisplayNotice.DailyBonusNoticeMessage i = new Belsavel.DisplayNotice.DailyBonusNoticeMessage();
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Writes only field 1, the nested RequestMessage, and only when it is set; otherwise the
    /// message body is empty.
    /// </summary>
    private static void Write(Belsavel.Core.API.DebugForceSDVUpdateMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.Core.API.DebugForceSDVUpdateMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.DebugForceSDVUpdateMessage), actual.GetType());
      SubItemToken token1;
      Belsavel.Core.API.RequestMessage i;

      i = actual.RequestMessage;
      if (i == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        token1 = ProtoWriter.StartSubItem(i, dest);
        Write(i, dest);
        ProtoWriter.EndSubItem(token1, dest);
      }
    }

    /// <summary>
    /// Reads field 1 by merging into the existing RequestMessage and skips all other fields; an
    /// empty body still returns a new instance.
    /// </summary>
    private static Belsavel.Core.API.DebugForceSDVUpdateMessage Read(Belsavel.Core.API.DebugForceSDVUpdateMessage actual, ProtoReader source) {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0) {
        switch (fieldNumber) {
          case 1: {
            if (actual == null) { 
              Belsavel.Core.API.DebugForceSDVUpdateMessage i = new Belsavel.Core.API.DebugForceSDVUpdateMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            Belsavel.Core.API.RequestMessage tmp1 = actual.RequestMessage;
            SubItemToken token1 = ProtoReader.StartSubItem(source);;
            Belsavel.Core.API.RequestMessage t1 = Read(tmp1, source);
             ProtoReader.EndSubItem(token1, source);
            Belsavel.Core.API.RequestMessage result = t1;
            if(result != null) {
              actual.RequestMessage = result;
            }
            continue;
          }
          default: {
            if (actual == null){
              Belsavel.Core.API.DebugForceSDVUpdateMessage i = new Belsavel.Core.API.DebugForceSDVUpdateMessage();
              ProtoReader.NoteObject(i, source);
              actual = i;
            }
            source.SkipField();
            continue;
          }
        }
      }
      if (actual == null) {
        Belsavel.Core.API.DebugForceSDVUpdateMessage i = new Belsavel.Core.API.DebugForceSDVUpdateMessage();
        ProtoReader.NoteObject(i, source);
        actual = i;
      }
      return actual;
    }
    
    /// <summary>
    /// Writes nodeId as field 1 every time and prefabName as field 2 only when it is not null; the
    /// exact-type check rejects subclasses.
    /// </summary>
    private static void Write(Belsavel.DecorationNodes.DecorationNodeMessage actual, ProtoWriter dest) {
      if (actual.GetType() != typeof(Belsavel.DecorationNodes.DecorationNodeMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.DecorationNodeMessage), actual.GetType());
      int i = actual.nodeId;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(i, dest);
      string j = actual.prefabName;
      if (j == null) {
      
      } else {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(j, dest);
      }
    }
  }
}
