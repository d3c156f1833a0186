/*
 * Converts seven dictionary-shaped message types to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each dictionary is stored as two parallel arrays:
 * keys go to field 1 and values to field 2. Every Write runs the message's BeforeProtbufSerialize
 * hook, refuses derived types, and then writes all keys followed by all values, with one field
 * header per element. Every Read loops over field headers until the reader reports zero. It
 * creates and registers the message when it is first needed, accepts both packed and repeated
 * forms for scalar arrays, skips unknown fields, and finally runs AfterProtobufDeserialize. Nested
 * value types go through this class's matching Write and Read overloads, each wrapped in a
 * length-prefixed sub-item.
 */
namespace Belsavel.Core.Protobuf {
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::Belsavel.CellBoard;
	using global::ProtoBuf;
	using global::Belsavel.Core.GameContext;
	using global::Belsavel.GlobalCraftQueue;
	public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Writes an int-keyed message whose values are arbitrary objects. Keys are written
		/// unpacked: for keys [3, 7] the output is header(1, Variant), 3, header(1, Variant), 7.
		/// The Read below accepts this layout as well as a packed block.
		/// </summary>
		private static void Write(global::Belsavel.CellBoard.ExpansionDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			// The check compares exact runtime types, so an instance of any derived type causes an
			// exception instead of being written under this layout. The pre-serialize hook has
			// already run when this happens.
			if (!message.GetType().Equals(typeof(global::Belsavel.CellBoard.ExpansionDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.CellBoard.ExpansionDictionaryMessage), message.GetType());
			}
			// A null keys array writes nothing for field 1, and so does an empty one. Read assigns
			// keys only when field 1 appears, so in both cases keys reads back as whatever the
			// constructor leaves there.
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			object[] values = (message).values;
			if ((values != null)) {
				// A null element is skipped before its header is written, so nothing in the stream
				// stands for it.
				foreach (object item in values) {
					if ((item == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// DynamicType makes the writer store the value's concrete type alongside its
					// data. That stored type is what lets ReadNetObject rebuild the object without
					// knowing it in advance. The -1 is passed as the key argument.
					global::ProtoBuf.BclHelpers.WriteNetObject(item, writer, (int)(-1), global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
				}
			}
		}
		/// <summary>
		/// Fills the given instance, or an instance it creates when message is null, from the
		/// reader's current message. It returns a non-null message even for empty input, after
		/// running the AfterProtobufDeserialize hook.
		/// </summary>
		private static global::Belsavel.CellBoard.ExpansionDictionaryMessage Read(global::Belsavel.CellBoard.ExpansionDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			// ReadFieldHeader returns the next field number, or 0 at the end of the current
			// message or sub-item, which ends the loop.
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					// The message is created lazily and passed to NoteObject before any data is
					// assigned, so the reader's object tracking knows of it. The same block
					// appears in every branch so that whichever field arrives first creates the
					// instance.
					if (((object)(message)) == null) {
						global::Belsavel.CellBoard.ExpansionDictionaryMessage created = new global::Belsavel.CellBoard.ExpansionDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					// WireType.String on an int field means the keys arrived packed in one
					// length-delimited block. HasSubValue keeps reading varints until that block's
					// length is used up, and EndSubItem then returns the reader to the enclosing
					// message.
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						// In the unpacked form, the first value follows the header already read.
						// TryReadFieldHeader consumes the next header only if it carries the same
						// field number. With keys [3, 7] followed by values, it reads 3, matches
						// field 1 again, reads 7, then sees field 2. At that point it returns
						// false and leaves that header for the outer loop.
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					// The list is copied into an exact-size array that replaces message.keys
					// outright. A later, separate run of field 1 therefore overwrites earlier keys
					// instead of appending to them. Write emits every key in one run, which is
					// what keeps them together.
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				// Object values have no packed form. Each element is a length-delimited net
				// object, and elements are read until the next header is not field 2.
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.CellBoard.ExpansionDictionaryMessage created = new global::Belsavel.CellBoard.ExpansionDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<object> valueList = new List<object>();
					int fieldNumber = reader.FieldNumber;
					do {
						// The null existing value and DynamicType make ReadNetObject create the
						// object from the type information that WriteNetObject stored.
						valueList.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, reader, (int)(-1), null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						// Values, like keys, are replaced as a whole by each run of field 2.
						object[] valueArray = new object[valueList.Count];
						valueList.CopyTo(valueArray, 0);
						if ((valueArray != null)) {
							(message).values = valueArray;
						}
					continue;
				}
				// Any other field number reaches this point. The message is still created, so a
				// stream holding only unknown fields still yields an instance.
				if (((object)(message)) == null) {
					global::Belsavel.CellBoard.ExpansionDictionaryMessage created = new global::Belsavel.CellBoard.ExpansionDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				// SkipField steps over the unknown field according to its wire type, so data this
				// layout does not know about is ignored.
				reader.SkipField();
			}
			// The message can only be null here when the input had no fields at all. The result is
			// then a fresh instance with keys and values as constructed.
			if (((object)(message)) == null) {
				global::Belsavel.CellBoard.ExpansionDictionaryMessage created = new global::Belsavel.CellBoard.ExpansionDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			// When a non-null message was passed in, the same instance comes back, filled in
			// place.
			return message;
		}
		/// <summary>
		/// Writes a string-keyed message whose values are nested messages. Each key is a field 1
		/// entry of WireType.String, holding length-prefixed UTF-8 text.
		/// </summary>
		private static void Write(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			if (!message.GetType().Equals(typeof(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage), message.GetType());
			}
			string[] keys = (message).keys;
			if ((keys != null)) {
				foreach (string key in keys) {
					// Null keys are left out, so only non-null strings reach the stream.
					if ((key == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.ProtoWriter.WriteString(key, writer);
				}
			}
			global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage[] values = (message).values;
			if ((values != null)) {
				foreach (global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage item in values) {
					if ((item == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// StartSubItem reserves the nested message's length prefix, the Write overload
					// for the element type fills in its body, and EndSubItem completes the prefix.
					// These three calls must stay paired and in this order.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads the string-keyed message. Strings cannot be packed, so unlike the int-keyed
		/// readers, field 1 is read here only in the repeated form.
		/// </summary>
		private static global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage Read(global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage created = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<string> keyList = new List<string>();
					int fieldNumber = reader.FieldNumber;
					do {
						// Each entry is decoded with ReadString, and consecutive field 1 headers
						// are consumed until a different field shows up.
						keyList.Add(reader.ReadString());
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						string[] keyArray = new string[keyList.Count];
						keyList.CopyTo(keyArray, 0);
						if ((keyArray != null)) {
							(message).keys = keyArray;
						}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage created = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage> valueList = new List<global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						((Action)(() => {
							// The immediately invoked delegate keeps token and item local to a
							// single element. Each pass opens one length-delimited element, builds
							// it with the element type's Read starting from null (which forces a
							// fresh instance), closes the element, and then appends it.
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage item = Read((global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage)null, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							valueList.Add(item);
						}))();
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage[] valueArray = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage[valueList.Count];
						valueList.CopyTo(valueArray, 0);
						if ((valueArray != null)) {
							(message).values = valueArray;
						}
					continue;
				}
				// Unknown field numbers are handled as in the other readers: the message is
				// created if it is still missing, then the field is skipped.
				if (((object)(message)) == null) {
					global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage created = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				reader.SkipField();
			}
			// Empty input still returns an instance, and the post-deserialize hook runs on it
			// before it is returned.
			if (((object)(message)) == null) {
				global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage created = new global::Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			return message;
		}
		/// <summary>
		/// Writes an int-keyed message with dynamically typed object values, using the same wire
		/// layout as the first int-to-object Write: varint keys in field 1 and net objects in field
		/// 2.
		/// </summary>
		private static void Write(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			// An exact type match is required, so a derived instance throws here.
			if (!message.GetType().Equals(typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage), message.GetType());
			}
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			object[] values = (message).values;
			if ((values != null)) {
				foreach (object item in values) {
					// Null values are dropped without a header.
					if ((item == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// The concrete type is written with each value so that Read can recreate it.
					global::ProtoBuf.BclHelpers.WriteNetObject(item, writer, (int)(-1), global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
				}
			}
		}
		/// <summary>
		/// Reads the int-to-object message the same way as the first Read, including lazy creation
		/// and replacement of each array per run.
		/// </summary>
		private static global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage Read(global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage created = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					// This branch handles the packed key block and reads varints until the block
					// is exhausted.
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						// This branch handles unpacked keys and stops at the first header whose
						// field number differs.
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage created = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<object> valueList = new List<object>();
					int fieldNumber = reader.FieldNumber;
					do {
						// Each value is rebuilt from its stored type information and added in
						// stream order.
						valueList.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, reader, (int)(-1), null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						object[] valueArray = new object[valueList.Count];
						valueList.CopyTo(valueArray, 0);
						if ((valueArray != null)) {
							(message).values = valueArray;
						}
					continue;
				}
				if (((object)(message)) == null) {
					global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage created = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				// Fields other than 1 and 2 are stepped over.
				reader.SkipField();
			}
			if (((object)(message)) == null) {
				global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage created = new global::Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			// The hook has already run on the result, which is never null.
			return message;
		}
		/// <summary>
		/// Writes an int-to-float message. Keys are varints, while each float takes a Fixed32
		/// field: a 1-byte header plus four bytes, whatever the value.
		/// </summary>
		private static void Write(global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			if (!message.GetType().Equals(typeof(global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage), message.GetType());
			}
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			float[] values = (message).values;
			if ((values != null)) {
				// Float values are never null, so there is no skip here, and every element of a
				// non-null array is written.
				foreach (float item in values) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, writer);
					global::ProtoBuf.ProtoWriter.WriteSingle(item, writer);
				}
			}
		}
		/// <summary>
		/// Reads the int-to-float message. Both fields accept packed and repeated forms.
		/// </summary>
		private static global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<float> valueList = new List<float>();
					// For floats, a packed block is a run of 4-byte Fixed32 values. An 8-byte
					// block therefore yields two floats before HasSubValue reports the end.
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Fixed32, reader) == true)) {
							valueList.Add(reader.ReadSingle());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						// In the repeated form, each float sits after its own field 2 header, and
						// the loop stops at the first different header.
						int fieldNumber = reader.FieldNumber;
						do {
							valueList.Add(reader.ReadSingle());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					// The assembled floats replace message.values entirely.
					float[] valueArray = new float[valueList.Count];
					valueList.CopyTo(valueArray, 0);
					if ((valueArray != null)) {
						(message).values = valueArray;
					}
					continue;
				}
				if (((object)(message)) == null) {
					global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				// Unknown fields are skipped only after the instance exists.
				reader.SkipField();
			}
			if (((object)(message)) == null) {
				global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToFloatDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			return message;
		}
		/// <summary>
		/// Writes an int-keyed message whose values are IntArrayMessage instances, each nested as a
		/// length-delimited sub-item.
		/// </summary>
		private static void Write(global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			if (!message.GetType().Equals(typeof(global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage), message.GetType());
			}
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			global::Belsavel.Core.Protobuf.IntArrayMessage[] values = (message).values;
			if ((values != null)) {
				foreach (global::Belsavel.Core.Protobuf.IntArrayMessage item in values) {
					// Null nested arrays are left out entirely.
					if ((item == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// The prefix is reserved, the element's own Write fills it, and the sub-item
					// is then closed.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads the int-to-IntArrayMessage dictionary. Keys accept packed or repeated form, and
		/// values are nested messages.
		/// </summary>
		private static global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<global::Belsavel.Core.Protobuf.IntArrayMessage> valueList = new List<global::Belsavel.Core.Protobuf.IntArrayMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						((Action)(() => {
							// Each element's boundaries are set by its length prefix. Read on the
							// element type starts from null, and EndSubItem restores the outer
							// message's position.
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::Belsavel.Core.Protobuf.IntArrayMessage item = Read((global::Belsavel.Core.Protobuf.IntArrayMessage)null, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							valueList.Add(item);
						}))();
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						// The nested elements collected from one run of field 2 become the new
						// values array.
						global::Belsavel.Core.Protobuf.IntArrayMessage[] valueArray = new global::Belsavel.Core.Protobuf.IntArrayMessage[valueList.Count];
						valueList.CopyTo(valueArray, 0);
						if ((valueArray != null)) {
							(message).values = valueArray;
						}
					continue;
				}
				if (((object)(message)) == null) {
					global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				reader.SkipField();
			}
			// Ensures a non-null result for input without any fields.
			if (((object)(message)) == null) {
				global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntArrayDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			return message;
		}
		/// <summary>
		/// Writes an int-to-int message with both arrays as unpacked varints. Under the protobuf
		/// int32 encoding, a negative number such as -1 takes ten bytes, while 5 takes one.
		/// </summary>
		private static void Write(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			if (!message.GetType().Equals(typeof(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage), message.GetType());
			}
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			int[] values = (message).values;
			if ((values != null)) {
				foreach (int item in values) {
					// Values use the same Variant encoding as keys, each with its own field 2
					// header.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
				}
			}
		}
		/// <summary>
		/// Reads the int-to-int message. Fields 1 and 2 follow identical logic, differing only in
		/// the array they fill.
		/// </summary>
		private static global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> valueList = new List<int>();
					// Packed values are varints inside a length-delimited block, read until the
					// block ends.
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							valueList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						// Repeated values are read while consecutive headers keep field number 2.
						int fieldNumber = reader.FieldNumber;
						do {
							valueList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					// The value array is sized to exactly the number of entries read.
					int[] valueArray = new int[valueList.Count];
					valueList.CopyTo(valueArray, 0);
					if ((valueArray != null)) {
						(message).values = valueArray;
					}
					continue;
				}
				if (((object)(message)) == null) {
					global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				// Unrecognized fields are discarded here.
				reader.SkipField();
			}
			if (((object)(message)) == null) {
				global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			return message;
		}
		/// <summary>
		/// Writes an int-keyed message whose values are StringArrayMessage instances, each as a
		/// length-prefixed nested message in field 2.
		/// </summary>
		private static void Write(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage message, global::ProtoBuf.ProtoWriter writer) {
			(message).BeforeProtbufSerialize();
			if (!message.GetType().Equals(typeof(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage))) {
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage), message.GetType());
			}
			int[] keys = (message).keys;
			if ((keys != null)) {
				foreach (int key in keys) {
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
					global::ProtoBuf.ProtoWriter.WriteInt32(key, writer);
				}
			}
			global::Belsavel.Core.Protobuf.StringArrayMessage[] values = (message).values;
			if ((values != null)) {
				foreach (global::Belsavel.Core.Protobuf.StringArrayMessage item in values) {
					// Null elements get no header and no sub-item.
					if ((item == null)) {
						continue;
					}
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					// The StringArrayMessage overload of Write produces the nested body between
					// the start and end of the sub-item.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
					Write(item, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		/// <summary>
		/// Reads the int-to-StringArrayMessage dictionary. Varint keys come first in the packed or
		/// repeated form, followed by nested string-array values.
		/// </summary>
		private static global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage Read(global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage message, global::ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if ((field == 1)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<int> keyList = new List<int>();
					// Packed keys arrive as one length-delimited block of varints.
					if ((reader.WireType == global::ProtoBuf.WireType.String)) {
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						while ((global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader) == true)) {
							keyList.Add(reader.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					else {
						// Unpacked keys are gathered while the following headers still carry the
						// same field number.
						int fieldNumber = reader.FieldNumber;
						do {
							keyList.Add(reader.ReadInt32());
						} while ((reader.TryReadFieldHeader(fieldNumber) == true));
					}
					int[] keyArray = new int[keyList.Count];
					keyList.CopyTo(keyArray, 0);
					if ((keyArray != null)) {
						(message).keys = keyArray;
					}
					continue;
				}
				if ((field == 2)) {
					if (((object)(message)) == null) {
						global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage();
						global::ProtoBuf.ProtoReader.NoteObject(created, reader);
						(message) = created;
					}
					List<global::Belsavel.Core.Protobuf.StringArrayMessage> valueList = new List<global::Belsavel.Core.Protobuf.StringArrayMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						((Action)(() => {
							// One nested element is opened, decoded from a null start by the
							// element type's Read, closed, and appended in stream order.
							global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
							global::Belsavel.Core.Protobuf.StringArrayMessage item = Read((global::Belsavel.Core.Protobuf.StringArrayMessage)null, reader);
							global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
							valueList.Add(item);
						}))();
					} while ((reader.TryReadFieldHeader(fieldNumber) == true));
						// The new array replaces any values set by an earlier run of field 2.
						global::Belsavel.Core.Protobuf.StringArrayMessage[] valueArray = new global::Belsavel.Core.Protobuf.StringArrayMessage[valueList.Count];
						valueList.CopyTo(valueArray, 0);
						if ((valueArray != null)) {
							(message).values = valueArray;
						}
					continue;
				}
				if (((object)(message)) == null) {
					global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(created, reader);
					(message) = created;
				}
				// Fields this layout does not define are skipped.
				reader.SkipField();
			}
			if (((object)(message)) == null) {
				global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage created = new global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage();
				global::ProtoBuf.ProtoReader.NoteObject(created, reader);
				(message) = created;
			}
			(message).AfterProtobufDeserialize();
			// Returns the filled message after its post-deserialize hook has run.
			return message;
		}
	}
}
