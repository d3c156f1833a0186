/*
 * Serializes and deserializes several dictionary message types with protobuf-net's ProtoWriter and
 * ProtoReader, storing each as two repeated fields: keys in field 1 and values in field 2, taken
 * from and put back into the parallel keys and values arrays of the ProtobufDictionary base. Each
 * Write calls BeforeProtbufSerialize, rejects any runtime subtype, then writes all keys followed
 * by all values. Each Read creates the message lazily, collects each field into a List, stores it
 * as an array, and calls AfterProtobufDeserialize before returning. Integer fields are written
 * unpacked but read in packed or unpacked form. Message-valued entries are nested as
 * length-prefixed sub-items handled by the Write or Read overload for the element type, and
 * unknown fields are skipped.
 */
using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    /// <summary>
    /// Custom type model.
    /// Unfortanately, protobuf-net can't properly derive serializers for all objects that go over the wire.
    /// Because of how protobuf-net is hooked in, we need to use a custom TypeModel in order to implement missing
    /// serializers and deserializers.
    /// </summary>
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes field 1 for every key, then field 2 for every value, each unpacked.
        /// BeforeProtbufSerialize runs before the type check and before either array is read, so
        /// whatever it leaves in keys and values is what gets written. Example: keys {"a","b"} with
        /// values {5,9} produce header 1 "a", header 1 "b", header 2 5, header 2 9.
        /// </summary>
        private static void Write(StringToIntDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<string, int>)obj).BeforeProtbufSerialize();
            // The runtime type must equal StringToIntDictionaryMessage exactly, so a derived
            // instance is rejected instead of being written with only the base layout of fields 1
            // and 2.
            global::System.Type type = ((global::System.Object)obj).GetType();
            if ((((global::System.Object)type) != ((global::System.Object)typeof(StringToIntDictionaryMessage))))
            {
                // ThrowUnexpectedSubtype raises an exception, so nothing is written for a rejected
                // subtype.
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringToIntDictionaryMessage), type);
            }
            // A null keys array writes no field 1. An empty array writes nothing either, so the
            // reader cannot tell the two apart.
            string[] keys = ((ProtobufDictionary<string, int>)obj).keys;
            if ((keys != null))
            {
                string[] s0 = keys;
                int i1 = s0.Length;
                for (int i0 = 0; (i0 < i1); i0 = (i0 + 1))
                {
                    string _keys0 = ((string[])s0)[i0];
                    // A null key writes nothing, so the number of field-1 entries equals the
                    // number of non-null keys, not keys.Length.
                    if ((_keys0 == null))
                    {
                        continue;
                    }
                    // Each key gets its own header of wire type String, followed by the
                    // length-prefixed UTF-8 text. Strings have no packed form.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(_keys0, dest);
                }
            }
            // The values array is read only after every key has been written, so all field-2
            // entries follow all field-1 entries in the output.
            int[] values = ((ProtobufDictionary<string, int>)obj).values;
            if ((values != null))
            {
                int[] i2 = values;
                int i4 = i2.Length;
                for (int i3 = 0; (i3 < i4); i3 = (i3 + 1))
                {
                    // Ints cannot be null, so every element is written, zeros included. Each one
                    // gets its own field-2 header of wire type Variant rather than sharing one
                    // packed block.
                    int _values0 = ((int[])i2)[i3];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_values0, dest);
                }
            }
        }

        /// <summary>
        /// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or of
        /// the enclosing sub-item. A non-null obj is filled in place: fields present on the wire
        /// replace its arrays, and fields absent leave them untouched. A null obj is created on the
        /// first field seen, or after the loop if there were none, so the result is never null.
        /// </summary>
        private static StringToIntDictionaryMessage Read(StringToIntDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            // The field number picks the branch. The wire type is checked only where two encodings
            // are accepted.
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            // The instance is built only once a field arrives, and NoteObject
                            // registers it with the reader at once, before any of its content is
                            // read. Every case repeats this guard, so whichever field comes first
                            // creates the object.
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            // The field number is kept so the do-while consumes only a run of
                            // back-to-back field-1 headers. When the next header has another
                            // number, TryReadFieldHeader returns false and leaves that header for
                            // the outer loop.
                            global::System.Collections.Generic.List<string> _keys0 = new global::System.Collections.Generic.List<string>();
                            int _keys0_fieldNumber = source.FieldNumber;
                            // A do-while is used because the header that led here already precedes
                            // the first string. Three field-1 headers in a row give a
                            // three-element list in one pass.
                            do
                            {
                                _keys0.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            string[] _keys1;
                            // The run is copied into a new array of exactly the counted size. If
                            // field 1 appears again after some other field, that later run builds
                            // a new array that replaces this one instead of extending it.
                            _keys1 = new string[_keys0.Count];
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<string, int>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<int> _values0 = new global::System.Collections.Generic.List<int>();
                            // Field 2 holds ints, which may arrive unpacked, with one Variant
                            // header per value, or packed, with one String-typed header wrapping
                            // all the varints. The wire type of the current header picks the
                            // branch. Write above produces only the unpacked form, but both are
                            // accepted.
                            if ((source.WireType != global::ProtoBuf.WireType.String))
                            {
                                // Unpacked form uses the same consecutive-run loop as the keys,
                                // with one varint per header.
                                int _values0_fieldNumber = source.FieldNumber;
                                do
                                {
                                    _values0.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(_values0_fieldNumber));
                            }
                            else
                            {
                                // Packed form: StartSubItem reads the length prefix and bounds the
                                // reader to that span, and HasSubValue turns false once the span
                                // is used up. A block of length 3 holding bytes 01 02 03 yields
                                // {1, 2, 3}.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source) != false))
                                {
                                    _values0.Add(source.ReadInt32());
                                }
                                // EndSubItem takes the token from the matching StartSubItem and
                                // returns reading to the enclosing message. The pair must stay
                                // together and in this order.
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            int[] _values1;
                            // Keys and values are assigned separately, and this method never
                            // compares their lengths.
                            _values1 = new int[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<string, int>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            // Any other field number is stepped over by SkipField, which uses the
                            // header's wire type to find the value's extent, so fields this reader
                            // has no case for do not stop the read. The instance is still created
                            // first, so a message made only of unknown fields yields a non-null
                            // result.
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // obj is still null here only when the span held no fields at all, such as a
            // zero-length sub-item, and a fresh registered instance is returned instead of null.
            // AfterProtobufDeserialize then runs once per call, after the loop, so it sees keys
            // and values in their final state.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<string, int>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Uses the same order, hook and type check as the string-to-int writer, but the values are
        /// strings too. Both fields are length-delimited, and nulls are dropped from both arrays.
        /// </summary>
        private static void Write(StringToStringDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<string, string>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            if ((((global::System.Object)type) != ((global::System.Object)typeof(StringToStringDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(StringToStringDictionaryMessage), type);
            }
            string[] keys = ((ProtobufDictionary<string, string>)obj).keys;
            if ((keys != null))
            {
                string[] s0 = keys;
                int i1 = s0.Length;
                for (int i0 = 0; (i0 < i1); i0 = (i0 + 1))
                {
                    string _keys0 = ((string[])s0)[i0];
                    // Null keys are skipped here, independently of any null in values.
                    if ((_keys0 == null))
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(_keys0, dest);
                }
            }
            string[] values = ((ProtobufDictionary<string, string>)obj).values;
            if ((values != null))
            {
                string[] i2 = values;
                int i4 = i2.Length;
                for (int i3 = 0; (i3 < i4); i3 = (i3 + 1))
                {
                    string _values0 = ((string[])i2)[i3];
                    // Keys and values are filtered separately. With keys {"a","b"} and values
                    // {null,"y"}, the output holds two field-1 entries but only one field-2 entry.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    // Values use field 2 with the same String framing as keys, so only the field
                    // number tells them apart.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(_values0, dest);
                }
            }
        }

        /// <summary>
        /// Works like the string-to-int reader, except that field 2 has no packed branch. Strings
        /// always arrive one per length-delimited header, so both fields use the same
        /// consecutive-run loop.
        /// </summary>
        private static StringToStringDictionaryMessage Read(StringToStringDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<string> _keys0 = new global::System.Collections.Generic.List<string>();
                            // Back-to-back field-1 headers are merged into one list, and a later
                            // separate run replaces the keys array.
                            int _keys0_fieldNumber = source.FieldNumber;
                            do
                            {
                                _keys0.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            string[] _keys1;
                            _keys1 = new string[_keys0.Count];
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<string, string>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<string> _values0 = new global::System.Collections.Generic.List<string>();
                            // Each field-2 header carries one string, and the loop stops at the
                            // first header with a different number.
                            int _values0_fieldNumber = source.FieldNumber;
                            do
                            {
                                _values0.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(_values0_fieldNumber));
                            string[] _values1;
                            // Reaching this case means the do-while has read at least one string,
                            // so this array always has length one or more.
                            _values1 = new string[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<string, string>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            // Unrecognised fields are stepped over, and keys and values stay as
                            // they were.
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // Input with no fields still yields a new instance, and AfterProtobufDeserialize runs
            // on it with arrays this method never assigned.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<string, string>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes an int-keyed dictionary whose values are nested ActiveOrdersDictionaryMessage
        /// messages. Keys go out as unpacked varints in field 1, and each non-null value goes out
        /// as a length-delimited sub-message in field 2. BeforeProtbufSerialize and the exact-type
        /// check come first, as in the string-keyed writers.
        /// </summary>
        private static void Write(global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            // The exact type is required, so a subclass is never written with only these two
            // fields.
            if ((((global::System.Object)type) != ((global::System.Object)typeof(global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage), type);
            }
            // Int keys cannot be null, so every element is written. For example, keys {4, 0, -1}
            // give three field-1 entries.
            int[] keys = ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).keys;
            if ((keys != null))
            {
                int[] i0 = keys;
                int i2 = i0.Length;
                for (int i1 = 0; (i1 < i2); i1 = (i1 + 1))
                {
                    int _keys0 = ((int[])i0)[i1];
                    // Each key gets one Variant header. The matching reader accepts this unpacked
                    // form and also a packed block.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_keys0, dest);
                }
            }
            global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[] values = ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).values;
            if ((values != null))
            {
                global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[] i3 = values;
                int i5 = i3.Length;
                for (int i4 = 0; (i4 < i5); i4 = (i4 + 1))
                {
                    global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage _values0 = ((global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[])i3)[i4];
                    // A null value is skipped entirely, and no empty sub-message is written in its
                    // place.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    // A sub-message is framed by a String-typed header, then StartSubItem to open
                    // the length-delimited span, then the Write overload for the element type to
                    // fill it, then EndSubItem with the token from its own StartSubItem to close
                    // it. These calls must stay in this order and in pairs.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(((global::System.Object)(_values0)), dest);
                    // Overload resolution on the static element type selects the Write that fills
                    // the sub-message body.
                    Write(_values0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Rebuilds the int-to-ActiveOrdersDictionaryMessage dictionary. Field 1 yields int keys in
        /// packed or unpacked form, field 2 yields one nested message per header, and unknown
        /// fields are skipped. Lazy creation, the empty-input fallback and the final
        /// AfterProtobufDeserialize call follow the string-keyed readers.
        /// </summary>
        private static global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage Read(global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<int> _keys0 = new global::System.Collections.Generic.List<int>();
                            // Both int encodings are accepted for keys. A header of wire type
                            // String starts a packed block, and anything else is read as one
                            // varint per header.
                            if ((source.WireType != global::ProtoBuf.WireType.String))
                            {
                                int _keys0_fieldNumber = source.FieldNumber;
                                do
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            }
                            else
                            {
                                // Packed keys: for a field-1 header of wire type String with
                                // length 2 and bytes 0A 14, the loop reads 10 and 20, and then
                                // HasSubValue stops at the end of the span.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source) != false))
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                // Closing the packed span returns the reader to the outer message,
                                // so the next ReadFieldHeader sees the following field.
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            int[] _keys1;
                            _keys1 = new int[_keys0.Count];
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage> _values0 = new global::System.Collections.Generic.List<global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>();
                            // All back-to-back field-2 headers are read in one pass, one
                            // sub-message per header.
                            int _values0_fieldNumber = source.FieldNumber;
                            do
                            {
                                // Each entry is bounded by StartSubItem, read into a fresh
                                // instance because the target passed is null, and closed by
                                // EndSubItem before the next header is tried. The nested Read
                                // therefore cannot run past the entry's own length.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage _item = Read(((global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage)null), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                // Items are added in wire order, so values[i] is the i-th field-2
                                // entry read.
                                _values0.Add(_item);
                            }
                            while (source.TryReadFieldHeader(_values0_fieldNumber));
                            global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[] _values1;
                            _values1 = new global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // The no-fields fallback applies here too, so the caller always gets an instance back.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<int, global::Belsavel.OrderBoard.ActiveOrdersDictionaryMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Has the same shape as the active-orders writer, with UserExpansionMessage as the value
        /// type: keys as field-1 varints and non-null values as field-2 sub-messages.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.UserExpansionDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            if ((((global::System.Object)type) != ((global::System.Object)typeof(global::Belsavel.CellBoard.UserExpansionDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.UserExpansionDictionaryMessage), type);
            }
            int[] keys = ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).keys;
            if ((keys != null))
            {
                int[] i0 = keys;
                int i2 = i0.Length;
                for (int i1 = 0; (i1 < i2); i1 = (i1 + 1))
                {
                    // Each key is written with its own header, so a dictionary with three keys
                    // costs three field-1 headers.
                    int _keys0 = ((int[])i0)[i1];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_keys0, dest);
                }
            }
            global::Belsavel.CellBoard.UserExpansionMessage[] values = ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).values;
            if ((values != null))
            {
                global::Belsavel.CellBoard.UserExpansionMessage[] i3 = values;
                int i5 = i3.Length;
                for (int i4 = 0; (i4 < i5); i4 = (i4 + 1))
                {
                    global::Belsavel.CellBoard.UserExpansionMessage _values0 = ((global::Belsavel.CellBoard.UserExpansionMessage[])i3)[i4];
                    // Null entries in values are dropped, so a reader gets back only as many
                    // values as there were non-null elements.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem receives the element along with the writer, and EndSubItem must
                    // be given the returned token once the element's Write has finished.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(((global::System.Object)(_values0)), dest);
                    Write(_values0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads the int-to-UserExpansionMessage dictionary with the same field rules as the
        /// active-orders reader. Only the element type of field 2 differs.
        /// </summary>
        private static global::Belsavel.CellBoard.UserExpansionDictionaryMessage Read(global::Belsavel.CellBoard.UserExpansionDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserExpansionDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<int> _keys0 = new global::System.Collections.Generic.List<int>();
                            // Keys may come packed, with wire type String, or one varint per
                            // header, and both forms fill the same list.
                            if ((source.WireType != global::ProtoBuf.WireType.String))
                            {
                                int _keys0_fieldNumber = source.FieldNumber;
                                do
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            }
                            else
                            {
                                // Packed keys are read until the length-delimited span is used up,
                                // and then the span is closed.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source) != false))
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            int[] _keys1;
                            // A packed block of length zero leads to an empty keys array. The
                            // unpacked path always reads at least one key.
                            _keys1 = new int[_keys0.Count];
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserExpansionDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<global::Belsavel.CellBoard.UserExpansionMessage> _values0 = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.UserExpansionMessage>();
                            // The loop stops at the first header whose number is not 2.
                            int _values0_fieldNumber = source.FieldNumber;
                            do
                            {
                                // Passing null as the target makes every UserExpansionMessage a
                                // new object rather than a merge into an earlier one.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::Belsavel.CellBoard.UserExpansionMessage _item = Read(((global::Belsavel.CellBoard.UserExpansionMessage)null), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                _values0.Add(_item);
                            }
                            while (source.TryReadFieldHeader(_values0_fieldNumber));
                            global::Belsavel.CellBoard.UserExpansionMessage[] _values1;
                            _values1 = new global::Belsavel.CellBoard.UserExpansionMessage[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserExpansionDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            // Unknown fields are skipped, and the instance is already created, so
                            // the returned value is never null.
                            source.SkipField();
                            continue;
                        }
                }
            }
            // This fallback covers input with no fields at all.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.CellBoard.UserExpansionDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserExpansionMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes the int-to-UserGlobalCraftQueueMessage dictionary. It calls
        /// BeforeProtbufSerialize, checks the exact type, writes every key as an unpacked field-1
        /// varint, then writes each non-null value as a field-2 sub-message.
        /// </summary>
        private static void Write(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            if ((((global::System.Object)type) != ((global::System.Object)typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage), type);
            }
            // Keys are taken from the base-class array only after BeforeProtbufSerialize has run.
            int[] keys = ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).keys;
            if ((keys != null))
            {
                int[] i0 = keys;
                int i2 = i0.Length;
                for (int i1 = 0; (i1 < i2); i1 = (i1 + 1))
                {
                    int _keys0 = ((int[])i0)[i1];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_keys0, dest);
                }
            }
            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[] values = ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).values;
            if ((values != null))
            {
                global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[] i3 = values;
                int i5 = i3.Length;
                for (int i4 = 0; (i4 < i5); i4 = (i4 + 1))
                {
                    global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage _values0 = ((global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[])i3)[i4];
                    // Skipping nulls means Write below is only ever called with a non-null
                    // element.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    // The value header uses field 2 with wire type String, because each element is
                    // a length-prefixed sub-message.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(((global::System.Object)(_values0)), dest);
                    Write(_values0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads the int-to-UserGlobalCraftQueueMessage dictionary, handling fields the same way as
        /// the other int-keyed readers.
        /// </summary>
        private static global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage Read(global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<int> _keys0 = new global::System.Collections.Generic.List<int>();
                            // Packed and unpacked key encodings are both accepted.
                            if ((source.WireType != global::ProtoBuf.WireType.String))
                            {
                                int _keys0_fieldNumber = source.FieldNumber;
                                do
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            }
                            else
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source) != false))
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            int[] _keys1;
                            _keys1 = new int[_keys0.Count];
                            // The new keys array replaces any earlier one on obj, including one
                            // already present when obj was passed in non-null.
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage> _values0 = new global::System.Collections.Generic.List<global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>();
                            // One UserGlobalCraftQueueMessage is read for each consecutive field-2
                            // header.
                            int _values0_fieldNumber = source.FieldNumber;
                            do
                            {
                                // The reader is bounded to each element's span while the nested
                                // Read runs, and EndSubItem then moves past it.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage _item = Read(((global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)null), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                _values0.Add(_item);
                            }
                            while (source.TryReadFieldHeader(_values0_fieldNumber));
                            global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[] _values1;
                            _values1 = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            // Unknown fields are skipped without changing keys or values.
                            source.SkipField();
                            continue;
                        }
                }
            }
            // A message with no fields still produces a registered instance.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<int, global::Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes the int-to-UserItemMessage dictionary in the same layout as the other int-keyed
        /// writers: field 1 as unpacked varints, and field 2 as length-delimited sub-messages for
        /// non-null values.
        /// </summary>
        private static void Write(global::Belsavel.CellBoard.UserItemDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            // A subtype of UserItemDictionaryMessage is rejected before anything is written.
            if ((((global::System.Object)type) != ((global::System.Object)typeof(global::Belsavel.CellBoard.UserItemDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.UserItemDictionaryMessage), type);
            }
            int[] keys = ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).keys;
            if ((keys != null))
            {
                int[] i0 = keys;
                int i2 = i0.Length;
                for (int i1 = 0; (i1 < i2); i1 = (i1 + 1))
                {
                    int _keys0 = ((int[])i0)[i1];
                    // Every int key is written, negative values and zero included.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_keys0, dest);
                }
            }
            global::Belsavel.CellBoard.UserItemMessage[] values = ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).values;
            if ((values != null))
            {
                global::Belsavel.CellBoard.UserItemMessage[] i3 = values;
                int i5 = i3.Length;
                for (int i4 = 0; (i4 < i5); i4 = (i4 + 1))
                {
                    global::Belsavel.CellBoard.UserItemMessage _values0 = ((global::Belsavel.CellBoard.UserItemMessage[])i3)[i4];
                    // A null UserItemMessage writes nothing for that slot.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    // The token from StartSubItem is handed back to EndSubItem after the nested
                    // Write, which is how the sub-message's length gets recorded.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(((global::System.Object)(_values0)), dest);
                    Write(_values0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads the int-to-UserItemMessage dictionary. A non-null obj is updated in place and
        /// returned, and a null one is created on demand.
        /// </summary>
        private static global::Belsavel.CellBoard.UserItemDictionaryMessage Read(global::Belsavel.CellBoard.UserItemDictionaryMessage obj, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                switch (num)
                {
                    case 1:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserItemDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<int> _keys0 = new global::System.Collections.Generic.List<int>();
                            // The wire type decides between a packed block of keys and one varint
                            // per header.
                            if ((source.WireType != global::ProtoBuf.WireType.String))
                            {
                                int _keys0_fieldNumber = source.FieldNumber;
                                do
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(_keys0_fieldNumber));
                            }
                            else
                            {
                                // Packed keys are collected until HasSubValue reports the span is
                                // exhausted.
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source) != false))
                                {
                                    _keys0.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                            int[] _keys1;
                            _keys1 = new int[_keys0.Count];
                            // Unpacked runs always yield at least one key, while a packed block
                            // may yield none.
                            _keys0.CopyTo(_keys1, 0);
                            _keys1 = _keys1;
                            if ((_keys1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).keys = _keys1;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserItemDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            global::System.Collections.Generic.List<global::Belsavel.CellBoard.UserItemMessage> _values0 = new global::System.Collections.Generic.List<global::Belsavel.CellBoard.UserItemMessage>();
                            // The field number is kept so only consecutive field-2 entries join
                            // this run.
                            int _values0_fieldNumber = source.FieldNumber;
                            do
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each UserItemMessage is read into a new instance within its own
                                // length-bounded span.
                                global::Belsavel.CellBoard.UserItemMessage _item = Read(((global::Belsavel.CellBoard.UserItemMessage)null), source);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                _values0.Add(_item);
                            }
                            while (source.TryReadFieldHeader(_values0_fieldNumber));
                            global::Belsavel.CellBoard.UserItemMessage[] _values1;
                            _values1 = new global::Belsavel.CellBoard.UserItemMessage[_values0.Count];
                            _values0.CopyTo(_values1, 0);
                            _values1 = _values1;
                            if ((_values1 != null))
                            {
                                ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).values = _values1;
                            }
                            continue;
                        }
                    default:
                        {
                            if ((((global::System.Object)obj) == null))
                            {
                                obj = new global::Belsavel.CellBoard.UserItemDictionaryMessage();
                                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // This fallback runs when no fields were present, so null is never returned.
            if ((((global::System.Object)obj) == null))
            {
                obj = new global::Belsavel.CellBoard.UserItemDictionaryMessage();
                global::ProtoBuf.ProtoReader.NoteObject(((global::System.Object)(obj)), source);
            }
            ((ProtobufDictionary<int, global::Belsavel.CellBoard.UserItemMessage>)obj).AfterProtobufDeserialize();
            // The returned reference is the obj that was passed in, if any, or otherwise the
            // instance created above.
            return obj;
        }

        /// <summary>
        /// Writes the int-to-UserRewardedVideoAdsRewardSequenceDataMessage dictionary in the shared
        /// layout. It calls BeforeProtbufSerialize first and checks the exact type, then writes
        /// keys as unpacked field-1 varints and each non-null value as a length-delimited field-2
        /// sub-message.
        /// </summary>
        private static void Write(global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage obj, global::ProtoBuf.ProtoWriter dest)
        {
            ((ProtobufDictionary<int, global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).BeforeProtbufSerialize();
            global::System.Type type = ((global::System.Object)obj).GetType();
            // The exact runtime type is required, and any subclass throws before output begins.
            if ((((global::System.Object)type) != ((global::System.Object)typeof(global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage))))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage), type);
            }
            int[] keys = ((ProtobufDictionary<int, global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).keys;
            if ((keys != null))
            {
                int[] i0 = keys;
                int i2 = i0.Length;
                for (int i1 = 0; (i1 < i2); i1 = (i1 + 1))
                {
                    // Ints have no null to skip, so every key is written.
                    int _keys0 = ((int[])i0)[i1];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(_keys0, dest);
                }
            }
            global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage[] values = ((ProtobufDictionary<int, global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).values;
            if ((values != null))
            {
                global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage[] i3 = values;
                int i5 = i3.Length;
                for (int i4 = 0; (i4 < i5); i4 = (i4 + 1))
                {
                    global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage _values0 = ((global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage[])i3)[i4];
                    // Null values are skipped, so only real elements reach the nested Write.
                    if ((_values0 == null))
                    {
                        continue;
                    }
                    // A field-2 header of wire type String comes first, then the element is framed
                    // by StartSubItem and EndSubItem around its own Write.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(((global::System.Object)(_values0)), dest);
                    Write(_values0, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
