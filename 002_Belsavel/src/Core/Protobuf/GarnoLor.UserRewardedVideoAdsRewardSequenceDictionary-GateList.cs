/*
 * Converts several game data containers to and from the protobuf wire format through protobuf-net
 * reader and writer routines on a partial TypeModel subclass. Dictionary-style containers keep a
 * keys array sent as field 1 and a values array sent as field 2. List-style containers use a
 * single values array in field 1. The dictionary writers call BeforeProtbufSerialize first and the
 * dictionary readers call AfterProtobufDeserialize last, so the container's own hooks bracket each
 * transfer; the list types have no such hooks here. Nested message elements go through the
 * matching Write or Read overload, wrapped in sub-item tokens, and readers create their target
 * lazily, skip unknown fields and accept both packed and unpacked integers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Fills obj, or a new instance when obj is null, from the current message's fields until
        /// ReadFieldHeader returns 0 at the message end. Field 1 becomes the Int32 keys array and
        /// field 2 the array of sequence data messages, and AfterProtobufDeserialize runs once
        /// every field is in. Passing an existing obj merges into it: fields absent from the stream
        /// leave its arrays untouched.
        /// </summary>
        private static Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage Read(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage obj, ProtoReader source)
        {
            int fieldNumber;
            // The header read also sets source.FieldNumber and source.WireType, which the cases
            // below consult. A zero result means the end of this message or of the enclosing
            // sub-item, so the loop cannot run past a nested message's length.
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        // The instance is created and registered with NoteObject on the first
                        // field that arrives, before any value is read into it, so the reader
                        // knows the object before any nested reads run.
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage(), source);
                        {
                            List<Int32> repeated = new List<Int32>();
                            // Accepts both protobuf encodings of a repeated integer. Wire type
                            // String means a packed block, which is a length prefix followed by
                            // bare varints, while Variant means one header per element. Keys 3 and
                            // 7 arrive packed as bytes 0A 02 03 07 or unpacked as 08 03 08 07, and
                            // both yield {3, 7}.
                            if (source.WireType == WireType.String)
                            {
                                // The token bounds the packed block by its length prefix.
                                // HasSubValue turns false when those bytes are used up, and
                                // EndSubItem closes the block so the outer header loop resumes
                                // right after it.
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source))
                                    repeated.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                // In unpacked form the loop has already consumed the first
                                // element's header, so the do-while reads that value first.
                                // TryReadFieldHeader then consumes the next header only if it
                                // carries the same field number; a different header is left for
                                // the outer loop, so only an adjacent run is gathered here.
                                int field = source.FieldNumber;
                                do
                                {
                                    repeated.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            // The gathered run is copied into an exact-size array that replaces
                            // the keys wholesale, so a second, non-adjacent run of field 1
                            // overwrites the earlier keys instead of adding to them. An empty
                            // packed block gives a zero-length array.
                            Int32[] values = new Int32[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).keys = values;
                        }
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage(), source);
                        {
                            List<Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage> repeated = new List<Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>();
                            // Each element of field 2 is a length-delimited nested message.
                            // Messages have no packed form, so only the header-per-element loop is
                            // used.
                            int field = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Passing null makes the nested Read build a fresh element. The
                                // enclosing sub-item token limits it to that element's bytes, so
                                // its own header loop stops at the element's end.
                                Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage item = GarnoLor.Read((Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage)null, source);
                                ProtoReader.EndSubItem(token, source);
                                repeated.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                            Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage[] values = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).values = values;
                        }
                        break;
                    // An unknown field number still causes the instance to be created, and then
                    // the field is skipped, so data carrying extra fields still loads. SkipField
                    // uses the current wire type to know how many bytes to pass over.
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage(), source);
                        source.SkipField();
                        break;
                }
            // A message with no fields at all still yields a registered instance, and the
            // after-deserialize hook runs on it with keys and values not assigned by this method.
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage(), source);
            ((ProtobufDictionary<Int32, Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes the string-to-Int64 container. BeforeProtbufSerialize runs first, then every
        /// non-null key goes out as field 1 and every value as field 2, with all keys written
        /// before any value. A null array writes nothing.
        /// </summary>
        private static void Write(Belsavel.UserStat.UserStatSubkeyDictionaryMessage obj, ProtoWriter dest)
        {
            ((ProtobufDictionary<String, Int64>)obj).BeforeProtbufSerialize();
            // Only the exact type is accepted, and a derived instance makes ThrowUnexpectedSubtype
            // throw. Here that check happens after the before-serialize hook has already run.
            if (obj.GetType() != typeof(Belsavel.UserStat.UserStatSubkeyDictionaryMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.UserStat.UserStatSubkeyDictionaryMessage), obj.GetType());
            {
                String[] value = ((ProtobufDictionary<String, Int64>)obj).keys;
                if (value != null)
                    foreach (String item in value)
                    {
                        // A null string has no wire form, so null keys are passed over, and the
                        // written key count drops by one for each of them.
                        if (item == null)
                            continue;
                        // Field 1 with wire type String is tag byte 0A, followed by the UTF-8 byte
                        // length and then the bytes, so "ab" becomes 0A 02 61 62.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        ProtoWriter.WriteString(item, dest);
                    }
            }

            {
                Int64[] value = ((ProtobufDictionary<String, Int64>)obj).values;
                if (value != null)
                    foreach (Int64 item in value)
                    {
                        // Values are written unpacked with one header per element: tag 10, then a
                        // varint. For example, 300 becomes 10 AC 02, and a negative value takes
                        // ten varint bytes. The reader below accepts both this form and the packed
                        // form.
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                        ProtoWriter.WriteInt64(item, dest);
                    }
            }

        }

        /// <summary>
        /// Reads the string-to-Int64 container. Field 1 supplies the string keys and field 2 the
        /// Int64 values, each run replacing its array, and then AfterProtobufDeserialize finishes
        /// the object.
        /// </summary>
        private static Belsavel.UserStat.UserStatSubkeyDictionaryMessage Read(Belsavel.UserStat.UserStatSubkeyDictionaryMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(), source);
                        {
                            List<String> repeated = new List<String>();
                            // Strings are length-delimited and have no packed form, so only the
                            // header-per-element loop exists for keys.
                            int field = source.FieldNumber;
                            do
                            {
                                repeated.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(field));
                            String[] values = new String[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<String, Int64>)obj).keys = values;
                        }
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(), source);
                        {
                            List<Int64> repeated = new List<Int64>();
                            // Int64 values come either packed under wire type String or as one
                            // varint per header. Both fill the same list, so the unpacked output
                            // of Write above reads back the same as a packed block.
                            if (source.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source))
                                    repeated.Add(source.ReadInt64());
                                ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                int field = source.FieldNumber;
                                do
                                {
                                    repeated.Add(source.ReadInt64());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            // The values are copied to an exact-size array. A value run read here
                            // replaces, rather than extends, any values assigned earlier in this
                            // message.
                            Int64[] values = new Int64[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<String, Int64>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage(), source);
            ((ProtobufDictionary<String, Int64>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Serializes the Int32-to-tutorial-progress container after its before-serialize hook.
        /// Keys go out as unpacked varints in field 1, then each non-null progress message as a
        /// length-delimited field 2 entry.
        /// </summary>
        private static void Write(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage obj, ProtoWriter dest)
        {
            ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).BeforeProtbufSerialize();
            if (obj.GetType() != typeof(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage), obj.GetType());
            {
                // Int32 keys go out as field 1 varints with one header each, so key 5 is 08 05,
                // while a negative key is sign-extended to a ten-byte varint.
                Int32[] value = ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).keys;
                if (value != null)
                    foreach (Int32 item in value)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(item, dest);
                    }
            }

            {
                Belsavel.Tutorials.UserTutorialProgressMessage[] value = ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).values;
                if (value != null)
                    foreach (Belsavel.Tutorials.UserTutorialProgressMessage item in value)
                    {
                        // Null progress entries are skipped, and nothing is written for them.
                        if (item == null)
                            continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        // StartSubItem reserves room for the element's length prefix, and
                        // EndSubItem fills it in once the nested Write is done, so the reader can
                        // bound the element. The overload resolves to the progress message writer
                        // by static type.
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }

        }

        /// <summary>
        /// Reads the tutorial progress container: packed or unpacked Int32 keys from field 1,
        /// progress messages from field 2 through the nested reader, and then the after-deserialize
        /// hook.
        /// </summary>
        private static Belsavel.Tutorials.UserTutorialProgressDictionaryMessage Read(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(), source);
                        {
                            List<Int32> repeated = new List<Int32>();
                            // The same dual-encoding rule applies as for the other integer key
                            // fields: a packed block such as 0A 03 01 02 03 gives keys {1, 2, 3},
                            // the same as three separate 08 headers.
                            if (source.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source))
                                    repeated.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                int field = source.FieldNumber;
                                do
                                {
                                    repeated.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            Int32[] values = new Int32[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).keys = values;
                        }
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(), source);
                        {
                            List<Belsavel.Tutorials.UserTutorialProgressMessage> repeated = new List<Belsavel.Tutorials.UserTutorialProgressMessage>();
                            int field = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Each progress element is read fresh from null, bounded by its
                                // sub-item token, and appended in stream order.
                                Belsavel.Tutorials.UserTutorialProgressMessage item = GarnoLor.Read((Belsavel.Tutorials.UserTutorialProgressMessage)null, source);
                                ProtoReader.EndSubItem(token, source);
                                repeated.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                            Belsavel.Tutorials.UserTutorialProgressMessage[] values = new Belsavel.Tutorials.UserTutorialProgressMessage[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.Tutorials.UserTutorialProgressDictionaryMessage(), source);
            ((ProtobufDictionary<Int32, Belsavel.Tutorials.UserTutorialProgressMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes the item list container, turning each non-null cell board item into one field 1
        /// length-delimited sub-message. No serialize hook is called for this list type, and a null
        /// values array writes nothing at all.
        /// </summary>
        private static void Write(Belsavel.Items.CellBoardItemListMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Items.CellBoardItemListMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Items.CellBoardItemListMessage), obj.GetType());
            {
                Belsavel.Items.CellBoardItemMessage[] value = ((ProtobufList<Belsavel.Items.CellBoardItemMessage>)obj).values;
                if (value != null)
                    foreach (Belsavel.Items.CellBoardItemMessage item in value)
                    {
                        if (item == null)
                            continue;
                        // Tag 0A marks field 1 as length-delimited, and the length prefix that the
                        // token writes lets the reader's sub-item bound each item.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }

        }

        /// <summary>
        /// Reads the item list, gathering consecutive field 1 entries into one array that replaces
        /// values. No after-deserialize hook is called for this list type.
        /// </summary>
        private static Belsavel.Items.CellBoardItemListMessage Read(Belsavel.Items.CellBoardItemListMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Items.CellBoardItemListMessage(), source);
                        {
                            List<Belsavel.Items.CellBoardItemMessage> repeated = new List<Belsavel.Items.CellBoardItemMessage>();
                            int field = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                Belsavel.Items.CellBoardItemMessage item = GarnoLor.Read((Belsavel.Items.CellBoardItemMessage)null, source);
                                ProtoReader.EndSubItem(token, source);
                                repeated.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                            Belsavel.Items.CellBoardItemMessage[] values = new Belsavel.Items.CellBoardItemMessage[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufList<Belsavel.Items.CellBoardItemMessage>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Items.CellBoardItemListMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.Items.CellBoardItemListMessage(), source);
            // With no fields at all, the result is a new, registered list whose values array is
            // not assigned here.
            return obj;
        }

        /// <summary>
        /// Writes the decoration node container, whose values are plain objects. Keys go out as
        /// field 1 varints, then each non-null value goes through BclHelpers as field 2.
        /// </summary>
        private static void Write(Belsavel.DecorationNodes.DecorationNodeListMessage obj, ProtoWriter dest)
        {
            ((ProtobufDictionary<Int32, System.Object>)obj).BeforeProtbufSerialize();
            if (obj.GetType() != typeof(Belsavel.DecorationNodes.DecorationNodeListMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.DecorationNodeListMessage), obj.GetType());
            {
                Int32[] value = ((ProtobufDictionary<Int32, System.Object>)obj).keys;
                if (value != null)
                    foreach (Int32 item in value)
                    {
                        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                        ProtoWriter.WriteInt32(item, dest);
                    }
            }

            {
                System.Object[] value = ((ProtobufDictionary<Int32, System.Object>)obj).values;
                if (value != null)
                    foreach (System.Object item in value)
                    {
                        // Null values are skipped, so no field 2 entry exists for them.
                        if (item == null)
                            continue;
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        // WriteNetObject with DynamicType records the value's runtime type along
                        // with its data. That lets the reader rebuild each element without a
                        // declared element type.
                        BclHelpers.WriteNetObject(item, dest, -1, BclHelpers.NetObjectOptions.DynamicType);
                    }
            }

        }

        /// <summary>
        /// Reads the decoration node container: Int32 keys, packed or unpacked, from field 1, then
        /// dynamically typed objects from field 2, and finally the after-deserialize hook.
        /// </summary>
        private static Belsavel.DecorationNodes.DecorationNodeListMessage Read(Belsavel.DecorationNodes.DecorationNodeListMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeListMessage(), source);
                        {
                            List<Int32> repeated = new List<Int32>();
                            if (source.WireType == WireType.String)
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source))
                                    repeated.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(token, source);
                            }
                            else
                            {
                                int field = source.FieldNumber;
                                do
                                {
                                    repeated.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(field));
                            }
                            Int32[] values = new Int32[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, System.Object>)obj).keys = values;
                        }
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeListMessage(), source);
                        {
                            List<System.Object> repeated = new List<System.Object>();
                            int field = source.FieldNumber;
                            do
                            {
                                // ReadNetObject rebuilds each value with no target instance and no
                                // expected type, taking the concrete type from the type
                                // information written under DynamicType. The header-per-element
                                // loop gathers one adjacent run.
                                repeated.Add(BclHelpers.ReadNetObject(null, source, -1, null, BclHelpers.NetObjectOptions.DynamicType));
                            }
                            while (source.TryReadFieldHeader(field));
                            System.Object[] values = new System.Object[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<Int32, System.Object>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeListMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeListMessage(), source);
            ((ProtobufDictionary<Int32, System.Object>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes the string-keyed decoration node type container after its hook. Non-null string
        /// keys go out as field 1, then non-null type messages as length-delimited field 2 entries
        /// through the matching Write overload.
        /// </summary>
        private static void Write(Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj, ProtoWriter dest)
        {
            ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).BeforeProtbufSerialize();
            if (obj.GetType() != typeof(Belsavel.DecorationNodes.DecorationNodeTypeListMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.DecorationNodes.DecorationNodeTypeListMessage), obj.GetType());
            {
                String[] value = ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).keys;
                if (value != null)
                    foreach (String item in value)
                    {
                        // Null keys are skipped, so they leave no field 1 entry.
                        if (item == null)
                            continue;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        ProtoWriter.WriteString(item, dest);
                    }
            }

            {
                Belsavel.DecorationNodes.DecorationNodeTypeMessage[] value = ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).values;
                if (value != null)
                    foreach (Belsavel.DecorationNodes.DecorationNodeTypeMessage item in value)
                    {
                        if (item == null)
                            continue;
                        // Field 2 length-delimited uses tag 12, and the sub-item token wraps the
                        // nested message so that its length comes before it.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }

        }

        /// <summary>
        /// Reads the decoration node type container: string keys from field 1, nested type messages
        /// from field 2, and then the after-deserialize hook.
        /// </summary>
        private static Belsavel.DecorationNodes.DecorationNodeTypeListMessage Read(Belsavel.DecorationNodes.DecorationNodeTypeListMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage(), source);
                        {
                            List<String> repeated = new List<String>();
                            int field = source.FieldNumber;
                            do
                            {
                                // Each ReadString consumes one length-delimited key, and
                                // TryReadFieldHeader continues only while the next header is still
                                // field 1.
                                repeated.Add(source.ReadString());
                            }
                            while (source.TryReadFieldHeader(field));
                            String[] values = new String[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).keys = values;
                        }
                        break;
                    case 2:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage(), source);
                        {
                            List<Belsavel.DecorationNodes.DecorationNodeTypeMessage> repeated = new List<Belsavel.DecorationNodes.DecorationNodeTypeMessage>();
                            int field = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                // Nested type messages are read fresh within their sub-item bounds
                                // and kept in stream order.
                                Belsavel.DecorationNodes.DecorationNodeTypeMessage item = GarnoLor.Read((Belsavel.DecorationNodes.DecorationNodeTypeMessage)null, source);
                                ProtoReader.EndSubItem(token, source);
                                repeated.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                            Belsavel.DecorationNodes.DecorationNodeTypeMessage[] values = new Belsavel.DecorationNodes.DecorationNodeTypeMessage[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.DecorationNodes.DecorationNodeTypeListMessage(), source);
            ((ProtobufDictionary<String, Belsavel.DecorationNodes.DecorationNodeTypeMessage>)obj).AfterProtobufDeserialize();
            return obj;
        }

        /// <summary>
        /// Writes the currency list, turning each non-null currency message into a field 1
        /// sub-message. This list type has no serialize hook, so a derived instance is rejected
        /// before anything at all runs.
        /// </summary>
        private static void Write(Belsavel.Currency.GameCurrencyListMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Currency.GameCurrencyListMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Currency.GameCurrencyListMessage), obj.GetType());
            {
                Belsavel.Currency.GameCurrencyMessage[] value = ((ProtobufList<Belsavel.Currency.GameCurrencyMessage>)obj).values;
                if (value != null)
                    foreach (Belsavel.Currency.GameCurrencyMessage item in value)
                    {
                        if (item == null)
                            continue;
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        // The nested call resolves to the currency message writer. It runs between
                        // the tokens so the element length can be filled in after it.
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }

        }

        /// <summary>
        /// Reads the currency list, gathering each adjacent run of field 1 into an array that
        /// replaces values. No after-deserialize hook applies.
        /// </summary>
        private static Belsavel.Currency.GameCurrencyListMessage Read(Belsavel.Currency.GameCurrencyListMessage obj, ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0)
                switch (fieldNumber)
                {
                    case 1:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Currency.GameCurrencyListMessage(), source);
                        {
                            List<Belsavel.Currency.GameCurrencyMessage> repeated = new List<Belsavel.Currency.GameCurrencyMessage>();
                            int field = source.FieldNumber;
                            do
                            {
                                SubItemToken token = ProtoReader.StartSubItem(source);
                                Belsavel.Currency.GameCurrencyMessage item = GarnoLor.Read((Belsavel.Currency.GameCurrencyMessage)null, source);
                                ProtoReader.EndSubItem(token, source);
                                repeated.Add(item);
                            }
                            while (source.TryReadFieldHeader(field));
                            Belsavel.Currency.GameCurrencyMessage[] values = new Belsavel.Currency.GameCurrencyMessage[repeated.Count];
                            repeated.CopyTo(values, 0);
                            repeated = null;
                            if (values != null)
                                ((ProtobufList<Belsavel.Currency.GameCurrencyMessage>)obj).values = values;
                        }
                        break;
                    default:
                        if (obj == null)
                            ProtoReader.NoteObject(obj = new Belsavel.Currency.GameCurrencyListMessage(), source);
                        source.SkipField();
                        break;
                }
            if (obj == null)
                ProtoReader.NoteObject(obj = new Belsavel.Currency.GameCurrencyListMessage(), source);
            // An empty message returns a new, registered list whose values are not assigned by
            // this method.
            return obj;
        }

        /// <summary>
        /// Writes the gate list the same way. The exact-type check comes first, then one field 1
        /// length-delimited entry per non-null gate message, and a null array writes nothing at
        /// all.
        /// </summary>
        private static void Write(Belsavel.Gate.GateListMessage obj, ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Gate.GateListMessage))
                ThrowUnexpectedSubtype(typeof(Belsavel.Gate.GateListMessage), obj.GetType());
            {
                Belsavel.Gate.GateMessage[] value = ((ProtobufList<Belsavel.Gate.GateMessage>)obj).values;
                if (value != null)
                    foreach (Belsavel.Gate.GateMessage item in value)
                    {
                        if (item == null)
                            continue;
                        // A values array of two gates produces two 0A headers, each followed by
                        // its length prefix and the gate's own fields.
                        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                        SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                        Write(item, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
            }

        }
    }
}
