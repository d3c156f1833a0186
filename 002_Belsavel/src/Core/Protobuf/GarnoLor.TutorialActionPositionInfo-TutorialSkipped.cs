/*
 * Converts five tutorial-related message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. It has four Write/Read overload pairs and one Write
 * for the skipped-tutorial event, all on the partial GarnoLor type model. Each Write emits its
 * fields in ascending field-number order and frames nested messages with StartSubItem/EndSubItem
 * around a call to the matching Write overload. Each Read loops over field headers until the
 * current message or sub-item ends, creates its target lazily and registers it with NoteObject,
 * and skips unknown field numbers. Field numbers and wire types in a Write must match the cases in
 * the paired Read, or round-tripped data is misread.
 */
namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Writes all twelve fields every time, zero values included, so a decoded message always
    /// carries every field. Floats go out as 4-byte Fixed32 and the two enums as varints. For
    /// example, field 1's header byte is (1 &lt;&lt; 3) | 5 = 13, followed by the four
    /// little-endian bytes of distance.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialActionPositionInfoMessage message, ProtoBuf.ProtoWriter writer)
    {
      // Only the exact declared type is accepted: a derived instance could carry members this
      // method does not write, so it throws instead of emitting a partial message.
      if (message.GetType() != typeof(Belsavel.Tutorials.TutorialActionPositionInfoMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionPositionInfoMessage), message.GetType());
      }

      float distance = message.distance;
      // Float fields 1 through 7 all use the same pattern of a Fixed32 header followed by
      // WriteSingle, so each takes exactly five bytes: one header byte and four value bytes.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(distance, writer);
      float xPosition = message.xPosition;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(xPosition, writer);
      float yPosition = message.yPosition;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(yPosition, writer);
      float zPosition = message.zPosition;
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(zPosition, writer);
      float xRotation = message.xRotation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(xRotation, writer);
      float yRotation = message.yRotation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(yRotation, writer);
      float zRotation = message.zRotation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(zRotation, writer);
      Belsavel.Core.Direction direction = message.direction;
      // Field 8's varint header byte is (8 << 3) | 0 = 64.
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
      // The switch writes the same integer the cast would produce, but it lets only the values 0
      // to 3 through. Any other Direction, such as (Direction)7, goes to ThrowEnumException and is
      // not encoded.
      switch((int)direction)
      {
        case 0:  { ProtoBuf.ProtoWriter.WriteInt32(0, writer); break; }
        case 1:  { ProtoBuf.ProtoWriter.WriteInt32(1, writer); break; }
        case 2:  { ProtoBuf.ProtoWriter.WriteInt32(2, writer); break; }
        case 3:  { ProtoBuf.ProtoWriter.WriteInt32(3, writer); break; }
        default:  { ProtoBuf.ProtoWriter.ThrowEnumException(writer, direction); break; }
      }
      Belsavel.Core.Anchor anchor = message.anchor;
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
      // Anchor accepts 0 to 8; a value such as (Anchor)9 reaches the default branch and throws
      // instead of being written.
      switch((int)anchor)
      {
        case 0:  { ProtoBuf.ProtoWriter.WriteInt32(0, writer); break; }
        case 1:  { ProtoBuf.ProtoWriter.WriteInt32(1, writer); break; }
        case 2:  { ProtoBuf.ProtoWriter.WriteInt32(2, writer); break; }
        case 3:  { ProtoBuf.ProtoWriter.WriteInt32(3, writer); break; }
        case 4:  { ProtoBuf.ProtoWriter.WriteInt32(4, writer); break; }
        case 5:  { ProtoBuf.ProtoWriter.WriteInt32(5, writer); break; }
        case 6:  { ProtoBuf.ProtoWriter.WriteInt32(6, writer); break; }
        case 7:  { ProtoBuf.ProtoWriter.WriteInt32(7, writer); break; }
        case 8:  { ProtoBuf.ProtoWriter.WriteInt32(8, writer); break; }
        default:  { ProtoBuf.ProtoWriter.ThrowEnumException(writer, anchor); break; }
      }
      float xScale = message.xScale;
      // Field 10's header byte is (10 << 3) | 5 = 85; fields 11 and 12 follow the same Fixed32
      // layout.
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(xScale, writer);
      float yScale = message.yScale;
      ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(yScale, writer);
      float zScale = message.zScale;
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(zScale, writer);
    }
    /// <summary>
    /// Fills the given message, or a new one if it is null, from the fields the reader yields.
    /// Fields may arrive in any order. If a field number repeats, the last value read wins, because
    /// each case simply assigns. The loop stops when ReadFieldHeader returns 0, which happens at
    /// the end of the enclosing sub-item or of the input.
    /// </summary>
    private static Belsavel.Tutorials.TutorialActionPositionInfoMessage Read(Belsavel.Tutorials.TutorialActionPositionInfoMessage message, ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch(fieldNumber)
        {
          case 1:
          {
            float distance;
            // The instance is created only when a field actually arrives, so a caller-supplied
            // message is updated in place. NoteObject registers a new one with the reader before
            // its fields are read.
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The value replaces whatever the field held before, so reading into an existing
            // message overwrites fields present on the wire and keeps the rest.
            distance = reader.ReadSingle();
            message.distance = distance;
            break;
          }
          case 2:
          {
            float xPosition;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            xPosition = reader.ReadSingle();
            message.xPosition = xPosition;
            break;
          }
          case 3:
          {
            float yPosition;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            yPosition = reader.ReadSingle();
            message.yPosition = yPosition;
            break;
          }
          case 4:
          {
            float zPosition;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            zPosition = reader.ReadSingle();
            message.zPosition = zPosition;
            break;
          }
          case 5:
          {
            float xRotation;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            xRotation = reader.ReadSingle();
            message.xRotation = xRotation;
            break;
          }
          case 6:
          {
            float yRotation;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            yRotation = reader.ReadSingle();
            message.yRotation = yRotation;
            break;
          }
          case 7:
          {
            float zRotation;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            zRotation = reader.ReadSingle();
            message.zRotation = zRotation;
            break;
          }
          case 8:
          {
            int directionValue;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The raw integer is checked before the cast: 0 to 3 pass, and anything else, for
            // example 4, throws. This way message.direction is never set to an undefined Direction
            // on this path.
            directionValue = reader.ReadInt32();
            switch(directionValue)
            {
              case 0:
              case 1:
              case 2:
              case 3:  { break; }
              default:  { reader.ThrowEnumException(typeof(Belsavel.Core.Direction), directionValue); break; }
            }
            message.direction = (Belsavel.Core.Direction)directionValue;
            break;
          }
          case 9:
          {
            int anchorValue;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // Same check for Anchor with the range 0 to 8: a value of 9 throws before the
            // assignment.
            anchorValue = reader.ReadInt32();
            switch(anchorValue)
            {
              case 0:
              case 1:
              case 2:
              case 3:
              case 4:
              case 5:
              case 6:
              case 7:
              case 8:  { break; }
              default:  { reader.ThrowEnumException(typeof(Belsavel.Core.Anchor), anchorValue); break; }
            }
            message.anchor = (Belsavel.Core.Anchor)anchorValue;
            break;
          }
          case 10:
          {
            float xScale;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            xScale = reader.ReadSingle();
            message.xScale = xScale;
            break;
          }
          case 11:
          {
            float yScale;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            yScale = reader.ReadSingle();
            message.yScale = yScale;
            break;
          }
          case 12:
          {
            float zScale;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            zScale = reader.ReadSingle();
            message.zScale = zScale;
            break;
          }
          // Unknown field numbers are skipped with SkipField, not rejected, so data with extra
          // fields still decodes. The message is created here as well, so any field at all
          // produces an instance.
          default:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            reader.SkipField();
            break;
          }
        }
      }
      // With empty input and a null argument no case ever ran, so a default instance is created
      // here; the method therefore never returns null.
      if(message == null)
      {
        Belsavel.Tutorials.TutorialActionPositionInfoMessage created = new Belsavel.Tutorials.TutorialActionPositionInfoMessage();
        ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Each string is written only when it is non-null, so a null leaves the field absent from the
    /// wire and a later Read keeps the target's existing value. Field 1's length-delimited header
    /// byte is (1 &lt;&lt; 3) | 2 = 10.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialActionStateInfoMessage message, ProtoBuf.ProtoWriter writer)
    {
      if(message.GetType() != typeof(Belsavel.Tutorials.TutorialActionStateInfoMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialActionStateInfoMessage), message.GetType());
      }

      string stateName = message.stateName;
      if(stateName != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(stateName, writer);
      }
      string animatorParameter = message.animatorParameter;
      if(animatorParameter != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(animatorParameter, writer);
      }
      string parameterValue = message.parameterValue;
      if(parameterValue != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(parameterValue, writer);
      }
    }
    /// <summary>
    /// Reads up to three string fields in any order, creating the message lazily as in the other
    /// Read overloads and skipping unknown fields.
    /// </summary>
    private static Belsavel.Tutorials.TutorialActionStateInfoMessage Read(Belsavel.Tutorials.TutorialActionStateInfoMessage message, ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch(fieldNumber)
        {
          case 1:
          {
            string stateName;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionStateInfoMessage created = new Belsavel.Tutorials.TutorialActionStateInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            stateName = reader.ReadString();
            // Only a non-null result overwrites the field, so the existing value on the message is
            // kept otherwise.
            if(stateName != null)
            {
              message.stateName = stateName;
            }
            break;
          }
          case 2:
          {
            string animatorParameter;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionStateInfoMessage created = new Belsavel.Tutorials.TutorialActionStateInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            animatorParameter = reader.ReadString();
            if(animatorParameter != null)
            {
              message.animatorParameter = animatorParameter;
            }
            break;
          }
          case 3:
          {
            string parameterValue;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionStateInfoMessage created = new Belsavel.Tutorials.TutorialActionStateInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            parameterValue = reader.ReadString();
            if(parameterValue != null)
            {
              message.parameterValue = parameterValue;
            }
            break;
          }
          default:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialActionStateInfoMessage created = new Belsavel.Tutorials.TutorialActionStateInfoMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            reader.SkipField();
            break;
          }
        }
      }
      if(message == null)
      {
        Belsavel.Tutorials.TutorialActionStateInfoMessage created = new Belsavel.Tutorials.TutorialActionStateInfoMessage();
        ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Field 1 is an optional nested change-event message, and field 2 is the tutorial id, which is
    /// always written even when it is 0. In protobuf's varint encoding a negative int32 takes ten
    /// bytes, while a small positive id such as 5 takes one.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialCompletedChangeEventMessage message, ProtoBuf.ProtoWriter writer)
    {
      if(message.GetType() != typeof(Belsavel.Tutorials.TutorialCompletedChangeEventMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialCompletedChangeEventMessage), message.GetType());
      }

      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if(changeEvent != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // StartSubItem opens a length-delimited frame and returns a token; EndSubItem needs that
        // same token to close it. Write(changeEvent, writer) resolves to the ChangeEventMessage
        // overload, and the pair must stay balanced around it.
        ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
      }
      int tutorialId = message.tutorialId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(tutorialId, writer);
    }
    /// <summary>
    /// Decodes the completed-tutorial event. The nested change event is read through its own Read
    /// overload inside a sub-item frame, and tutorialId is read as a plain varint.
    /// </summary>
    private static Belsavel.Tutorials.TutorialCompletedChangeEventMessage Read(Belsavel.Tutorials.TutorialCompletedChangeEventMessage message, ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch(fieldNumber)
        {
          case 1:
          {
            Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialCompletedChangeEventMessage created = new Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The message's current change event is handed to the nested Read. StartSubItem limits
            // the reader to the nested message's length, so the nested loop stops at its end, and
            // EndSubItem then resumes the outer message.
            Belsavel.Core.ChangeEvents.ChangeEventMessage existingChangeEvent = message.ChangeEventMessage;
            ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            readChangeEvent = Read(existingChangeEvent, reader);
            ProtoBuf.ProtoReader.EndSubItem(changeEventToken, reader);
            // A null result from the nested Read leaves the field as it was.
            if(readChangeEvent != null)
            {
              message.ChangeEventMessage = readChangeEvent;
            }
            break;
          }
          case 2:
          {
            int tutorialId;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialCompletedChangeEventMessage created = new Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            tutorialId = reader.ReadInt32();
            message.tutorialId = tutorialId;
            break;
          }
          default:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialCompletedChangeEventMessage created = new Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            reader.SkipField();
            break;
          }
        }
      }
      if(message == null)
      {
        Belsavel.Tutorials.TutorialCompletedChangeEventMessage created = new Belsavel.Tutorials.TutorialCompletedChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// tutorialId is always written. Each non-null element of steps and actions is written as its
    /// own field-2 or field-3 entry, one length-delimited frame per element and not as a packed
    /// list. Null elements are skipped, so a three-element steps array with one null writes two
    /// entries and reads back as two elements.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialMessage message, ProtoBuf.ProtoWriter writer)
    {
      if(message.GetType() != typeof(Belsavel.Tutorials.TutorialMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialMessage), message.GetType());
      }

      int tutorialId = message.tutorialId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(tutorialId, writer);
      Belsavel.Tutorials.TutorialStepMessage[] steps = message.steps;
      if(steps != null)
      {
        foreach(var step in steps)
        {
          if(step != null)
          {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken stepToken = ProtoBuf.ProtoWriter.StartSubItem(step, writer);
            Write(step, writer);
            ProtoBuf.ProtoWriter.EndSubItem(stepToken, writer);
          }
        }
      }
      Belsavel.Tutorials.TutorialActionMessage[] actions = message.actions;
      if(actions != null)
      {
        foreach(var action in actions)
        {
          if(action != null)
          {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken actionToken = ProtoBuf.ProtoWriter.StartSubItem(action, writer);
            Write(action, writer);
            ProtoBuf.ProtoWriter.EndSubItem(actionToken, writer);
          }
        }
      }
    }
    /// <summary>
    /// Decodes a tutorial with its repeated steps and actions. Each repeated field is collected
    /// into a List and then appended to any array the message already holds.
    /// </summary>
    private static Belsavel.Tutorials.TutorialMessage Read(Belsavel.Tutorials.TutorialMessage message, ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch(fieldNumber)
        {
          case 1:
          {
            int tutorialId;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialMessage created = new Belsavel.Tutorials.TutorialMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            tutorialId = reader.ReadInt32();
            message.tutorialId = tutorialId;
            break;
          }
          case 2:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialMessage created = new Belsavel.Tutorials.TutorialMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            Belsavel.Tutorials.TutorialStepMessage[] existingSteps = message.steps;
            System.Collections.Generic.List<Belsavel.Tutorials.TutorialStepMessage> readSteps = new System.Collections.Generic.List<Belsavel.Tutorials.TutorialStepMessage>();
            // The field number of the entry just read; TryReadFieldHeader below consumes the next
            // header only when it has this same number, so the do-while gathers a run of
            // consecutive entries.
            int stepsField = reader.FieldNumber;
            do
            {
              ProtoBuf.SubItemToken stepToken = ProtoBuf.ProtoReader.StartSubItem(reader);
              // Each entry is decoded into a fresh instance by passing null, so entries never
              // share objects with existing array elements.
              Belsavel.Tutorials.TutorialStepMessage step = Read((Belsavel.Tutorials.TutorialStepMessage)null, reader);
              ProtoBuf.ProtoReader.EndSubItem(stepToken, reader);
              readSteps.Add(step);
            } while(reader.TryReadFieldHeader(stepsField));
            Belsavel.Tutorials.TutorialStepMessage[] steps = existingSteps;
            // The collected entries are appended, not replacing the array. For example, 2 existing
            // steps plus 3 read ones resize the array to 5, and CopyTo places the new ones at
            // index 5 - 3 = 2. When steps is null, Resize creates an array of exactly
            // readSteps.Count.
            System.Array.Resize<Belsavel.Tutorials.TutorialStepMessage>(ref steps, (steps != null ? steps.Length : 0) + readSteps.Count);
            readSteps.CopyTo(steps, steps.Length - readSteps.Count);
            // If field-2 entries are interleaved with other fields, this case runs again for each
            // run and keeps appending to the array built so far.
            message.steps = steps;
            break;
          }
          case 3:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialMessage created = new Belsavel.Tutorials.TutorialMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            Belsavel.Tutorials.TutorialActionMessage[] existingActions = message.actions;
            System.Collections.Generic.List<Belsavel.Tutorials.TutorialActionMessage> readActions = new System.Collections.Generic.List<Belsavel.Tutorials.TutorialActionMessage>();
            // Same run-gathering pattern as for steps, keyed on the actions field number.
            int actionsField = reader.FieldNumber;
            do
            {
              ProtoBuf.SubItemToken actionToken = ProtoBuf.ProtoReader.StartSubItem(reader);
              Belsavel.Tutorials.TutorialActionMessage action = Read((Belsavel.Tutorials.TutorialActionMessage)null, reader);
              ProtoBuf.ProtoReader.EndSubItem(actionToken, reader);
              readActions.Add(action);
            } while(reader.TryReadFieldHeader(actionsField));
            Belsavel.Tutorials.TutorialActionMessage[] actions = existingActions;
            // Appends the decoded actions after any existing ones; for example, 0 existing and 4
            // read give an array of 4 with the copy starting at index 0.
            System.Array.Resize<Belsavel.Tutorials.TutorialActionMessage>(ref actions, (actions != null ? actions.Length : 0) + readActions.Count);
            readActions.CopyTo(actions, actions.Length - readActions.Count);
            message.actions = actions;
            break;
          }
          default:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialMessage created = new Belsavel.Tutorials.TutorialMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            reader.SkipField();
            break;
          }
        }
      }
      if(message == null)
      {
        Belsavel.Tutorials.TutorialMessage created = new Belsavel.Tutorials.TutorialMessage();
        ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Writes two optional nested messages, the change event as field 1 and the progress message as
    /// field 2. Each is framed as a length-delimited sub-item only when it is non-null.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage message, ProtoBuf.ProtoWriter writer)
    {
      if(message.GetType() != typeof(Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage), message.GetType());
      }

      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if(changeEvent != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
      }
      Belsavel.Tutorials.UserTutorialProgressMessage progress = message.progressMessage;
      if(progress != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        // The progress message gets its own token; tokens must close in reverse order of opening,
        // which holds here because each frame is closed before the next opens.
        ProtoBuf.SubItemToken progressToken = ProtoBuf.ProtoWriter.StartSubItem(progress, writer);
        Write(progress, writer);
        ProtoBuf.ProtoWriter.EndSubItem(progressToken, writer);
      }
    }
    /// <summary>
    /// Decodes the progress-updated event. Both fields are nested messages, each read through its
    /// own Read overload within a sub-item frame.
    /// </summary>
    private static Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage Read(Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage message, ProtoBuf.ProtoReader reader)
    {
      int fieldNumber;
      while((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch(fieldNumber)
        {
          case 1:
          {
            Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage created = new Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage existingChangeEvent = message.ChangeEventMessage;
            ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            readChangeEvent = Read(existingChangeEvent, reader);
            ProtoBuf.ProtoReader.EndSubItem(changeEventToken, reader);
            if(readChangeEvent != null)
            {
              message.ChangeEventMessage = readChangeEvent;
            }
            break;
          }
          case 2:
          {
            Belsavel.Tutorials.UserTutorialProgressMessage readProgress;
            if(message == null)
            {
              Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage created = new Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The current progress message is passed to the nested Read, and its result replaces
            // the field only when non-null.
            Belsavel.Tutorials.UserTutorialProgressMessage existingProgress = message.progressMessage;
            ProtoBuf.SubItemToken progressToken = ProtoBuf.ProtoReader.StartSubItem(reader);
            readProgress = Read(existingProgress, reader);
            ProtoBuf.ProtoReader.EndSubItem(progressToken, reader);
            if(readProgress != null)
            {
              message.progressMessage = readProgress;
            }
            break;
          }
          default:
          {
            if(message == null)
            {
              Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage created = new Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
              ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            reader.SkipField();
            break;
          }
        }
      }
      // Input without any fields still yields a new instance, so callers never receive null.
      if(message == null)
      {
        Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage created = new Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage();
        ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Has the same layout as the completed-tutorial event: the optional nested change event as
    /// field 1, and the tutorial id as field 2, which is always written.
    /// </summary>
    private static void Write(Belsavel.Tutorials.TutorialSkippedChangeEventMessage message, ProtoBuf.ProtoWriter writer)
    {
      if(message.GetType() != typeof(Belsavel.Tutorials.TutorialSkippedChangeEventMessage))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.TutorialSkippedChangeEventMessage), message.GetType());
      }

      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
      if(changeEvent != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
        Write(changeEvent, writer);
        ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
      }
      int tutorialId = message.tutorialId;
      // tutorialId is written even when it is 0, so the field is present on the wire for every
      // skipped event.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(tutorialId, writer);
    }
  }
}
