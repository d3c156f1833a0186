/*
 * Converts seven message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, as static Write and Read overloads on a partial TypeModel. Each
 * Write first rejects any subclass of its exact parameter type. It then emits numbered field
 * headers followed by values, skipping null strings and null nested messages but always emitting
 * numeric and boolean fields, even when they hold their default values. Each Read loops over field
 * headers until the reader reports none left, creating and registering the target object only when
 * it is first needed, assigning fields by number and skipping numbers it does not know. Nested
 * change-event messages go through the ChangeEventMessage overloads, bracketed by sub-item start
 * and end calls, and the ErrorType enum is mapped to the fixed integers 0 to 2 in both directions.
 */
namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
  {
    /// <summary>
    /// Writes entityId as field 1, archetypePrefabName as optional field 2, and one field-3 record
    /// per non-null entry of gameObjectNamesToCopy. obj must not be null, because GetType is called
    /// on it before anything is written.
    /// </summary>
    private static void Write(global::Belsavel.Items.EntityMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      // Comparing the exact Type references makes any derived instance throw through
      // ThrowUnexpectedSubtype, because only this type's three fields are written here. The same
      // guard opens every Write in the class.
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.Items.EntityMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Items.EntityMessage), obj.GetType());
      int field1 = obj.entityId;
      // The varint is written even when entityId is 0, so a reader always sees field 1. Under
      // standard protobuf int32 rules a negative id is sign-extended and takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field1, dest);
      // A null name writes nothing, and Read then leaves archetypePrefabName as it was, so null
      // travels as absence rather than as an empty string.
      if (obj.archetypePrefabName != null)
      {
        string field2 = obj.archetypePrefabName;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field2, dest);
      }
      // Returning early here is only correct because the names are the last field written; any
      // field added after this block would be lost whenever the array is null.
      if (obj.gameObjectNamesToCopy == null)
        return;
      // Each element becomes its own unpacked field-3 record, in array order. For example, {"a",
      // null, "b"} writes two records, "a" then "b", so null elements are dropped and the
      // positions of later names shift when read back.
      foreach (string field2 in obj.gameObjectNamesToCopy)
      {
        if (field2 != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.ProtoWriter.WriteString(field2, dest);
        }
      }
    }

    /// <summary>
    /// Fills obj, or a new EntityMessage when obj is null, from the reader's current message. The
    /// loop ends when ReadFieldHeader returns 0, which happens at the end of the stream or of the
    /// enclosing sub-item.
    /// </summary>
    private static global::Belsavel.Items.EntityMessage Read(global::Belsavel.Items.EntityMessage obj, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            // The object is created on the first field that arrives and passed to NoteObject, so
            // the reader records it as the instance being built. The same guard repeats in every
            // case of every Read here.
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Items.EntityMessage()), source);
            // If field 1 appears more than once, each occurrence overwrites the previous one, so
            // the last entityId in the stream wins.
            int num1 = source.ReadInt32();
            obj.entityId = num1;
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Items.EntityMessage()), source);
            string str1 = source.ReadString();
            // Only a non-null string replaces archetypePrefabName. An empty string is non-null, so
            // it still overwrites the current value.
            if (str1 != null)
            {
              obj.archetypePrefabName = str1;
              continue;
            }
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Items.EntityMessage()), source);
            // The current array is read first so that incoming names are appended to it, not put
            // in its place. This lets a message whose field-3 records come in several separate
            // runs, or a pre-filled obj, end up holding every name.
            string[] strArray1 = obj.gameObjectNamesToCopy;
            global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>();
            // FieldNumber is still 3 at this point. TryReadFieldHeader consumes the next header
            // only when it also carries 3, so consecutive field-3 records are gathered into one
            // list, and the first header with a different number is left for the outer loop.
            int fieldNumber = source.FieldNumber;
            do
            {
              list.Add(source.ReadString());
            }
            while (source.TryReadFieldHeader(fieldNumber));
            // The new length is the old length plus the number of records read. For example, an
            // existing {"a"} followed by records "b" and "c" gives 1 + 2 = 3 and the result
            // {"a","b","c"}. A null existing array counts as length 0, and its CopyTo is skipped.
            int length = strArray1 == null ? 0 : strArray1.Length;
            string[] gameObjectNamesToCopy = new string[length + list.Count];
            if (length != 0)
              strArray1.CopyTo((global::System.Array) gameObjectNamesToCopy, 0);
            list.CopyTo(gameObjectNamesToCopy, length);
            if (gameObjectNamesToCopy != null)
            {
              obj.gameObjectNamesToCopy = gameObjectNamesToCopy;
              continue;
            }
            continue;
          // An unknown field number is skipped according to its wire type instead of failing the
          // read, so extra fields in the input are ignored.
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Items.EntityMessage()), source);
            source.SkipField();
            continue;
        }
      }
      // When obj was passed as null and the input holds no fields, the caller still gets a
      // registered EntityMessage with default values rather than null.
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Items.EntityMessage()), source);
      return obj;
    }

    /// <summary>
    /// Writes message as optional field 1, code as field 2 (written even when 0), and errorType as
    /// field 3, using a fixed integer per enum member.
    /// </summary>
    private static void Write(global::Belsavel.Core.API.ErrorMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.Core.API.ErrorMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Core.API.ErrorMessage), obj.GetType());
      if (obj.message != null)
      {
        string field1 = obj.message;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      int field2 = obj.code;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field2, dest);
      global::Belsavel.Core.API.ErrorMessage.ErrorType field3 = obj.errorType;
      // The field-3 header is written before the value is checked, so an unmapped errorType throws
      // only after the header is already in dest.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      // The explicit switch pins the wire numbers regardless of the enum's underlying values:
      // UNIDENTIFIED is 0, IGNORED is 1 and LOGOUT is 2. Any other value, such as an int cast to
      // ErrorType, reaches ThrowEnumException.
      switch (field3)
      {
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.UNIDENTIFIED:
          global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
          break;
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.IGNORED:
          global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
          break;
        case global::Belsavel.Core.API.ErrorMessage.ErrorType.LOGOUT:
          global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, (object) field3);
          break;
      }
    }

    /// <summary>
    /// Reads an ErrorMessage in the same loop shape as the other Read methods, decoding field 3
    /// through the reverse of Write's enum mapping.
    /// </summary>
    private static global::Belsavel.Core.API.ErrorMessage Read(global::Belsavel.Core.API.ErrorMessage obj, global::ProtoBuf.ProtoReader source)
    {
      // errorType starts at the enum's default value and is copied into obj only when field 3
      // appears, so an input without field 3 leaves obj.errorType unchanged.
      global::Belsavel.Core.API.ErrorMessage.ErrorType errorType = new global::Belsavel.Core.API.ErrorMessage.ErrorType();
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Core.API.ErrorMessage()), source);
            string str = source.ReadString();
            if (str != null)
            {
              obj.message = str;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Core.API.ErrorMessage()), source);
            int num1 = source.ReadInt32();
            obj.code = num1;
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Core.API.ErrorMessage()), source);
            int num2 = source.ReadInt32();
            // Reverses the mapping in Write: wire 2, for example, becomes LOGOUT. A wire value of
            // 3 or a negative value goes to ThrowEnumException rather than storing an undefined
            // enum value.
            switch (num2)
            {
              case 0:
                errorType = global::Belsavel.Core.API.ErrorMessage.ErrorType.UNIDENTIFIED;
                break;
              case 1:
                errorType = global::Belsavel.Core.API.ErrorMessage.ErrorType.IGNORED;
                break;
              case 2:
                errorType = global::Belsavel.Core.API.ErrorMessage.ErrorType.LOGOUT;
                break;
              default:
                source.ThrowEnumException(typeof (global::Belsavel.Core.API.ErrorMessage.ErrorType), num2);
                break;
            }
            obj.errorType = errorType;
            continue;
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Core.API.ErrorMessage()), source);
            source.SkipField();
            continue;
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.Core.API.ErrorMessage()), source);
      return obj;
    }

    /// <summary>
    /// Writes the nested ChangeEventMessage as field 1 when it is present, then eventId as field 2
    /// and eventState as field 3, both written even when they are 0.
    /// </summary>
    private static void Write(global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage), obj.GetType());
      if (obj.ChangeEventMessage != null)
      {
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field1 = obj.ChangeEventMessage;
        // A nested message uses the length-delimited String wire type. StartSubItem opens the
        // length-prefixed region and EndSubItem closes it using the same token, so the two calls
        // must bracket exactly one nested Write.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) field1, dest);
        // Overload resolution on the static type of field1 selects the ChangeEventMessage overload
        // of Write in this class.
        GarnoLor.Write(field1, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
      int field2 = obj.eventId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field2, dest);
      int field3 = obj.eventState;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field3, dest);
    }

    private static global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage Read(global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage obj, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage()), source);
            // The current ChangeEventMessage is passed to the nested Read. When field 1 occurs
            // more than once, the Read overloads in this class then fill that same instance
            // instead of starting a new one.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage1 = obj.ChangeEventMessage;
            // StartSubItem limits the reader to the nested message's length, so the inner Read
            // loop stops at the end of that message. EndSubItem then returns the reader to the
            // outer message, where field numbers again mean this type's fields.
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = GarnoLor.Read(changeEventMessage1, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj1 = changeEventMessage2;
            if (obj1 != null)
            {
              obj.ChangeEventMessage = obj1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage()), source);
            int num1 = source.ReadInt32();
            obj.eventId = num1;
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage()), source);
            int num2 = source.ReadInt32();
            obj.eventState = num2;
            continue;
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage()), source);
            source.SkipField();
            continue;
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage()), source);
      return obj;
    }

    /// <summary>
    /// Uses the same layout as the state-finished message, except that field 3 is taskIndex rather
    /// than eventState. Nothing on the wire tells the two types apart; the caller's choice of type
    /// decides which one is decoded.
    /// </summary>
    private static void Write(global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage), obj.GetType());
      if (obj.ChangeEventMessage != null)
      {
        global::Belsavel.Core.ChangeEvents.ChangeEventMessage field1 = obj.ChangeEventMessage;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object) field1, dest);
        GarnoLor.Write(field1, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
      int field2 = obj.eventId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field2, dest);
      int field3 = obj.taskIndex;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field3, dest);
    }

    /// <summary>
    /// Matches the EventStateFinishedChangeEventMessage Read and stores field 3 in taskIndex
    /// instead. Because the field numbers and wire types match, bytes written for either type
    /// decode into the other without error.
    /// </summary>
    private static global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage Read(global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage obj, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage()), source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage1 = obj.ChangeEventMessage;
            global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = GarnoLor.Read(changeEventMessage1, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token1, source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj1 = changeEventMessage2;
            if (obj1 != null)
            {
              obj.ChangeEventMessage = obj1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage()), source);
            int num1 = source.ReadInt32();
            obj.eventId = num1;
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage()), source);
            int num2 = source.ReadInt32();
            obj.taskIndex = num2;
            continue;
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage()), source);
            source.SkipField();
            continue;
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage()), source);
      return obj;
    }

    /// <summary>
    /// Writes all fifteen int fields in order 1 to 15, with no null checks because they are value
    /// types. A default object still produces 15 records: each header fits in one byte, since 15
    /// &lt;&lt; 3 = 120 is below 128, and each zero value takes one byte, giving 30 bytes.
    /// </summary>
    private static void Write(global::Belsavel.CellBoard.ExpansionMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.CellBoard.ExpansionMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.CellBoard.ExpansionMessage), obj.GetType());
      int field1 = obj.expansionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field1, dest);
      int field2 = obj.x;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field2, dest);
      int field3 = obj.z;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field3, dest);
      int field4 = obj.width;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field4, dest);
      int field5 = obj.height;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field5, dest);
      int field6 = obj.groupSize;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field6, dest);
      int field7 = obj.cost;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field7, dest);
      int field8 = obj.favorCost;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field8, dest);
      int field9 = obj.maturity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field9, dest);
      int field10 = obj.fertilizeCost;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field10, dest);
      int field11 = obj.minLevel;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field11, dest);
      int field12 = obj.direction;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field12, dest);
      int field13 = obj.numPermits;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field13, dest);
      int field14 = obj.flags;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field14, dest);
      int field15 = obj.boardVersion;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field15, dest);
    }

    /// <summary>
    /// Assigns each field number from 1 to 15 to its own int member. Members absent from the input
    /// keep whatever obj already held, so reading into a reused object does not reset them.
    /// </summary>
    private static global::Belsavel.CellBoard.ExpansionMessage Read(global::Belsavel.CellBoard.ExpansionMessage obj, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num1 = source.ReadInt32();
            obj.expansionId = num1;
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num2 = source.ReadInt32();
            obj.x = num2;
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num3 = source.ReadInt32();
            obj.z = num3;
            continue;
          case 4:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num4 = source.ReadInt32();
            obj.width = num4;
            continue;
          case 5:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num5 = source.ReadInt32();
            obj.height = num5;
            continue;
          case 6:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num6 = source.ReadInt32();
            obj.groupSize = num6;
            continue;
          case 7:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num7 = source.ReadInt32();
            obj.cost = num7;
            continue;
          case 8:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num8 = source.ReadInt32();
            obj.favorCost = num8;
            continue;
          case 9:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num9 = source.ReadInt32();
            obj.maturity = num9;
            continue;
          case 10:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num10 = source.ReadInt32();
            obj.fertilizeCost = num10;
            continue;
          case 11:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num11 = source.ReadInt32();
            obj.minLevel = num11;
            continue;
          case 12:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num12 = source.ReadInt32();
            obj.direction = num12;
            continue;
          case 13:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num13 = source.ReadInt32();
            obj.numPermits = num13;
            continue;
          case 14:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num14 = source.ReadInt32();
            obj.flags = num14;
            continue;
          case 15:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            int num15 = source.ReadInt32();
            obj.boardVersion = num15;
            continue;
          // Field numbers above 15, or 0-free numbers outside the mapping, are skipped according
          // to their wire type, so the 15 known members are still read correctly.
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
            source.SkipField();
            continue;
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::Belsavel.CellBoard.ExpansionMessage()), source);
      return obj;
    }

    /// <summary>
    /// Writes image as field 1 and text as field 2 only when they are non-null. skipReward and
    /// showExpirationView are always written as varints, with false encoded as 0.
    /// </summary>
    private static void Write(global::ExpirationViewMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::ExpirationViewMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::ExpirationViewMessage), obj.GetType());
      if (obj.image != null)
      {
        string field1 = obj.image;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      if (obj.text != null)
      {
        string field1 = obj.text;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      bool field2 = obj.skipReward;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(field2, dest);
      bool field3 = obj.showExpirationView;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(field3, dest);
    }

    /// <summary>
    /// Reads the two optional strings and the two booleans by field number. Booleans missing from
    /// the input keep the value obj already held, or default to false on a new object.
    /// </summary>
    private static global::ExpirationViewMessage Read(global::ExpirationViewMessage obj, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
            string str1 = source.ReadString();
            if (str1 != null)
            {
              obj.image = str1;
              continue;
            }
            continue;
          case 2:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
            // As with image, only a non-null value replaces text, so an absent field 2 leaves any
            // previous text in place.
            string str2 = source.ReadString();
            if (str2 != null)
            {
              obj.text = str2;
              continue;
            }
            continue;
          case 3:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
            bool flag1 = source.ReadBoolean();
            obj.skipReward = flag1;
            continue;
          case 4:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
            bool flag2 = source.ReadBoolean();
            obj.showExpirationView = flag2;
            continue;
          default:
            if (obj == null)
              global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
            source.SkipField();
            continue;
        }
      }
      if (obj == null)
        global::ProtoBuf.ProtoReader.NoteObject((object) (obj = new global::ExpirationViewMessage()), source);
      return obj;
    }

    /// <summary>
    /// Writes fbuid, fbName and profileId as optional string fields 1, 2 and 4, and level,
    /// cantSendRequest and cantSendGift as fields 3, 5 and 6, which are always written. The output
    /// follows field-number order, so optional and always-present fields interleave.
    /// </summary>
    private static void Write(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj, global::ProtoBuf.ProtoWriter dest)
    {
      if ((object) obj.GetType() != (object) typeof (global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage), obj.GetType());
      if (obj.fbuid != null)
      {
        string field1 = obj.fbuid;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      if (obj.fbName != null)
      {
        string field1 = obj.fbName;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      // level is written even when it is 0, so a reader always receives field 3 and never has to
      // rely on a default.
      int field2 = obj.level;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(field2, dest);
      // A null profileId leaves field 4 out entirely, so there is a gap between fields 3 and 5 in
      // the output.
      if (obj.profileId != null)
      {
        string field1 = obj.profileId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(field1, dest);
      }
      // Both flags are always written. When both are false they still add four bytes: a one-byte
      // header and a one-byte 0 value for each.
      bool field3 = obj.cantSendRequest;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(field3, dest);
      bool field4 = obj.cantSendGift;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(field4, dest);
    }
  }
}
