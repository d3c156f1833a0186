/*
 * Reads and writes list wrapper messages with protobuf-net. Each wrapper keeps its elements in the
 * values array of its ProtobufList<T> view. On the wire that array is a repeated field 1, and each
 * entry is a length-delimited sub-message. Every Write overload first checks the exact runtime
 * type, then writes one field-1 entry per non-null element, with the element's own Write overload
 * running between StartSubItem and EndSubItem. Every Read overload loops over field headers, skips
 * unknown fields, collects each unbroken run of field 1 through the element's Read overload, and
 * stores the run as a new array. Read creates the wrapper only when needed and never returns null.
 */
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Builds a GateListMessage from the fields of the reader's current scope. It fills the
        /// values of the instance passed in, or of a new instance when message is null, and returns
        /// that instance.
        /// </summary>
        static Belsavel.Gate.GateListMessage Read(Belsavel.Gate.GateListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // ReadFieldHeader returns 0 once the current sub-item or stream has no fields left,
            // which ends the loop. Every positive field number goes to the switch below.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        // The wrapper is created in the first branch that needs it, so input made
                        // only of unknown fields still yields an instance. NoteObject registers
                        // the new instance with the reader before any more of its content is read.
                        if (message == null)
                        {
                            Belsavel.Gate.GateListMessage created = new Belsavel.Gate.GateListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // An unknown field number is consumed whole, so it is dropped and the read
                        // goes on. For example, headers 2, 1, 1 skip field 2 and then read two
                        // gates.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Gate.GateListMessage created = new Belsavel.Gate.GateListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Gate.GateMessage[] items;
                        // A growable list collects the elements because the length of a repeated
                        // run is only known when the run ends.
                        System.Collections.Generic.List<Belsavel.Gate.GateMessage> buffer = new System.Collections.Generic.List<Belsavel.Gate.GateMessage>();
                        // The field number is kept so that the do-while below consumes further
                        // headers only while they repeat this same number.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each element is a length-delimited sub-message. StartSubItem limits
                            // the reader to that element's bytes, and EndSubItem with the same
                            // token moves past them, so the nested Read sees exactly one
                            // GateMessage and its own loop ends at that boundary.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing default (null) makes the GateMessage overload create a new
                            // element for each entry, so entries are never merged into one
                            // another.
                            Belsavel.Gate.GateMessage item = Read(default(Belsavel.Gate.GateMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // TryReadFieldHeader consumed the next header only when it was field 1
                        // again; any other header is left for the outer loop. For example, fields
                        // 1, 1, 1, 3 form one run of three gates, which is copied into a
                        // three-element array, and field 3 is then skipped. Each run assigns its
                        // own array, so values holds the last run read.
                        items = new Belsavel.Gate.GateMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Gate.GateMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // This is reached only when the scope held no field at all, such as an empty sub-item.
            // An empty wrapper is returned so that callers never get null back, and its values
            // stay as the constructor leaves them.
            if (message == null)
            {
                Belsavel.Gate.GateListMessage created = new Belsavel.Gate.GateListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes each non-null GateProgressMessage in values as one field-1 entry. message must
        /// not be null, because GetType is called on it first.
        /// </summary>
        static void Write(Belsavel.Gate.GateProgressListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Only this exact type is accepted. An instance of a class derived from
            // GateProgressListMessage goes to ThrowUnexpectedSubtype instead of being written in
            // this layout.
            if (message.GetType() != typeof(Belsavel.Gate.GateProgressListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Gate.GateProgressListMessage), message.GetType());
            }
            Belsavel.Gate.GateProgressMessage[] items = ((ProtobufList<Belsavel.Gate.GateProgressMessage>) message).values;
            // A null values array writes no bytes, so on reading it comes back the same as an
            // empty list.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Gate.GateProgressMessage item = items[i];
                // Null elements are skipped, so positions shift on a round trip. For example, [a,
                // null, b] is written as two entries and reads back as [a, b].
                if (item == null)
                {
                    continue;
                }
                // WireType.String is the length-delimited wire type that nested messages use, and
                // it matches the length-prefixed frame that StartSubItem opens next.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem opens this element's frame and EndSubItem with the same token
                // closes it, so each field-1 header is followed by exactly one framed message. The
                // two calls must stay paired around the nested Write.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // Overload resolution on the element's static type picks the GateProgressMessage
                // writer, which writes that element's own fields inside the frame.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reverses the Write overload above. Field-1 entries come back as GateProgressMessage
        /// elements in wire order, and other fields are skipped. With message null, a new wrapper
        /// is built and returned.
        /// </summary>
        static Belsavel.Gate.GateProgressListMessage Read(Belsavel.Gate.GateProgressListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // The loop ends at the first zero header, the end of the enclosing sub-item or stream,
            // so only this wrapper's fields are read.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.Gate.GateProgressListMessage created = new Belsavel.Gate.GateProgressListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Skipping here keeps input with extra field numbers readable. For
                        // example, fields 4 and 1 give a wrapper with one element and no trace of
                        // field 4.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Gate.GateProgressListMessage created = new Belsavel.Gate.GateProgressListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Gate.GateProgressMessage[] items;
                        System.Collections.Generic.List<Belsavel.Gate.GateProgressMessage> buffer = new System.Collections.Generic.List<Belsavel.Gate.GateProgressMessage>();
                        // The run is tied to the number of the header that started it, which is
                        // always 1 in this branch.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            // The token must be handed back to EndSubItem after the element is
                            // read, or the reader stays inside the element's bounds.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Belsavel.Gate.GateProgressMessage item = Read(default(Belsavel.Gate.GateProgressMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The array is sized exactly to the run. For example, five consecutive
                        // field-1 entries give an array of length 5, in the order they were read.
                        items = new Belsavel.Gate.GateProgressMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Gate.GateProgressMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // Input with no fields still gives a non-null wrapper, so the value returned is always
            // usable by the caller.
            if (message == null)
            {
                Belsavel.Gate.GateProgressListMessage created = new Belsavel.Gate.GateProgressListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes the ItemMessage elements of an ItemListMessage as repeated field 1, in array
        /// order, leaving out null entries.
        /// </summary>
        static void Write(Belsavel.Items.ItemListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Checks exact type equality instead of assignability, so this overload writes only
            // ItemListMessage itself.
            if (message.GetType() != typeof(Belsavel.Items.ItemListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemListMessage), message.GetType());
            }
            Belsavel.Items.ItemMessage[] items = ((ProtobufList<Belsavel.Items.ItemMessage>) message).values;
            // A null array and an empty array both produce no output. Reading that output gives a
            // wrapper whose values are never set by the reader.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Items.ItemMessage item = items[i];
                // Skipping a null entry keeps the element writer from being called with null. An
                // array of three items with one null writes two entries.
                if (item == null)
                {
                    continue;
                }
                // The header and the sub-item frame belong together: every entry is written as
                // tag, length and body, in that order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The ItemMessage overload writes the element's fields, and StartSubItem then
                // EndSubItem settle the length prefix for them.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads an ItemListMessage, turning each field-1 sub-message into an ItemMessage. A
        /// message passed in has its values replaced, not extended.
        /// </summary>
        static Belsavel.Items.ItemListMessage Read(Belsavel.Items.ItemListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // A positive header is handled and the loop asks again; zero ends reading for this
            // wrapper.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        // The same creation step appears in each branch, so the wrapper exists
                        // whichever field comes first.
                        if (message == null)
                        {
                            Belsavel.Items.ItemListMessage created = new Belsavel.Items.ItemListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Items.ItemListMessage created = new Belsavel.Items.ItemListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Items.ItemMessage[] items;
                        System.Collections.Generic.List<Belsavel.Items.ItemMessage> buffer = new System.Collections.Generic.List<Belsavel.Items.ItemMessage>();
                        // Further headers are read only while they repeat this number, which keeps
                        // one unbroken run in one array.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each call reads a new ItemMessage from within the current sub-item
                            // bounds. Entries are independent even when their contents are equal.
                            Belsavel.Items.ItemMessage item = Read(default(Belsavel.Items.ItemMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The list is copied into an array of exactly its count. For example,
                        // fields 1, 1, 2, 1 give a run of two, field 2 skipped, then a run of one,
                        // and values ends as that single-item array.
                        items = new Belsavel.Items.ItemMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Items.ItemMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // An empty input gives a new, empty ItemListMessage instead of null.
            if (message == null)
            {
                Belsavel.Items.ItemListMessage created = new Belsavel.Items.ItemListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LimitedTimeEventListMessage: one length-delimited field-1 entry for each
        /// non-null LimitedTimeEventMessage, in array order.
        /// </summary>
        static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Calling GetType here also means a null message fails at once. A subclass instance
            // fails through ThrowUnexpectedSubtype before anything is written.
            if (message.GetType() != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage), message.GetType());
            }
            Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[] items = ((ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>) message).values;
            // Returning early with nothing written means the wrapper contributes no bytes of its
            // own beyond whatever framing the caller wrote around it.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventMessage item = items[i];
                // Null events are left out, so the entry count equals the non-null count, for
                // example 4 for an array of 5 holding one null.
                if (item == null)
                {
                    continue;
                }
                // Field 1 is the only field this writer emits, and it is the only field the Read
                // overload below maps.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // The frame for this event closes at EndSubItem, after the LimitedTimeEventMessage
                // writer finishes.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LimitedTimeEventListMessage. Each contiguous field-1 run becomes a new
        /// LimitedTimeEventMessage array, and other fields are skipped.
        /// </summary>
        static Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // Reading stops at the zero header that marks the end of this wrapper's bytes.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Unmapped field numbers are discarded whole, including their payloads.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[] items;
                        System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage> buffer = new System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>();
                        // Remembering the number lets TryReadFieldHeader gather the whole repeated
                        // run in the do-while below.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            // The sub-item bounds keep the nested event reader from reading past
                            // the end of its entry.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A null start value makes the event overload build each
                            // LimitedTimeEventMessage from scratch.
                            Belsavel.LimitedTimeEvents.LimitedTimeEventMessage item = Read(default(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // Values holds exactly the run just read. For example, two events read in
                        // a row give an array of length 2, in wire order.
                        items = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // A wrapper with no fields on the wire still comes back as an instance, never null.
            if (message == null)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LimitedTimeEventProgressListMessage as repeated field 1, with each non-null
        /// LimitedTimeEventProgressMessage framed as its own sub-message.
        /// </summary>
        static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // The exact-type test comes before any output, so a rejected subclass leaves nothing
            // half-written from this method.
            if (message.GetType() != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage), message.GetType());
            }
            Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[] items = ((ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>) message).values;
            // With values null the method writes nothing, the same output as for a zero-length
            // array.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage item = items[i];
                // A null progress entry is skipped, so the count read back can be smaller than the
                // array written.
                if (item == null)
                {
                    continue;
                }
                // Every entry gets its own header; entries are not packed, because messages cannot
                // use packed encoding.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // The token from StartSubItem is used once, in the matching EndSubItem after the
                // element's fields are written.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LimitedTimeEventProgressListMessage and returns it. A passed instance has its
        /// values array replaced by the field-1 run read here.
        /// </summary>
        static Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // Each pass handles one field; the pass that reads field 1 may consume a whole run of
            // them.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // SkipField uses the wire type from the header just read, so unknown
                        // payloads of any kind can be skipped.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[] items;
                        System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage> buffer = new System.Collections.Generic.List<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>();
                        // While the next header is field 1 again, the do-while keeps reading
                        // progress elements.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            // StartSubItem enters this entry's bytes, and EndSubItem returns the
                            // reader to the wrapper's own field stream.
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage item = Read(default(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The array length equals the number of entries in the run, for example 3
                        // for three consecutive field-1 headers.
                        items = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // The fallback instance is registered with NoteObject, the same way as in the field
            // branches.
            if (message == null)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage created = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LimitedTimeSpaceListMessage, one framed LimitedTimeSpaceMessage per non-null
        /// element, all under field 1.
        /// </summary>
        static void Write(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // A derived type is rejected because this overload encodes only the
            // LimitedTimeSpaceListMessage layout.
            if (message.GetType() != typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage), message.GetType());
            }
            Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage[] items = ((ProtobufList<Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage>) message).values;
            // No array means no entries. The reader then returns a wrapper whose values it never
            // assigned.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage item = items[i];
                // Null spaces are dropped. For example, [x, null] becomes a single entry and reads
                // back as [x].
                if (item == null)
                {
                    continue;
                }
                // The length-delimited header tells the reader that a byte length follows, which
                // StartSubItem then writes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LimitedTimeSpaceListMessage, building each LimitedTimeSpaceMessage from a
        /// field-1 sub-message.
        /// </summary>
        static Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage Read(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // A zero header ends the loop, leaving the reader positioned for the caller's
            // EndSubItem, if any.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage created = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Fields other than 1 are consumed and ignored.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage created = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage[] items;
                        System.Collections.Generic.List<Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage> buffer = new System.Collections.Generic.List<Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage>();
                        // The run continues only over headers equal to this number.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each space is read within its own sub-item bounds, starting from
                            // null so a new element is made.
                            Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage item = Read(default(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The run is fixed into an array. For example, four spaces in a row give
                        // values of length 4.
                        items = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // A LimitedTimeSpaceListMessage is returned even for input with no fields.
            if (message == null)
            {
                Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage created = new Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LootDropListMessage as repeated field 1. Each element is passed to the Write
        /// overload for the BaseLootDropMessage type declared by the array.
        /// </summary>
        static void Write(Belsavel.Loot.LootDropListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Only the exact LootDropListMessage type passes; the element check is separate and
            // belongs to the element writer.
            if (message.GetType() != typeof(Belsavel.Loot.LootDropListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootDropListMessage), message.GetType());
            }
            Belsavel.Loot.BaseLootDropMessage[] items = ((ProtobufList<Belsavel.Loot.BaseLootDropMessage>) message).values;
            // A null array writes nothing and reads back as an empty wrapper.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Loot.BaseLootDropMessage item = items[i];
                // Null drops are left out of the output, so the index of each later drop moves
                // down by one for every null before it.
                if (item == null)
                {
                    continue;
                }
                // Each drop entry is tagged field 1 with the length-delimited wire type.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                // The overload is chosen by the static type BaseLootDropMessage, whatever the
                // runtime type of the element.
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LootDropListMessage. Each field-1 entry is read with the BaseLootDropMessage
        /// overload, and the run is stored as a BaseLootDropMessage array.
        /// </summary>
        static Belsavel.Loot.LootDropListMessage Read(Belsavel.Loot.LootDropListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // The loop runs until the wrapper's bytes are used up, as signaled by a zero header.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootDropListMessage created = new Belsavel.Loot.LootDropListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Unknown fields are skipped before the next header is read.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootDropListMessage created = new Belsavel.Loot.LootDropListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Loot.BaseLootDropMessage[] items;
                        System.Collections.Generic.List<Belsavel.Loot.BaseLootDropMessage> buffer = new System.Collections.Generic.List<Belsavel.Loot.BaseLootDropMessage>();
                        // The run ends at the first header whose field number differs from this
                        // one.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The element overload starts from null and returns the drop it built
                            // within the sub-item bounds.
                            Belsavel.Loot.BaseLootDropMessage item = Read(default(Belsavel.Loot.BaseLootDropMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The array element type is BaseLootDropMessage, matching the values field
                        // used by the Write overload.
                        items = new Belsavel.Loot.BaseLootDropMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Loot.BaseLootDropMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // A LootDropListMessage is created when no field set one up earlier.
            if (message == null)
            {
                Belsavel.Loot.LootDropListMessage created = new Belsavel.Loot.LootDropListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LootEntryListMessage, one framed field-1 entry per non-null LootEntryMessage.
        /// </summary>
        static void Write(Belsavel.Loot.LootEntryListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Exact type match is required before the values are read.
            if (message.GetType() != typeof(Belsavel.Loot.LootEntryListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootEntryListMessage), message.GetType());
            }
            Belsavel.Loot.LootEntryMessage[] items = ((ProtobufList<Belsavel.Loot.LootEntryMessage>) message).values;
            // Empty and null arrays both result in no entries.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Loot.LootEntryMessage item = items[i];
                // Skipping nulls means a write of [e1, null, e2, null] produces two entries.
                if (item == null)
                {
                    continue;
                }
                // The header comes before StartSubItem so that the length prefix follows the tag.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LootEntryListMessage from field-1 sub-messages and skips any other field number.
        /// </summary>
        static Belsavel.Loot.LootEntryListMessage Read(Belsavel.Loot.LootEntryListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // Headers are read until zero, which ends this wrapper.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootEntryListMessage created = new Belsavel.Loot.LootEntryListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Skipping keeps the stream aligned on the next header after an unmapped
                        // field.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootEntryListMessage created = new Belsavel.Loot.LootEntryListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Loot.LootEntryMessage[] items;
                        System.Collections.Generic.List<Belsavel.Loot.LootEntryMessage> buffer = new System.Collections.Generic.List<Belsavel.Loot.LootEntryMessage>();
                        // This number fixes which headers continue the run.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each LootEntryMessage is read within its own sub-item and built from
                            // null.
                            Belsavel.Loot.LootEntryMessage item = Read(default(Belsavel.Loot.LootEntryMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The run's entries are stored in the order read. For example, two entries
                        // give an array of length 2.
                        items = new Belsavel.Loot.LootEntryMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Loot.LootEntryMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // An input with no fields yields an empty, non-null LootEntryListMessage.
            if (message == null)
            {
                Belsavel.Loot.LootEntryListMessage created = new Belsavel.Loot.LootEntryListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a LootPoolListMessage as repeated field 1 of length-delimited LootPoolMessage
        /// entries.
        /// </summary>
        static void Write(Belsavel.Loot.LootPoolListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Subclasses are rejected before any pool is written.
            if (message.GetType() != typeof(Belsavel.Loot.LootPoolListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootPoolListMessage), message.GetType());
            }
            Belsavel.Loot.LootPoolMessage[] items = ((ProtobufList<Belsavel.Loot.LootPoolMessage>) message).values;
            // A null values array contributes no bytes.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Loot.LootPoolMessage item = items[i];
                // Null pools are not written, so they do not survive a round trip.
                if (item == null)
                {
                    continue;
                }
                // All pool entries share field number 1.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a LootPoolListMessage, collecting consecutive field-1 entries as LootPoolMessage
        /// elements.
        /// </summary>
        static Belsavel.Loot.LootPoolListMessage Read(Belsavel.Loot.LootPoolListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // The zero header that marks the end of this wrapper's bytes ends reading.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootPoolListMessage created = new Belsavel.Loot.LootPoolListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Non-pool fields are consumed and discarded.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Loot.LootPoolListMessage created = new Belsavel.Loot.LootPoolListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Loot.LootPoolMessage[] items;
                        System.Collections.Generic.List<Belsavel.Loot.LootPoolMessage> buffer = new System.Collections.Generic.List<Belsavel.Loot.LootPoolMessage>();
                        // Consecutive headers with this number continue the current run.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each pool is built from null inside its own sub-item.
                            Belsavel.Loot.LootPoolMessage item = Read(default(Belsavel.Loot.LootPoolMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // For example, six pools read in a row give values of length 6.
                        items = new Belsavel.Loot.LootPoolMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Loot.LootPoolMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // An empty input still gives a LootPoolListMessage.
            if (message == null)
            {
                Belsavel.Loot.LootPoolListMessage created = new Belsavel.Loot.LootPoolListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }

        /// <summary>
        /// Writes a PuzzleItemRewardListMessage, one framed field-1 entry per non-null
        /// PuzzleItemRewardMessage, in array order.
        /// </summary>
        static void Write(Belsavel.Puzzle.PuzzleItemRewardListMessage message, ProtoBuf.ProtoWriter writer)
        {
            // Only PuzzleItemRewardListMessage itself is accepted, not a subclass.
            if (message.GetType() != typeof(Belsavel.Puzzle.PuzzleItemRewardListMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.PuzzleItemRewardListMessage), message.GetType());
            }
            Belsavel.Puzzle.PuzzleItemRewardMessage[] items = ((ProtobufList<Belsavel.Puzzle.PuzzleItemRewardMessage>) message).values;
            // With no array, nothing is written and the method returns at once.
            if (items == null)
            {
                return;
            }
            for (int i = 0; (i < items.Length); i++)
            {
                Belsavel.Puzzle.PuzzleItemRewardMessage item = items[i];
                // A null reward is skipped. Three rewards with one null produce two entries.
                if (item == null)
                {
                    continue;
                }
                // Each reward is tagged field 1 with the length-delimited wire type, which matches
                // what the Read overload below expects.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a PuzzleItemRewardListMessage. Each contiguous field-1 run becomes the values
        /// array, and unknown fields are skipped.
        /// </summary>
        static Belsavel.Puzzle.PuzzleItemRewardListMessage Read(Belsavel.Puzzle.PuzzleItemRewardListMessage message, ProtoBuf.ProtoReader reader)
        {
            var field = default(int);
            // Each header is read, handled, and followed by the next until the zero end marker.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    default:
                    {
                        if (message == null)
                        {
                            Belsavel.Puzzle.PuzzleItemRewardListMessage created = new Belsavel.Puzzle.PuzzleItemRewardListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        // Unknown fields are skipped whole so that the next header can be read.
                        reader.SkipField();
                        break;
                    }
                    case 1:
                    {
                        if (message == null)
                        {
                            Belsavel.Puzzle.PuzzleItemRewardListMessage created = new Belsavel.Puzzle.PuzzleItemRewardListMessage();
                            ProtoBuf.ProtoReader.NoteObject(created, reader);
                            message = created;
                        }
                        Belsavel.Puzzle.PuzzleItemRewardMessage[] items;
                        System.Collections.Generic.List<Belsavel.Puzzle.PuzzleItemRewardMessage> buffer = new System.Collections.Generic.List<Belsavel.Puzzle.PuzzleItemRewardMessage>();
                        // Only headers that repeat this number extend the run.
                        var fieldNumber = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each reward is read from null within its sub-item bounds.
                            Belsavel.Puzzle.PuzzleItemRewardMessage item = Read(default(Belsavel.Puzzle.PuzzleItemRewardMessage), reader);
                            ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            buffer.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // The run becomes an exact-length array. For example, two rewards in a row
                        // give values of length 2.
                        items = new Belsavel.Puzzle.PuzzleItemRewardMessage[buffer.Count];
                        buffer.CopyTo(items, 0);
                        if (items != null)
                        {
                            ((ProtobufList<Belsavel.Puzzle.PuzzleItemRewardMessage>) message).values = items;
                        }
                        break;
                    }
                }
            }
            // A wrapper with no fields is still returned as a new PuzzleItemRewardListMessage
            // instead of null.
            if (message == null)
            {
                Belsavel.Puzzle.PuzzleItemRewardListMessage created = new Belsavel.Puzzle.PuzzleItemRewardListMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
    }
}
