/*
 * Converts several tutorial, level, craft-queue, cell, wall-decoration and social-profile messages
 * to and from the protobuf wire format, using a protobuf-net ProtoReader and ProtoWriter. Each
 * Write checks that the object is exactly the declared type, then emits its fields in ascending
 * field-number order, with nested messages framed as length-prefixed sub-items. Each Read loops
 * over field headers in whatever order they arrive and creates the target object only when it
 * first needs one. A Read never returns null. Nested messages are handled by calling the matching
 * Read or Write overload for the inner type, so the overloads call each other by field type.
 */
namespace Belsavel.Core.Protobuf
{
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf;

  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Reads a TutorialSkippedChangeEventMessage and merges it into the given instance, or into a
    /// new one when message is null. Field 1 is a nested change event and field 2 is the tutorial
    /// id, and any other field number is skipped. An empty payload still returns a fresh instance
    /// because of the check after the loop.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage Read(global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop stops
      // at that boundary and not at the end of the whole stream.
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          // Unknown field numbers are skipped, so data from a message with more fields still
          // loads, and those fields are dropped.
          default:
            // The instance is created before the field is consumed, and NoteObject registers it
            // with the reader so reference tracking sees the object that is being filled.
            if (message == null)
            {
              global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage(), reader);
                message = created;
              }

              // The existing nested event is passed in so its fields are merged, not replaced. If
              // field 1 appears twice, the second occurrence updates the object built by the
              // first.
              global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = message.ChangeEventMessage;

              // StartSubItem reads the length prefix and limits the inner Read to those bytes.
              // EndSubItem then checks that the inner Read consumed exactly that span.
              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.ChangeEvents.ChangeEventMessage result = parsed;
              // A non-null result replaces the stored reference. When the inner Read merged into
              // the existing object, this assigns the same instance back.
              if (result != null)
              {
                message.ChangeEventMessage = result;
              }
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage(), reader);
                message = created;
              }

              // A later field 2 overwrites an earlier one, so the last value in the stream wins.
              int value = reader.ReadInt32();
              message.tutorialId = value;
              break;
            }
        }
      }


      // Reached when the payload had no fields at all. The caller still gets a registered object,
      // with whatever defaults its constructor sets.
      if (message == null)
      {
        global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialSkippedChangeEventMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes a TutorialStepMessage as four scalar fields followed by the repeated action list in
    /// field 100.
    /// </summary>
    private static void Write(global::Belsavel.Tutorials.TutorialStepMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      // Only the exact type is accepted. A subclass instance throws here instead of being written
      // with only its base fields.
      if (message.GetType() != typeof(global::Belsavel.Tutorials.TutorialStepMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Tutorials.TutorialStepMessage), message.GetType());

      {
        // Scalars are written even when they are zero, so every step carries fields 1–4. As a
        // standard protobuf int32 varint, a value such as 5 takes one byte and a negative value
        // takes ten.
        int value = message.stepId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.delayMs;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }
      {
        // The bool goes out as a varint 0 or 1 under field 3.
        bool value = message.checkpoint;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);

      }
      {
        int value = message.order;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }



      {
        // A null array writes nothing, so the reader cannot tell it apart from an empty array.
        // Both leave the field absent.
        global::Belsavel.Tutorials.TutorialActionMessage[] items = message.actions;
        if (items != null)
        {
          foreach (global::Belsavel.Tutorials.TutorialActionMessage item in items)
          {
            // Null entries are dropped. An array of {a, null, b} is read back as two actions, and
            // the positions after the null shift down.
            if (item == null) continue;

            // Each action gets its own header and length-prefixed body, so the list is written one
            // element at a time and not packed.
            ProtoWriter.WriteFieldHeader(100, WireType.String, writer);

            // StartSubItem reserves the length prefix for this item, and EndSubItem fills it in
            // once the nested Write has produced the body.
            SubItemToken token = ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            ProtoWriter.EndSubItem(token, writer);
          }
        }
      }
    }

    /// <summary>
    /// Reads a TutorialStepMessage. The four scalar fields overwrite their current values, while
    /// the actions in field 100 are appended to the instance's existing array.
    /// </summary>
    private static global::Belsavel.Tutorials.TutorialStepMessage Read(global::Belsavel.Tutorials.TutorialStepMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.Tutorials.TutorialStepMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialStepMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
                message = created;
              }

              // Fields 1 to 4 accept any order on the wire because dispatch goes through the
              // switch.
              int value = reader.ReadInt32();
              message.stepId = value;
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialStepMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.delayMs = value;
              break;
            }
          case 3:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialStepMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
                message = created;
              }

              bool value = reader.ReadBoolean();
              message.checkpoint = value;
              break;
            }
          case 4:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialStepMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.order = value;
              break;
            }
          // Field 100 holds one length-prefixed TutorialActionMessage per occurrence. The block
          // below reads every consecutive occurrence in a single pass.
          case 100:
            {
              if (message == null)
              {
                global::Belsavel.Tutorials.TutorialStepMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
                message = created;
              }

              // The existing array is kept so the new elements are added after it. Reading into a
              // populated instance therefore grows the list instead of resetting it.
              global::Belsavel.Tutorials.TutorialActionMessage[] existing = message.actions;

              global::Belsavel.Tutorials.TutorialActionMessage[] combined;
              List<global::Belsavel.Tutorials.TutorialActionMessage> collection = new List<global::Belsavel.Tutorials.TutorialActionMessage>();

              // The current field number is captured so the loop below can continue only while the
              // next header carries the same number.
              int field = reader.FieldNumber;
              // A do-while is used because the first element's header has already been read by the
              // outer loop. TryReadFieldHeader consumes the next header only if it matches, and
              // otherwise leaves it for the outer loop.
              do
              {
                List<global::Belsavel.Tutorials.TutorialActionMessage> target = collection;

                SubItemToken token = ProtoReader.StartSubItem(reader);
                // Null is passed so each element is built as a new object, never merged into an
                // earlier element.
                global::Belsavel.Tutorials.TutorialActionMessage parsed = Read((global::Belsavel.Tutorials.TutorialActionMessage)null, reader);
                ProtoReader.EndSubItem(token, reader);

                // Elements are collected in stream order. This keeps the sender's array order when
                // the array is written back.
                target.Add(parsed);
              } while (reader.TryReadFieldHeader(field));

              // A null existing array counts as zero elements, so the copy below is skipped.
              int existingCount;
              if (existing == null)
              {
                existingCount = 0;
              }
              else
              {
                existingCount = existing.Length;
              }

              // The new array is sized as the old count plus the new count. With 2 existing
              // actions and 3 read now, combined has length 5: entries 0–1 are the old ones and
              // entries 2–4 are the new ones in stream order.
              combined = new global::Belsavel.Tutorials.TutorialActionMessage[existingCount + collection.Count];
              // If field 100 shows up again later, split by other fields, this case runs again and
              // appends that run after the previous result.
              if (existingCount != 0) existing.CopyTo(combined, 0);
              collection.CopyTo(combined, existingCount);
              if (combined != null)
              {
                message.actions = combined;
              }
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.Tutorials.TutorialStepMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Tutorials.TutorialStepMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UnlockAllLevelsMessage. Its only field is the request envelope, in field 1.
    /// </summary>
    private static void Write(global::Belsavel.Levels.UnlockAllLevelsMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.Levels.UnlockAllLevelsMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.UnlockAllLevelsMessage), message.GetType());

      global::Belsavel.Core.API.RequestMessage request = message.RequestMessage;
      // A null request writes an empty message body. Reading that back yields an instance whose
      // RequestMessage is left as the constructor set it.
      if (request != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(request, writer);
        Write(request, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
    }

    /// <summary>
    /// Reads an UnlockAllLevelsMessage. Field 1 is merged into any request object already present,
    /// and every other field is skipped.
    /// </summary>
    private static global::Belsavel.Levels.UnlockAllLevelsMessage Read(global::Belsavel.Levels.UnlockAllLevelsMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.Levels.UnlockAllLevelsMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Levels.UnlockAllLevelsMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Levels.UnlockAllLevelsMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Levels.UnlockAllLevelsMessage(), reader);
                message = created;
              }

              // Passing the current request lets repeated field-1 occurrences merge into one
              // object, which is the usual protobuf rule for embedded messages.
              global::Belsavel.Core.API.RequestMessage current = message.RequestMessage;

              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.API.RequestMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.API.RequestMessage result = parsed;
              if (result != null)
              {
                message.RequestMessage = result;
              }
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.Levels.UnlockAllLevelsMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Levels.UnlockAllLevelsMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UnlockGlobalCraftSlotChangeEventMessage as an optional nested change event
    /// followed by three int32 fields.
    /// </summary>
    private static void Write(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage), message.GetType());

      // The nested event is optional. Only a non-null value produces field 1.
      global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      {
        // Queue id, slot index and favor cost are always written, even when zero, so a reader sees
        // fields 2–4 in every payload from this method.
        int value = message.craftQueueId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.slotIndex;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.clientFavorCost;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }
    }

    /// <summary>
    /// Reads an UnlockGlobalCraftSlotChangeEventMessage. It merges field 1 into the existing change
    /// event and overwrites the three int fields with the last value seen for each.
    /// </summary>
    private static global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage Read(global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
                message = created;
              }

              global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = message.ChangeEventMessage;

              SubItemToken token = ProtoReader.StartSubItem(reader);
              // The nested event is read by the ChangeEventMessage overload, within the bounds set
              // by StartSubItem.
              global::Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.ChangeEvents.ChangeEventMessage result = parsed;
              if (result != null)
              {
                message.ChangeEventMessage = result;
              }
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.craftQueueId = value;
              break;
            }
          case 3:
            {
              if (message == null)
              {
                global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.slotIndex = value;
              break;
            }
          case 4:
            {
              if (message == null)
              {
                global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
                message = created;
              }

              // A negative cost survives the round trip because ReadInt32 decodes the ten-byte
              // varint that WriteInt32 produces for negative values.
              int value = reader.ReadInt32();
              message.clientFavorCost = value;
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UnstoreCellChangeEventMessage. The nested cell change event goes in field 1, then
    /// target X, target Z, rotation and item id go in fields 2–5.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage), message.GetType());

      // The nested cell event uses the CellChangeEventMessage overload, not the plain change-event
      // one, so its inner layout follows that type.
      global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellEvent = message.cellChangeEventMessage;
      if (cellEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(cellEvent, writer);
        Write(cellEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      {
        // The coordinates and rotation are written as raw int32 values, and no range check is
        // applied here.
        int value = message.targetX;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.targetZ;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.targetRotation;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.itemId;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }
    }

    /// <summary>
    /// Reads an UnstoreCellChangeEventMessage. Fields may arrive in any order, and fields missing
    /// from the stream leave the instance's current values unchanged.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
                message = created;
              }

              // The existing cell event is handed to the inner Read so that repeated field-1 data
              // merges into it.
              global::Belsavel.Core.ChangeEvents.CellChangeEventMessage current = message.cellChangeEventMessage;

              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.ChangeEvents.CellChangeEventMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.ChangeEvents.CellChangeEventMessage result = parsed;
              if (result != null)
              {
                message.cellChangeEventMessage = result;
              }
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.targetX = value;
              break;
            }
          case 3:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.targetZ = value;
              break;
            }
          case 4:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.targetRotation = value;
              break;
            }
          case 5:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.itemId = value;
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UnstoreWallDecoChangeEventMessage. The change event, x, z and item id are followed
    /// by the wall orientation in field 5.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage), message.GetType());

      global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if (changeEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      {
        // Like the other scalars here, x and z are always written, so a zero coordinate still
        // appears on the wire.
        int value = message.x;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.z;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        int value = message.itemId;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }

      {
        // The wire number for the orientation comes from this switch, not from the enum's numeric
        // value. NorthWall goes out as 0, EastWall as 1 and SouthWall as 2.
        global::Belsavel.CellBoard.WallOrientation orientation = message.orientation;
        // The header for field 5 is written before the switch. When the switch throws, the
        // exception ends the write in the middle of this field.
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);

        switch (orientation)
        {
          case global::Belsavel.CellBoard.WallOrientation.NorthWall:
            ProtoWriter.WriteInt32(0, writer);
            break;
          case global::Belsavel.CellBoard.WallOrientation.EastWall:
            ProtoWriter.WriteInt32(1, writer);
            break;
          case global::Belsavel.CellBoard.WallOrientation.SouthWall:
            ProtoWriter.WriteInt32(2, writer);
            break;
          // Any orientation other than the three listed throws through ThrowEnumException, so an
          // unlisted enum member cannot be written with this method.
          default:
            ProtoWriter.ThrowEnumException(writer, orientation);
            break;
        }
      }
    }

    /// <summary>
    /// Reads an UnstoreWallDecoChangeEventMessage. The orientation number is mapped back through
    /// the reverse of the Write switch, and an unknown number throws.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage message, global::ProtoBuf.ProtoReader reader)
    {
      // The orientation local is declared outside the loop and assigned only in case 5. When field
      // 5 is absent, the message's own orientation field is never touched.
      global::Belsavel.CellBoard.WallOrientation orientation = default(global::Belsavel.CellBoard.WallOrientation);
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
                message = created;
              }

              // The existing change event is merged with the incoming data, as in the other
              // readers in this class.
              global::Belsavel.Core.ChangeEvents.ChangeEventMessage current = message.ChangeEventMessage;

              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.ChangeEvents.ChangeEventMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.ChangeEvents.ChangeEventMessage result = parsed;
              if (result != null)
              {
                message.ChangeEventMessage = result;
              }
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.x = value;
              break;
            }
          case 3:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.z = value;
              break;
            }
          case 4:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              message.itemId = value;
              break;
            }
          case 5:
            {
              if (message == null)
              {
                global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
                message = created;
              }

              int value = reader.ReadInt32();
              // The mapping is the exact reverse of the Write switch. For example, wire value 2
              // becomes SouthWall, and wire value 3 reaches the default branch.
              switch (value)
              {
                case 0:
                  orientation = global::Belsavel.CellBoard.WallOrientation.NorthWall;
                  break;
                case 1:
                  orientation = global::Belsavel.CellBoard.WallOrientation.EastWall;
                  break;
                case 2:
                  orientation = global::Belsavel.CellBoard.WallOrientation.SouthWall;
                  break;
                default:
                  // An out-of-range number throws here instead of being cast to the enum, so an
                  // undefined orientation never reaches the message.
                  reader.ThrowEnumException(typeof(global::Belsavel.CellBoard.WallOrientation), value);
                  break;
              }

              // Field 5 is assigned on every occurrence, so if it appears twice the last valid
              // value is kept.
              global::Belsavel.CellBoard.WallOrientation result = orientation;
              message.orientation = result;
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UpdateSocialProfileMessage as an optional request envelope followed by an optional
    /// profile string.
    /// </summary>
    private static void Write(global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage), message.GetType());

      global::Belsavel.Core.API.RequestMessage request = message.RequestMessage;
      if (request != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(request, writer);
        Write(request, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      {
        // A null profile is left out completely, while an empty string is written as field 2 with
        // length zero, so the reader can tell the two apart.
        string profile = message.socialProfile;
        if (profile != null)
        {
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);

          // WriteString writes the length prefix and then the UTF-8 bytes of the string.
          global::ProtoBuf.ProtoWriter.WriteString(profile, writer);
        }
      }
    }

    /// <summary>
    /// Reads an UpdateSocialProfileMessage. The request envelope is merged, and the profile string
    /// is replaced with the last value seen for field 2.
    /// </summary>
    private static global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage Read(global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage message, global::ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          default:
            if (message == null)
            {
              global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created;
              ProtoReader.NoteObject(created = new global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage(), reader);
              message = created;
            }
            reader.SkipField();
            break;
          case 1:
            {
              if (message == null)
              {
                global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage(), reader);
                message = created;
              }

              global::Belsavel.Core.API.RequestMessage current = message.RequestMessage;

              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.API.RequestMessage parsed = Read(current, reader);
              ProtoReader.EndSubItem(token, reader);

              global::Belsavel.Core.API.RequestMessage result = parsed;
              if (result != null)
              {
                message.RequestMessage = result;
              }
              break;
            }
          case 2:
            {
              if (message == null)
              {
                global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created;
                ProtoReader.NoteObject(created = new global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage(), reader);
                message = created;
              }

              // The guard below keeps the stored profile unless the reader returns a non-null
              // string. An empty string on the wire still replaces it.
              string profile = reader.ReadString();
              if (profile != null)
              {
                message.socialProfile = profile;
              }
              break;
            }
        }
      }


      if (message == null)
      {
        global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage created;
        ProtoReader.NoteObject(created = new global::Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage(), reader);
        message = created;
      }
      return message;
    }

    /// <summary>
    /// Writes an UpgradeCellChangeEventMessage as an optional nested cell change event in field 1
    /// and the new item id in field 2.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage message, global::ProtoBuf.ProtoWriter writer)
    {
      if (message.GetType() != typeof(global::Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage), message.GetType());

      // As with the unstore-cell message, field 1 is handled by the CellChangeEventMessage
      // overload, so both messages share the same inner cell-event layout.
      global::Belsavel.Core.ChangeEvents.CellChangeEventMessage cellEvent = message.cellChangeEventMessage;
      if (cellEvent != null)
      {
        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);

        SubItemToken token = ProtoWriter.StartSubItem(cellEvent, writer);
        Write(cellEvent, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      {
        // The new item id is always written, even when it is zero, so field 2 is present in every
        // payload from this method.
        int value = message.newItemId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);

        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);

      }
    }
  }
}
