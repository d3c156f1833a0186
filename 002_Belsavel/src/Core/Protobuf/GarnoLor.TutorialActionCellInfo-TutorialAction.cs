/*
 * Serializes and deserializes tutorial action messages in protobuf wire format, as pairs of static
 * Write and Read overloads on the GarnoLor type model that drive the ProtoBuf writer and reader
 * directly. TutorialActionMessage is the outer record: its Write and Read handle scalar fields 1
 * to 5 and pass six nested messages, at field numbers 100 to 105, to the matching overloads inside
 * length-prefixed sub-items. Each Read loops over field headers, creates its target only when
 * needed, merges into an instance the caller passes in, and skips field numbers it does not know.
 * Each Write rejects derived types and emits its fields in ascending field-number order.
 */
namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Deserializes a cell-info message from the reader's current frame. It merges into obj when
    /// the caller passes one and creates a fresh instance otherwise. Fields 1 to 4 map to cellId,
    /// itemId, category and subcategory in whatever order they arrive, and if a field number
    /// repeats, its later value overwrites the earlier one.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialActionCellInfoMessage Read(global::Belsavel.Tutorials.TutorialActionCellInfoMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      // Each pass consumes one tag. ReadFieldHeader returns zero at the end of the current message
      // or sub-item, which ends the loop. The field number drives the switch, and the wire type
      // stays with the reader for the typed Read call that follows.
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
          {
            // The null check is repeated in every case so that the instance is built only once a
            // field actually arrives. NoteObject registers the new instance with the reader before
            // any value is stored in it.
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Field 1 is read as an unsigned 64-bit varint; it is the only 64-bit member in this
            // message.
            ulong tmp = reader.ReadUInt64();
            obj.cellId = tmp;
            continue;
          }
          case 2:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Fields 2 to 4 are signed 32-bit varints, stored straight into the target with no
            // default check.
            int tmp = reader.ReadInt32();
            obj.itemId = tmp;
            continue;
          }
          case 3:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.category = tmp;
            continue;
          }
          case 4:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.subcategory = tmp;
            continue;
          }
          // Unknown field numbers still force the instance to be created. SkipField then discards
          // the payload according to its wire type, so the loop stays aligned on the next tag.
          default:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            reader.SkipField();
            continue;
          }
        }
      }
      // This is reached when the stream held no fields at all, for example an empty sub-item of
      // length 0. The caller still gets a non-null default instance rather than null.
      if ((object)obj == null)
      {
        global::Belsavel.Tutorials.TutorialActionCellInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCellInfoMessage();
        global::ProtoBuf.ProtoReader.NoteObject(x, reader);
        obj = x;
      }
      return obj;
    }
    /// <summary>
    /// Writes all four craft fields unconditionally, so zero and false are emitted rather than
    /// omitted. For example, craftId 0 costs two bytes: the tag 0x08, which is (1 &lt;&lt; 3) | 0,
    /// followed by the value 0x00.
    /// </summary>
    private static void Write(global::Belsavel.Tutorials.TutorialActionCraftInfoMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      // Only the exact declared type is accepted. This method writes only the four declared
      // fields, so for an instance of a derived class ThrowUnexpectedSubtype stops the write.
      // Every Write in this file opens with the same check for its own type.
      if((object)obj.GetType() != (object)typeof(global::Belsavel.Tutorials.TutorialActionCraftInfoMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionCraftInfoMessage), obj.GetType());
      int tmp = obj.craftId;
      // Each header pairs the field number with the Variant wire type, which matches the ReadInt32
      // and ReadBoolean calls in the craft Read overload.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
      bool tmp2 = obj.fertilize;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(tmp2, writer);
      int tmp3 = obj.itemId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
      int tmp4 = obj.quantity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp4, writer);
    }
    /// <summary>
    /// Mirrors the craft Write. Fields 1 to 4 fill craftId, fertilize, itemId and quantity in
    /// arrival order, a repeated number overwrites the earlier value, and any other number is
    /// skipped.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialActionCraftInfoMessage Read(global::Belsavel.Tutorials.TutorialActionCraftInfoMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.craftId = tmp;
            continue;
          }
          case 2:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Field 2 is a varint that ReadBoolean turns into the bool written by WriteBoolean.
            bool tmp = reader.ReadBoolean();
            obj.fertilize = tmp;
            continue;
          }
          case 3:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.itemId = tmp;
            continue;
          }
          case 4:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.quantity = tmp;
            continue;
          }
          default:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            reader.SkipField();
            continue;
          }
        }
      }
      if ((object)obj == null)
      {
        global::Belsavel.Tutorials.TutorialActionCraftInfoMessage x = new global::Belsavel.Tutorials.TutorialActionCraftInfoMessage();
        global::ProtoBuf.ProtoReader.NoteObject(x, reader);
        obj = x;
      }
      return obj;
    }
    /// <summary>
    /// Strings are written only when non-null, so a null header, body, characterImage or prefabName
    /// is absent from the output, and Read then leaves that member at whatever the target already
    /// holds. The boolean and integer fields 5 to 7 are always written, including false and 0.
    /// </summary>
    private static void Write(global::Belsavel.Tutorials.TutorialActionDialogInfoMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((object)obj.GetType() != (object)typeof(global::Belsavel.Tutorials.TutorialActionDialogInfoMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionDialogInfoMessage), obj.GetType());
      string tmp = obj.header;
      if(tmp != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp, writer);
      }
      string tmp2 = obj.body;
      if(tmp2 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
      }
      string tmp3 = obj.characterImage;
      if(tmp3 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp3, writer);
      }
      string tmp4 = obj.prefabName;
      if(tmp4 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp4, writer);
      }
      bool tmp5 = obj.requireDismiss;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(tmp5, writer);
      // dismissAfterMs goes out as a plain 32-bit varint. A value of 1500 encodes as the tag 0x30,
      // which is (6 << 3) | 0, followed by the two bytes 0xDC 0x0B.
      int tmp6 = obj.dismissAfterMs;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp6, writer);
      bool tmp7 = obj.backButtonDismissable;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(tmp7, writer);
    }
    /// <summary>
    /// Reads fields 1 to 4 as strings and fields 5 to 7 as varints. Each field is assigned on its
    /// own, so a message that carries only field 5 updates requireDismiss and leaves every other
    /// member of a passed-in obj unchanged.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialActionDialogInfoMessage Read(global::Belsavel.Tutorials.TutorialActionDialogInfoMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            string tmp = reader.ReadString();
            // A string member is overwritten only when ReadString yields a non-null value; the
            // other string cases below apply the same guard.
            if (tmp != null)
              obj.header = tmp;
            continue;
          }
          case 2:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            string tmp = reader.ReadString();
            if (tmp != null)
              obj.body = tmp;
            continue;
          }
          case 3:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            string tmp = reader.ReadString();
            if (tmp != null)
              obj.characterImage = tmp;
            continue;
          }
          case 4:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            string tmp = reader.ReadString();
            if (tmp != null)
              obj.prefabName = tmp;
            continue;
          }
          case 5:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Fields 5 and 7 are varint booleans and field 6 is a 32-bit varint. They are stored
            // without a null check because they are value types.
            bool tmp = reader.ReadBoolean();
            obj.requireDismiss = tmp;
            continue;
          }
          case 6:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.dismissAfterMs = tmp;
            continue;
          }
          case 7:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            bool tmp = reader.ReadBoolean();
            obj.backButtonDismissable = tmp;
            continue;
          }
          default:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            reader.SkipField();
            continue;
          }
        }
      }
      if ((object)obj == null)
      {
        global::Belsavel.Tutorials.TutorialActionDialogInfoMessage x = new global::Belsavel.Tutorials.TutorialActionDialogInfoMessage();
        global::ProtoBuf.ProtoReader.NoteObject(x, reader);
        obj = x;
      }
      return obj;
    }
    /// <summary>
    /// Writes each array as a repeated field. Every element gets its own header with the same field
    /// number, one after another, rather than one packed block. Null elements are dropped, so names
    /// {"a", null, "b"} is written as two field-1 entries and reads back as a two-element array. A
    /// null array writes nothing.
    /// </summary>
    private static void Write(global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((object)obj.GetType() != (object)typeof(global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage), obj.GetType());
      string[] tmp = obj.names;
      if(tmp != null)
        foreach(string item in tmp)
        {
          if(item != null)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item, writer);
          }
        }
      // Fields 2 and 3 repeat the same per-element pattern for tags and layers.
      string[] tmp2 = obj.tags;
      if(tmp2 != null)
        foreach(string item in tmp2)
        {
          if(item != null)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item, writer);
          }
        }
      string[] tmp3 = obj.layers;
      if(tmp3 != null)
        foreach(string item in tmp3)
        {
          if(item != null)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(item, writer);
          }
        }
    }
    /// <summary>
    /// Reads the three repeated string fields. Values are appended to any arrays obj already holds
    /// instead of replacing them, so calling Read on a populated instance grows its arrays.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage Read(global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage x = new global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // The current array is captured so that new entries can be appended after it.
            string[] value = obj.names;
            var lst = new global::System.Collections.Generic.List<string>();
            // FieldNumber is the number of the header just read. TryReadFieldHeader consumes the
            // next header only when it carries this same number. That way an unbroken run of
            // entries is gathered in one pass, and the first different number is left for the
            // outer loop.
            int field = reader.FieldNumber;
            do
            {
              lst.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(field));
            // Worked case: names already holds {"a"} and the run holds "b" and "c". oldLen is 1
            // and arr gets length 3; the old element is copied to index 0 and the list to indexes
            // 1 and 2, giving {"a","b","c"}. Runs of field 1 separated by other fields are each
            // appended in turn, so their order is kept.
            int oldLen = value == null ? 0 : value.Length;
            string[] arr = new string[oldLen + lst.Count];
            // The copy is skipped when there is nothing to keep, which covers both a null and an
            // empty existing array.
            if (oldLen != 0)
              value.CopyTo(arr, 0);
            lst.CopyTo(arr, oldLen);
            value = arr;
            if (value != null)
              obj.names = value;
            continue;
          }
          case 2:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage x = new global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Uses the same append-by-runs logic as names, here for field 2 into tags.
            string[] value = obj.tags;
            var lst = new global::System.Collections.Generic.List<string>();
            int field = reader.FieldNumber;
            do
            {
              lst.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(field));
            int oldLen = value == null ? 0 : value.Length;
            string[] arr = new string[oldLen + lst.Count];
            if (oldLen != 0)
              value.CopyTo(arr, 0);
            lst.CopyTo(arr, oldLen);
            value = arr;
            if (value != null)
              obj.tags = value;
            continue;
          }
          case 3:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage x = new global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Applies the same logic a third time, for field 3 into layers.
            string[] value = obj.layers;
            var lst = new global::System.Collections.Generic.List<string>();
            int field = reader.FieldNumber;
            do
            {
              lst.Add(reader.ReadString());
            } while (reader.TryReadFieldHeader(field));
            int oldLen = value == null ? 0 : value.Length;
            string[] arr = new string[oldLen + lst.Count];
            if (oldLen != 0)
              value.CopyTo(arr, 0);
            lst.CopyTo(arr, oldLen);
            value = arr;
            if (value != null)
              obj.layers = value;
            continue;
          }
          default:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage x = new global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            reader.SkipField();
            continue;
          }
        }
      }
      if ((object)obj == null)
      {
        global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage x = new global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage();
        global::ProtoBuf.ProtoReader.NoteObject(x, reader);
        obj = x;
      }
      return obj;
    }
    /// <summary>
    /// Writes the scalar fields 1 to 5, then each non-null nested info message in its own
    /// length-delimited field from 100 to 105. A null nested member is omitted entirely. The
    /// integer and boolean scalars are always written.
    /// </summary>
    private static void Write(global::Belsavel.Tutorials.TutorialActionMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
      if((object)obj.GetType() != (object)typeof(global::Belsavel.Tutorials.TutorialActionMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialActionMessage), obj.GetType());
      int tmp = obj.actionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
      // type is the only scalar that can be absent from the output, which happens when it is null.
      string tmp2 = obj.type;
      if(tmp2 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(tmp2, writer);
      }
      int tmp3 = obj.delayMs;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, writer);
      bool tmp4 = obj.revertsOnEnded;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(tmp4, writer);
      int tmp5 = obj.order;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp5, writer);
      global::Belsavel.Tutorials.TutorialActionDialogInfoMessage tmp6 = obj.dialogInfo;
      if(tmp6 != null)
      {
        // Nested messages use the String wire type, which means length-prefixed. The header for
        // field 100 is the varint of (100 << 3) | 2 = 802, written as the two bytes 0xA2 0x06.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.String, writer);
        // StartSubItem opens the length-prefixed region and EndSubItem closes it, using the
        // returned token to identify which region to close. The nested Write must run between the
        // two calls, and the calls must stay paired.
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp6, writer);
        // Overload resolution on the static type of tmp6 selects the dialog-info Write. Each later
        // block dispatches the same way for its own nested type.
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp6, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage tmp7 = obj.gameObjectInfo;
      if(tmp7 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(101, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp7, writer);
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp7, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      global::Belsavel.Tutorials.TutorialActionCellInfoMessage tmp8 = obj.cellInfo;
      if(tmp8 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(102, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp8, writer);
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp8, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      global::Belsavel.Tutorials.TutorialActionStateInfoMessage tmp9 = obj.stateInfo;
      if(tmp9 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(103, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp9, writer);
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp9, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      global::Belsavel.Tutorials.TutorialActionCraftInfoMessage tmp10 = obj.craftInfo;
      if(tmp10 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(104, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp10, writer);
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp10, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      global::Belsavel.Tutorials.TutorialActionPositionInfoMessage tmp11 = obj.positionInfo;
      if(tmp11 != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(105, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp11, writer);
        global::Belsavel.Core.Protobuf.GarnoLor.Write(tmp11, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    /// <summary>
    /// Reads an action message field by field. Numbers 1 to 5 fill the scalars, 100 to 105 each
    /// recurse into the matching nested Read, and anything else is skipped.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialActionMessage Read(global::Belsavel.Tutorials.TutorialActionMessage obj, global::ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.actionId = tmp;
            continue;
          }
          case 2:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            string tmp = reader.ReadString();
            if (tmp != null)
              obj.type = tmp;
            continue;
          }
          case 3:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.delayMs = tmp;
            continue;
          }
          case 4:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            bool tmp = reader.ReadBoolean();
            obj.revertsOnEnded = tmp;
            continue;
          }
          case 5:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            int tmp = reader.ReadInt32();
            obj.order = tmp;
            continue;
          }
          case 100:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // The existing nested object is handed to the nested Read, so a repeated field 100 in
            // the stream merges into the same dialog info instead of replacing it. When dialogInfo
            // is null, the nested Read creates a new instance.
            global::Belsavel.Tutorials.TutorialActionDialogInfoMessage tmp = obj.dialogInfo;
            // StartSubItem limits the reader to the nested payload's length, so the nested loop
            // sees end-of-message at that boundary. EndSubItem then restores the outer frame
            // before the next header is read.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Belsavel.Tutorials.TutorialActionDialogInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            // The dialog-info Read returns an instance in every path, so dialogInfo is always set
            // after a field 100 is read.
            if (tmp != null)
              obj.dialogInfo = tmp;
            continue;
          }
          case 101:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage tmp = obj.gameObjectInfo;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 101 nests the same way. The game-object Read appends any repeated names, tags
            // and layers to the arrays already held by the existing instance.
            global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            if (tmp != null)
              obj.gameObjectInfo = tmp;
            continue;
          }
          case 102:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            global::Belsavel.Tutorials.TutorialActionCellInfoMessage tmp = obj.cellInfo;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 102 merges into the existing cellInfo, so cell fields absent from this
            // sub-item keep their earlier values.
            global::Belsavel.Tutorials.TutorialActionCellInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            if (tmp != null)
              obj.cellInfo = tmp;
            continue;
          }
          case 103:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            global::Belsavel.Tutorials.TutorialActionStateInfoMessage tmp = obj.stateInfo;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 103 goes to the Read overload selected by the static type of tmp, using the
            // same open, read and close order as field 100.
            global::Belsavel.Tutorials.TutorialActionStateInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            if (tmp != null)
              obj.stateInfo = tmp;
            continue;
          }
          case 104:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            global::Belsavel.Tutorials.TutorialActionCraftInfoMessage tmp = obj.craftInfo;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 104 merges into craftInfo; the craft Read overwrites only the craft fields
            // present in the sub-item.
            global::Belsavel.Tutorials.TutorialActionCraftInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            if (tmp != null)
              obj.craftInfo = tmp;
            continue;
          }
          case 105:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            global::Belsavel.Tutorials.TutorialActionPositionInfoMessage tmp = obj.positionInfo;
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Field 105 follows the same pattern for positionInfo.
            global::Belsavel.Tutorials.TutorialActionPositionInfoMessage tmp2 = global::Belsavel.Core.Protobuf.GarnoLor.Read(tmp, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
            tmp = tmp2;
            if (tmp != null)
              obj.positionInfo = tmp;
            continue;
          }
          default:
          {
            if ((object)obj == null)
            {
              global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
              global::ProtoBuf.ProtoReader.NoteObject(x, reader);
              obj = x;
            }
            // Unknown numbers, including any from 6 to 99, are skipped without failing the read.
            reader.SkipField();
            continue;
          }
        }
      }
      // An action message with no fields still produces a new default instance rather than null.
      if ((object)obj == null)
      {
        global::Belsavel.Tutorials.TutorialActionMessage x = new global::Belsavel.Tutorials.TutorialActionMessage();
        global::ProtoBuf.ProtoReader.NoteObject(x, reader);
        obj = x;
      }
      return obj;
    }
  }
}
