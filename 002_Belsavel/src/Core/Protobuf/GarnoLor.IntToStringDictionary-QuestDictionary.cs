/*
 * Serializes and deserializes seven dictionary message types with the protobuf-net writer and
 * reader, each holding its entries as parallel keys and values arrays. Each Write calls the type's
 * BeforeProtbufSerialize hook, then emits every key as field 1 and every non-null value as field
 * 2. Each Read walks the fields until the reader reports no more, gathers consecutive occurrences
 * of a field into an array, and then calls AfterProtobufDeserialize. Values that are messages
 * themselves are written and read as length-delimited sub-items through the Write and Read
 * overloads for their element type. Values typed as object go through BclHelpers net-object
 * encoding instead.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using Belsavel.Energy;
using Belsavel.Items;
using Belsavel.Levels;
using Belsavel.Loot;
using Belsavel.Core.GameContext;

namespace Belsavel.Core.Protobuf{ 

	public sealed partial class GarnoLor : TypeModel
	{
		/// <summary>
		/// Writes the keys first and the values after them, as two separate runs, so a reader meets
		/// all of field 1 before any of field 2.
		/// </summary>
		private static void Write(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			// The hook runs before any field is read, so the keys and values arrays written below
			// are whatever the hook leaves in them.
			instance.BeforeProtbufSerialize();
			// Only the exact message type is accepted; a derived instance throws here before
			// anything is written, because this writer knows nothing about a subtype's extra
			// fields.
			if (instance.GetType() != typeof(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			// A null keys array writes nothing, and so does an empty one; on reading, the instance
			// then keeps whatever keys it already had or was constructed with.
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					// Keys are written unpacked, with one header per element: keys [5, 7] become
					// the bytes 08 05 08 07, where 08 is field 1 with wire type Variant. A
					// negative key such as -1 is sign-extended and takes ten varint bytes.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			string[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					// Null strings are skipped and produce no field at all, so the number of
					// field-2 entries on the wire is the count of non-null values.
					if (val2[i] == null) continue;
					// Header byte 0x12 is field 2 with wire type String, followed by a length and
					// the string's bytes.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(val2[i], dest);
				}
			}
		}

		/// <summary>
		/// Merges into the given instance when it is not null and creates one lazily otherwise, so
		/// every path through the switch makes sure an instance exists before it stores into it.
		/// </summary>
		private static global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the
			// loop.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						// The instance is created on the first field so that NoteObject can
						// register it with the reader before any nested data is read. The reader
						// uses that registration for reference tracking.
						if (instance == null) {
							global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage val = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						// Accepts both encodings of a repeated int: the packed form, where bytes
						// 0A 02 05 07 carry [5, 7] in one length-delimited block, and the unpacked
						// form that Write produces.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							// HasSubValue stays true until the packed block's length is used up,
							// and EndSubItem then checks that the reader stopped exactly at its
							// end.
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							// The current header has already been consumed, so the do-while reads
							// that value first. TryReadFieldHeader then consumes further headers
							// only while they carry this same field number, which gathers the run
							// 08 05 08 07 into [5, 7].
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The array gathered from one run replaces instance.keys rather than
							// being appended to it. If field 1 shows up in two separate runs, only
							// the later run survives.
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage val3 = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						// Strings have no packed form in protobuf, so field 2 is read only as a
						// run of length-delimited entries.
						var list2 = new List<string>();
						{
							var fieldNumber = source.FieldNumber;
							do list2.Add(source.ReadString());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The values array is replaced in the same way as the keys, and only
							// when field 2 is present in the stream.
							string[] arr = new string[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					// Unknown field numbers are skipped rather than rejected, so data carrying
					// extra fields still loads. The instance is created first, so even a message
					// made only of unknown fields yields an object.
					default:
						if (instance == null) {
							global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage val4 = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						source.SkipField();
						continue;
				}
			}
			// An empty message never enters the loop body, so the instance is created here; a call
			// that passed null still gets a non-null result.
			if (instance == null) {
				global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage val5 = new global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			// The hook runs once every field has been assigned, so it sees the final keys and
			// values arrays.
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// Same layout as the string dictionary, except that each value is an object whose concrete
		/// type is carried in the stream.
		/// </summary>
		private static void Write(global::Belsavel.Items.ItemDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Items.ItemDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			object[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					// Null objects are skipped in the same way as null strings.
					if (val2[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// DynamicType makes the net-object encoding record the value's type along with
					// its data, and the -1 key leaves that type to be resolved at run time. This
					// is what lets Read rebuild values of differing concrete types from one object
					// array.
					global::ProtoBuf.BclHelpers.WriteNetObject(val2[i], dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
				}
			}
		}

		/// <summary>
		/// Reads the same field layout as its Write; the value entries are decoded with the
		/// net-object helper instead of as strings.
		/// </summary>
		private static global::Belsavel.Items.ItemDictionaryMessage Read(global::Belsavel.Items.ItemDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Items.ItemDictionaryMessage val = new global::Belsavel.Items.ItemDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						// Packed and unpacked keys are both accepted, exactly as in the string
						// dictionary reader.
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Items.ItemDictionaryMessage val3 = new global::Belsavel.Items.ItemDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<object>();
						{
							var fieldNumber = source.FieldNumber;
							// Each entry is decoded with the same DynamicType options the writer
							// used; ReadNetObject gets a null starting value and a null type, so
							// the type comes from the data.
							do list2.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The objects gathered from the run replace instance.values, as in the
							// other readers.
							object[] arr = new object[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Items.ItemDictionaryMessage val4 = new global::Belsavel.Items.ItemDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Fields other than 1 and 2 are skipped.
						source.SkipField();
						continue;
				}
			}
			// An empty stream still produces an instance before the hook is called.
			if (instance == null) {
				global::Belsavel.Items.ItemDictionaryMessage val5 = new global::Belsavel.Items.ItemDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// Values here are ItemLootMessage objects, written as nested messages.
		/// </summary>
		private static void Write(global::Belsavel.Loot.ItemLootDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Loot.ItemLootDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.ItemLootDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			global::Belsavel.Loot.ItemLootMessage[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					// A null loot entry writes no field, the same as null strings and objects.
					if (val2[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// StartSubItem and EndSubItem wrap the nested Write so that the entry is
					// emitted as field 2 with a length prefix covering the loot message's bytes.
					global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val2[i], dest);
					// This resolves to the Write overload for ItemLootMessage, because the
					// argument's static type is that message.
					Write(val2[i], dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		/// <summary>
		/// Mirrors the writer: keys in either integer encoding, then values as a run of
		/// length-delimited loot messages.
		/// </summary>
		private static global::Belsavel.Loot.ItemLootDictionaryMessage Read(global::Belsavel.Loot.ItemLootDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Loot.ItemLootDictionaryMessage val = new global::Belsavel.Loot.ItemLootDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Loot.ItemLootDictionaryMessage val3 = new global::Belsavel.Loot.ItemLootDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<global::Belsavel.Loot.ItemLootMessage>();
						{
							var fieldNumber = source.FieldNumber;
							do {
								// StartSubItem limits reading to this entry's length, so the
								// nested Read stops at its end instead of consuming the following
								// fields.
								var token = ProtoBuf.ProtoReader.StartSubItem(source);
								// Passing a null typed as ItemLootMessage selects that type's Read
								// overload and makes it create a fresh object for each entry.
								var item = Read((global::Belsavel.Loot.ItemLootMessage)null, source);
								// EndSubItem returns the reader to the outer message, positioned
								// just after this entry.
								ProtoBuf.ProtoReader.EndSubItem(token, source);
								list2.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The loot messages gathered from one run replace instance.values.
							global::Belsavel.Loot.ItemLootMessage[] arr = new global::Belsavel.Loot.ItemLootMessage[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Loot.ItemLootDictionaryMessage val4 = new global::Belsavel.Loot.ItemLootDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Unrecognized fields are skipped so that the rest of the message still
						// loads.
						source.SkipField();
						continue;
				}
			}
			// Covers a message with no fields at all.
			if (instance == null) {
				global::Belsavel.Loot.ItemLootDictionaryMessage val5 = new global::Belsavel.Loot.ItemLootDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// Values here are objects again, written with the DynamicType net-object encoding so that
		/// each element's concrete type can be restored.
		/// </summary>
		private static void Write(global::Belsavel.Levels.LevelDataDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Levels.LevelDataDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelDataDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			object[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					// Null level entries write no field.
					if (val2[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					global::ProtoBuf.BclHelpers.WriteNetObject(val2[i], dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
				}
			}
		}

		/// <summary>
		/// Reads integer keys in either encoding and object values through ReadNetObject, matching
		/// the writer above.
		/// </summary>
		private static global::Belsavel.Levels.LevelDataDictionaryMessage Read(global::Belsavel.Levels.LevelDataDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Levels.LevelDataDictionaryMessage val = new global::Belsavel.Levels.LevelDataDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Levels.LevelDataDictionaryMessage val3 = new global::Belsavel.Levels.LevelDataDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<object>();
						{
							var fieldNumber = source.FieldNumber;
							// Each value in the run is decoded with the same options that were
							// used to write it.
							do list2.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The decoded objects replace instance.values, as with the keys.
							object[] arr = new object[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Levels.LevelDataDictionaryMessage val4 = new global::Belsavel.Levels.LevelDataDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Unknown fields are skipped.
						source.SkipField();
						continue;
				}
			}
			// A message without fields still returns a new instance.
			if (instance == null) {
				global::Belsavel.Levels.LevelDataDictionaryMessage val5 = new global::Belsavel.Levels.LevelDataDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// Same layout as the level data dictionary: integer keys and net-object values.
		/// </summary>
		private static void Write(global::Belsavel.Levels.LevelProgressDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Levels.LevelProgressDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Levels.LevelProgressDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			object[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					if (val2[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// DynamicType keeps each element's runtime type in the stream, so Read can
					// recreate it.
					global::ProtoBuf.BclHelpers.WriteNetObject(val2[i], dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
				}
			}
		}

		/// <summary>
		/// Reads integer keys in either encoding and net-object values, mirroring the writer above.
		/// </summary>
		private static global::Belsavel.Levels.LevelProgressDictionaryMessage Read(global::Belsavel.Levels.LevelProgressDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Levels.LevelProgressDictionaryMessage val = new global::Belsavel.Levels.LevelProgressDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Levels.LevelProgressDictionaryMessage val3 = new global::Belsavel.Levels.LevelProgressDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<object>();
						{
							var fieldNumber = source.FieldNumber;
							// A run of field-2 entries is decoded one object at a time until the
							// next header carries a different field number.
							do list2.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The decoded objects replace instance.values.
							object[] arr = new object[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Levels.LevelProgressDictionaryMessage val4 = new global::Belsavel.Levels.LevelProgressDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Unknown fields are skipped.
						source.SkipField();
						continue;
				}
			}
			// A message without fields still returns a new instance.
			if (instance == null) {
				global::Belsavel.Levels.LevelProgressDictionaryMessage val5 = new global::Belsavel.Levels.LevelProgressDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// This is the one dictionary here keyed by strings, so both keys and values are
		/// length-delimited fields, and the values are nested promotion messages.
		/// </summary>
		private static void Write(global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage), instance.GetType());
			string[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					// Null keys are skipped as well as null values, so neither array's length on
					// the wire has to match its length in memory.
					if (val[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(val[i], dest);
				}
			}
			global::Belsavel.Energy.OutOfEnergyPromotionMessage[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					if (val2[i] == null) continue;
					// Each promotion entry is written as field 2 with a length prefix around the
					// nested message.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val2[i], dest);
					Write(val2[i], dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		/// <summary>
		/// String keys have no packed form, so field 1 is read only as a run of string entries.
		/// </summary>
		private static global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage Read(global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage val = new global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<string>();
						{
							// The run ends as soon as TryReadFieldHeader meets a different field
							// number or the end of the message.
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadString());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The gathered strings replace instance.keys.
							string[] arr = new string[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage val3 = new global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<global::Belsavel.Energy.OutOfEnergyPromotionMessage>();
						{
							var fieldNumber = source.FieldNumber;
							do {
								// Each entry is read inside its own length-delimited scope, so the
								// nested Read cannot overrun into the next field.
								var token = ProtoBuf.ProtoReader.StartSubItem(source);
								// The null typed as OutOfEnergyPromotionMessage picks that type's
								// Read overload and gets a fresh object for each entry.
								var item = Read((global::Belsavel.Energy.OutOfEnergyPromotionMessage)null, source);
								ProtoBuf.ProtoReader.EndSubItem(token, source);
								list2.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The promotion messages from one run replace instance.values.
							global::Belsavel.Energy.OutOfEnergyPromotionMessage[] arr = new global::Belsavel.Energy.OutOfEnergyPromotionMessage[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage val4 = new global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Unknown fields are skipped.
						source.SkipField();
						continue;
				}
			}
			// Covers a message with no fields.
			if (instance == null) {
				global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage val5 = new global::Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			// The hook sees the final keys and values arrays.
			instance.AfterProtobufDeserialize();
			return instance;
		}

		/// <summary>
		/// Integer keys and nested QuestMessage values, following the same pattern as the loot
		/// dictionary.
		/// </summary>
		private static void Write(global::Belsavel.Core.GameContext.QuestDictionaryMessage instance, ProtoBuf.ProtoWriter dest)
		{
			instance.BeforeProtbufSerialize();
			if (instance.GetType() != typeof(global::Belsavel.Core.GameContext.QuestDictionaryMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.QuestDictionaryMessage), instance.GetType());
			int[] val = instance.keys;
			if (val != null)
			{
				for (int i = 0; i < val.Length; i++) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(val[i], dest);
				}
			}
			global::Belsavel.Core.GameContext.QuestMessage[] val2 = instance.values;
			if (val2 != null)
			{
				for (int i = 0; i < val2.Length; i++) {
					if (val2[i] == null) continue;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// The length prefix written around each quest entry is what lets the reader
					// separate it from the next field.
					global::ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val2[i], dest);
					Write(val2[i], dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		/// <summary>
		/// Reads integer keys in either encoding and quest values as length-delimited nested
		/// messages.
		/// </summary>
		private static global::Belsavel.Core.GameContext.QuestDictionaryMessage Read(global::Belsavel.Core.GameContext.QuestDictionaryMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case 1:
						if (instance == null) {
							global::Belsavel.Core.GameContext.QuestDictionaryMessage val = new global::Belsavel.Core.GameContext.QuestDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val, source);
							instance = val;
						}
						var list = new List<int>();
						if (source.WireType == ProtoBuf.WireType.String)
						{
							var token = ProtoBuf.ProtoReader.StartSubItem(source);
							// The packed form of the keys is read until its declared length is
							// used up.
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
								list.Add(source.ReadInt32());
							ProtoBuf.ProtoReader.EndSubItem(token, source);
						}
						else
						{
							var fieldNumber = source.FieldNumber;
							do list.Add(source.ReadInt32());
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							int[] arr = new int[list.Count]; list.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.keys = val2;
						}
						continue;
					case 2:
						if (instance == null) {
							global::Belsavel.Core.GameContext.QuestDictionaryMessage val3 = new global::Belsavel.Core.GameContext.QuestDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val3, source);
							instance = val3;
						}
						var list2 = new List<global::Belsavel.Core.GameContext.QuestMessage>();
						{
							var fieldNumber = source.FieldNumber;
							do {
								// The sub-item scope ends the nested quest Read at the entry's
								// length.
								var token = ProtoBuf.ProtoReader.StartSubItem(source);
								var item = Read((global::Belsavel.Core.GameContext.QuestMessage)null, source);
								ProtoBuf.ProtoReader.EndSubItem(token, source);
								list2.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
						}
						{
							// The quest messages from one run replace instance.values.
							global::Belsavel.Core.GameContext.QuestMessage[] arr = new global::Belsavel.Core.GameContext.QuestMessage[list2.Count]; list2.CopyTo(arr, 0); var val2 = arr;
							if (val2 != null) instance.values = val2;
						}
						continue;
					default:
						if (instance == null) {
							global::Belsavel.Core.GameContext.QuestDictionaryMessage val4 = new global::Belsavel.Core.GameContext.QuestDictionaryMessage();
							ProtoBuf.ProtoReader.NoteObject(val4, source);
							instance = val4;
						}
						// Unknown fields are skipped.
						source.SkipField();
						continue;
				}
			}
			// An empty message still produces an instance.
			if (instance == null) {
				global::Belsavel.Core.GameContext.QuestDictionaryMessage val5 = new global::Belsavel.Core.GameContext.QuestDictionaryMessage();
				ProtoBuf.ProtoReader.NoteObject(val5, source);
				instance = val5;
			}
			// The hook sees the final keys and values arrays.
			instance.AfterProtobufDeserialize();
			return instance;
		}
	}
}
