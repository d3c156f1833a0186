/*
 * Converts several keyed container messages and one list message to and from the protobuf wire
 * format, using protobuf-net's ProtoWriter and ProtoReader. Each keyed type is written as two
 * repeated fields: field 1 carries the keys and field 2 the values, each in array order. Each
 * Write for a keyed type calls the instance's BeforeProtbufSerialize hook before reading the
 * arrays. Each Read calls AfterProtobufDeserialize after the last field is assigned. Nested
 * message values are framed with StartSubItem and EndSubItem, and the Write or Read overload for
 * their type encodes the body, with C# picking the overload from the argument type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Belsavel.Game.Items;
using Belsavel.Game;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes every key as its own field 1 varint, then every value as its own field 2 varint.
		/// A null array writes nothing, so a null array and an empty array both leave no bytes for
		/// that field.
		/// </summary>
		private static void Write(Belsavel.Game.UserResponseTextLastSeen value, global::ProtoBuf.ProtoWriter writer)
		{
			// The hook runs before the keys and values fields are read, so whatever it stores in
			// them is what gets written.
			value.BeforeProtbufSerialize();
			// Only the exact type is handled here. An instance of any subtype goes to
			// ThrowUnexpectedSubtype before any field is emitted.
			if (value.GetType() != typeof(Belsavel.Game.UserResponseTextLastSeen)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.UserResponseTextLastSeen), value.GetType());
			{
				int[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						// Keys use the unpacked form, one tag per element. For keys {5, 7} the
						// output is tag 1, varint 5, tag 1, varint 7. A negative int is
						// sign-extended and takes ten bytes as a plain varint.
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}
			}
			{
				System.Int64[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						// Int64 values use plain varint, not zigzag. Small positive numbers stay
						// compact, but any negative value costs ten bytes.
						ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt64(item, writer);
					}
				}
			}
		}

		/// <summary>
		/// Reads headers until ReadFieldHeader returns 0, which marks the end of the message or
		/// enclosing sub-item. The instance is created on the first field, or after the loop if
		/// none arrived. NoteObject registers it with the reader's object tracking. An empty
		/// message therefore still yields a non-null object, and neither array is assigned by this
		/// method.
		/// </summary>
		private static Belsavel.Game.UserResponseTextLastSeen Read(Belsavel.Game.UserResponseTextLastSeen value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.UserResponseTextLastSeen();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<Int32>();
					// Accepts both encodings of field 1. The packed form is one length-delimited
					// block (wire type String) of back-to-back varints. The unpacked form, one tag
					// per key, is what Write produces.
					if (reader.WireType == WireType.String)
					{
						// StartSubItem limits reading to the block's length, so HasSubValue turns
						// false at the block's end. For a block holding varints 5 and 7, keyList
						// becomes [5, 7].
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) keyList.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						// Reads the current value, then keeps going while the next header carries
						// the same field number. A different header is left for the outer loop.
						// Write emits all keys back to back, so one pass collects them all: tag
						// 1/5, tag 1/7, tag 2 gives [5, 7] and stops at tag 2.
						do keyList.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(field));
					}
					// The list is copied into an array of exact size. The assignment replaces
					// whatever keys this call stored earlier rather than appending to them.
					var keys = new Int32[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.UserResponseTextLastSeen();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<Int64>();
					// Same two encodings as field 1, read as Int64.
					if (reader.WireType == WireType.String)
					{
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) valueList.Add(reader.ReadInt64());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						// Consecutive field 2 entries are gathered in one pass, just as the keys
						// are.
						do valueList.Add(reader.ReadInt64()); while (reader.TryReadFieldHeader(field));
					}
					var values = new Int64[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.UserResponseTextLastSeen();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// An unknown field number is skipped whole, so a message carrying extra fields
					// still loads its known fields.
					reader.SkipField();
					break;
				}
				}
			}
			// Reached when no field was present at all, so the caller never receives null.
			if (value == null)
			{
				var created = new Belsavel.Game.UserResponseTextLastSeen();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			// Runs on every return path, including an empty message, so the hook sees the final
			// arrays.
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Keys are written as in the int-to-long type. Each non-null value becomes one
		/// length-delimited field 2 entry whose body the AppItemLootMessage overload writes. Null
		/// entries are omitted and leave no entry on the wire.
		/// </summary>
		private static void Write(Belsavel.Game.AppItemLootDictionaryMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			value.BeforeProtbufSerialize();
			if (value.GetType() != typeof(Belsavel.Game.AppItemLootDictionaryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppItemLootDictionaryMessage), value.GetType());
			{
				int[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}
			}
			{
				Belsavel.Game.AppItemLootMessage[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
							// StartSubItem reserves the length prefix for the nested body, and
							// EndSubItem fills it in once the body's size is known. The pair must
							// enclose the nested Write, or the stream's framing is corrupted.
							var token = ProtoWriter.StartSubItem(item, writer);
							Write(item, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same loop, lazy creation and key handling as the int-to-long Read. Field 2 holds nested
		/// messages instead of numbers.
		/// </summary>
		private static Belsavel.Game.AppItemLootDictionaryMessage Read(Belsavel.Game.AppItemLootDictionaryMessage value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppItemLootDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<Int32>();
					if (reader.WireType == WireType.String)
					{
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) keyList.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						do keyList.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(field));
					}
					var keys = new Int32[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppItemLootDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<Belsavel.Game.AppItemLootMessage>();
					// Message values cannot be packed, so field 2 is read only in the repeated
					// form. Each occurrence is one length-delimited AppItemLootMessage.
					int field = reader.FieldNumber;
					do
					{
						// StartSubItem reads the length prefix and bounds the nested Read to it.
						var token = ProtoReader.StartSubItem(reader);
						var item = Read((Belsavel.Game.AppItemLootMessage)null, reader);
						// EndSubItem closes the nested limit, so the following TryReadFieldHeader
						// reads from the outer message.
						ProtoReader.EndSubItem(token, reader);
						valueList.Add(item);
					} while (reader.TryReadFieldHeader(field));
					var values = new Belsavel.Game.AppItemLootMessage[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppItemLootDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (value == null)
			{
				var created = new Belsavel.Game.AppItemLootDictionaryMessage();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Same layout as the loot container: int keys in field 1 and nested
		/// AppTimedOrderSetBalloonDistributionsMessage bodies in field 2.
		/// </summary>
		private static void Write(Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			value.BeforeProtbufSerialize();
			if (value.GetType() != typeof(Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage), value.GetType());
			{
				int[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}
			}
			{
				Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
							var token = ProtoWriter.StartSubItem(item, writer);
							Write(item, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the timed-order container with the same packed-or-unpacked key handling and
		/// repeated nested values.
		/// </summary>
		private static Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage Read(Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<Int32>();
					if (reader.WireType == WireType.String)
					{
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) keyList.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						do keyList.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(field));
					}
					var keys = new Int32[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage>();
					int field = reader.FieldNumber;
					do
					{
						var token = ProtoReader.StartSubItem(reader);
						var item = Read((Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						valueList.Add(item);
					} while (reader.TryReadFieldHeader(field));
					var values = new Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (value == null)
			{
				var created = new Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Values are untyped objects. Each non-null value goes through WriteNetObject with the
		/// DynamicType option, which stores the runtime type alongside the data so the reader can
		/// rebuild an object of that type.
		/// </summary>
		private static void Write(Belsavel.Game.CityHallLevelDictionaryMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			value.BeforeProtbufSerialize();
			if (value.GetType() != typeof(Belsavel.Game.CityHallLevelDictionaryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.CityHallLevelDictionaryMessage), value.GetType());
			{
				int[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}
			}
			{
				System.Object[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
							// Unlike the typed containers, no StartSubItem or EndSubItem surrounds
							// this call. WriteNetObject writes the body that follows the field 2
							// header itself.
							BclHelpers.WriteNetObject(item, writer, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the container of untyped values. The keys are handled as in the other int-keyed
		/// types.
		/// </summary>
		private static Belsavel.Game.CityHallLevelDictionaryMessage Read(Belsavel.Game.CityHallLevelDictionaryMessage value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.CityHallLevelDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<Int32>();
					if (reader.WireType == WireType.String)
					{
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) keyList.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						do keyList.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(field));
					}
					var keys = new Int32[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.CityHallLevelDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<Object>();
					int field = reader.FieldNumber;
					do
					{
						// No existing object and no expected type are supplied, so the type is
						// recovered from what WriteNetObject stored. Each field 2 occurrence
						// yields one object.
						valueList.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
					} while (reader.TryReadFieldHeader(field));
					var values = new Object[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.CityHallLevelDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (value == null)
			{
				var created = new Belsavel.Game.CityHallLevelDictionaryMessage();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Keys here are strings, written as length-delimited field 1 entries. Null keys and null
		/// values are each skipped independently of the other array.
		/// </summary>
		private static void Write(Belsavel.Game.PersonalizedItemNameDictionaryMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			value.BeforeProtbufSerialize();
			if (value.GetType() != typeof(Belsavel.Game.PersonalizedItemNameDictionaryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.PersonalizedItemNameDictionaryMessage), value.GetType());
			{
				string[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						if (key != null)
						{
							ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
							ProtoWriter.WriteString(key, writer);
						}
					}
				}
			}
			{
				StringArrayMessage[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
							var token = ProtoWriter.StartSubItem(item, writer);
							Write(item, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads string keys and nested StringArrayMessage values. Unknown fields are skipped, as
		/// in the other Reads.
		/// </summary>
		private static Belsavel.Game.PersonalizedItemNameDictionaryMessage Read(Belsavel.Game.PersonalizedItemNameDictionaryMessage value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.PersonalizedItemNameDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<String>();
					// String keys have no packed form, so field 1 is read only as repeated
					// entries, each holding one string.
					int field = reader.FieldNumber;
					do
					{
						keyList.Add(reader.ReadString());
					} while (reader.TryReadFieldHeader(field));
					var keys = new String[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.PersonalizedItemNameDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<StringArrayMessage>();
					int field = reader.FieldNumber;
					do
					{
						var token = ProtoReader.StartSubItem(reader);
						// Each field 2 occurrence is one nested StringArrayMessage read within the
						// bounds that StartSubItem set.
						var item = Read((StringArrayMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						valueList.Add(item);
					} while (reader.TryReadFieldHeader(field));
					var values = new StringArrayMessage[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.PersonalizedItemNameDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (value == null)
			{
				var created = new Belsavel.Game.PersonalizedItemNameDictionaryMessage();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Int keys in field 1, and non-null TrainStationDataMessage values as nested field 2
		/// entries.
		/// </summary>
		private static void Write(Belsavel.Game.TrainStationDataDictionaryMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			value.BeforeProtbufSerialize();
			if (value.GetType() != typeof(Belsavel.Game.TrainStationDataDictionaryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.TrainStationDataDictionaryMessage), value.GetType());
			{
				int[] keys = value.keys;
				if (keys != null)
				{
					foreach (var key in keys)
					{
						ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
						ProtoWriter.WriteInt32(key, writer);
					}
				}
			}
			{
				Belsavel.Game.TrainStationDataMessage[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
							var token = ProtoWriter.StartSubItem(item, writer);
							Write(item, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the train station container with the same packed-or-unpacked key handling and
		/// repeated nested values.
		/// </summary>
		private static Belsavel.Game.TrainStationDataDictionaryMessage Read(Belsavel.Game.TrainStationDataDictionaryMessage value, global::ProtoBuf.ProtoReader reader)
		{
			while (reader.ReadFieldHeader() > 0)
			{
				switch (reader.FieldNumber)
				{
				case 1:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.TrainStationDataDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var keyList = new List<Int32>();
					if (reader.WireType == WireType.String)
					{
						var token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader)) keyList.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						int field = reader.FieldNumber;
						do keyList.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(field));
					}
					var keys = new Int32[keyList.Count];
					keyList.CopyTo(keys, 0);
					if (keys != null)
					{
						value.keys = keys;
					}
					break;
				}
				case 2:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.TrainStationDataDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					var valueList = new List<Belsavel.Game.TrainStationDataMessage>();
					int field = reader.FieldNumber;
					do
					{
						var token = ProtoReader.StartSubItem(reader);
						// Each entry is decoded by the TrainStationDataMessage overload within the
						// sub-item's length.
						var item = Read((Belsavel.Game.TrainStationDataMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						valueList.Add(item);
					} while (reader.TryReadFieldHeader(field));
					var values = new Belsavel.Game.TrainStationDataMessage[valueList.Count];
					valueList.CopyTo(values, 0);
					if (values != null)
					{
						value.values = values;
					}
					break;
				}
				default:
				{
					if (value == null)
					{
						var created = new Belsavel.Game.TrainStationDataDictionaryMessage();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					reader.SkipField();
					break;
				}
				}
			}
			if (value == null)
			{
				var created = new Belsavel.Game.TrainStationDataDictionaryMessage();
				ProtoReader.NoteObject(created, reader);
				value = created;
			}
			value.AfterProtobufDeserialize();
			return value;
		}

		/// <summary>
		/// Writes a plain list in which each non-null AppItemMessage becomes one length-delimited
		/// field 1 entry. Unlike the keyed types, this method calls no BeforeProtbufSerialize hook.
		/// </summary>
		private static void Write(Belsavel.Game.Items.AppItemListMessage value, global::ProtoBuf.ProtoWriter writer)
		{
			if (value.GetType() != typeof(Belsavel.Game.Items.AppItemListMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.Items.AppItemListMessage), value.GetType());
			{
				Belsavel.Game.AppItemMessage[] values = value.values;
				if (values != null)
				{
					foreach (var item in values)
					{
						if (item != null)
						{
							ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
							// Each element gets its own length prefix, so a reader can split the
							// entries without knowing the body layout.
							var token = ProtoWriter.StartSubItem(item, writer);
							Write(item, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}
	}
}
