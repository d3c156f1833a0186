/*
 * Serializes and deserializes five loot, notice and change-event message types for a protobuf-net
 * TypeModel, using the ProtoReader and ProtoWriter wire API. Each Read overload loops over field
 * headers until the reader reports the end of the current message or sub-item. It creates the
 * target instance lazily on the first field, or at the end if there were no fields, and registers
 * it with NoteObject. Known fields are assigned, and unknown fields are skipped. Each Write
 * overload first rejects subclasses, then emits fields in ascending field number. Nested messages
 * are delegated to the matching Write or Read overload of GarnoLor inside a length-prefixed
 * sub-item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf 
{
	public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
		/// <summary>
		/// Merges fields 1 (entryKey), 2 (minLevel), 3 (maxLevel) and repeated 4 (lootPoolKeys)
		/// into the given message, or into a new one when message is null; the result is never
		/// null.
		/// </summary>
		private static Belsavel.Loot.LootEntryMessage Read(Belsavel.Loot.LootEntryMessage message, ProtoBuf.ProtoReader reader) {
			int field;
			// ReadFieldHeader returns 0 at the end of the input or of the enclosing sub-item,
			// which ends the loop; any positive value is a field number.
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					// The instance is created only once a field actually arrives, and NoteObject
					// records it with the reader before any field is assigned, so reference
					// tracking sees the same object that is being filled.
					if (message == null) {
						Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
						ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
						message = lootEntryMessage;
					}
					string text = reader.ReadString();
					// Only a non-null result replaces entryKey, so a merge never clears a value
					// already on the message.
					if (text != null) {
						message.entryKey = text;
					}
					continue;
				}
				if (field == 2) {
					if (message == null) {
						Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
						ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
						message = lootEntryMessage;
					}
					message.minLevel = reader.ReadInt32();
					continue;
				}
				if (field == 3) {
					if (message == null) {
						Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
						ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
						message = lootEntryMessage;
					}
					message.maxLevel = reader.ReadInt32();
					continue;
				}
				if (field == 4) {
					if (message == null) {
						Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
						ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
						message = lootEntryMessage;
					}
					// Repeated strings are appended to whatever array the message already holds
					// rather than replacing it, which gives protobuf merge semantics for repeated
					// fields.
					string[] lootPoolKeys = message.lootPoolKeys;
					List<string> list = new List<string>();
					// The current field number is captured so that TryReadFieldHeader consumes the
					// next header only when it is another field 4 entry; any other header is left
					// for the outer loop.
					int fieldNumber = reader.FieldNumber;
					do {
						list.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Example: existing ["a"] and wire entries "b", "c" give count 1 and a new
					// array of length 3, ["a","b","c"]; if field 4 reappears after some other
					// field, that later run is appended again in the same way.
					int count = lootPoolKeys == null ? 0 : lootPoolKeys.Length;
					string[] array2 = new string[count + list.Count];
					if (count != 0) {
						lootPoolKeys.CopyTo(array2, 0);
					}
					list.CopyTo(array2, count);
					if (array2 != null) {
						message.lootPoolKeys = array2;
					}
					continue;
				}
				// Unknown field numbers still force an instance to exist, and SkipField then
				// discards the value so newer senders with extra fields can be read.
				if (message == null) {
					Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
					ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
					message = lootEntryMessage;
				}
				reader.SkipField();
			}
			// For empty input the loop never runs, so a default instance is returned instead of
			// null.
			if (message == null) {
				Belsavel.Loot.LootEntryMessage lootEntryMessage = new Belsavel.Loot.LootEntryMessage();
				ProtoBuf.ProtoReader.NoteObject(lootEntryMessage, reader);
				message = lootEntryMessage;
			}
			return message;
		}

		/// <summary>
		/// Writes dropKey as field 1, each lootDropsDeprecated element as field 2 and each
		/// lootDropIds element as field 3; a subclass instance is rejected by
		/// ThrowUnexpectedSubtype before anything is written.
		/// </summary>
		private static void Write(Belsavel.Loot.LootPoolMessage message, ProtoBuf.ProtoWriter writer) {
			if (message.GetType() != typeof(Belsavel.Loot.LootPoolMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Loot.LootPoolMessage), message.GetType());
			}
			string text = message.dropKey;
			if (text != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
			// Each non-null element gets its own field 2 header and is written with DynamicType,
			// which stores type information alongside the value; null elements are dropped, so
			// reading back can yield a shorter array.
			object[] array = message.lootDropsDeprecated;
			if (array != null) {
				for (int i = 0; i < array.Length; i++) {
					object obj = array[i];
					if (obj != null) {
						ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
						ProtoBuf.BclHelpers.WriteNetObject(obj, writer, -1, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
					}
				}
			}
			// This early return is fine only because lootDropIds is the last field written; any
			// field added after it would be skipped whenever lootDropIds is null.
			int[] array2 = message.lootDropIds;
			if (array2 == null) {
				return;
			}
			for (int j = 0; j < array2.Length; j++) {
				int lootDropId = array2[j];
				// Ids are written unpacked, one varint header per element; the matching Read
				// accepts this form as well as the packed form.
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(lootDropId, writer);
			}
		}

		/// <summary>
		/// Merges dropKey (1), repeated net objects (2) and repeated ints (3) into the given or a
		/// newly created LootPoolMessage, appending repeated values to existing arrays.
		/// </summary>
		private static Belsavel.Loot.LootPoolMessage Read(Belsavel.Loot.LootPoolMessage message, ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						Belsavel.Loot.LootPoolMessage lootPoolMessage = new Belsavel.Loot.LootPoolMessage();
						ProtoBuf.ProtoReader.NoteObject(lootPoolMessage, reader);
						message = lootPoolMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.dropKey = text;
					}
					continue;
				}
				if (field == 2) {
					if (message == null) {
						Belsavel.Loot.LootPoolMessage lootPoolMessage = new Belsavel.Loot.LootPoolMessage();
						ProtoBuf.ProtoReader.NoteObject(lootPoolMessage, reader);
						message = lootPoolMessage;
					}
					object[] array = message.lootDropsDeprecated;
					List<object> list = new List<object>();
					int fieldNumber = reader.FieldNumber;
					do {
						// A null existing value is passed, so every element is a fresh object
						// whose concrete type comes from the type information written with
						// DynamicType.
						list.Add(ProtoBuf.BclHelpers.ReadNetObject(null, reader, -1, null, ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					int count = array == null ? 0 : array.Length;
					object[] array3 = new object[count + list.Count];
					if (count != 0) {
						array.CopyTo(array3, 0);
					}
					list.CopyTo(array3, count);
					if (array3 != null) {
						message.lootDropsDeprecated = array3;
					}
					continue;
				}
				if (field == 3) {
					if (message == null) {
						Belsavel.Loot.LootPoolMessage lootPoolMessage = new Belsavel.Loot.LootPoolMessage();
						ProtoBuf.ProtoReader.NoteObject(lootPoolMessage, reader);
						message = lootPoolMessage;
					}
					int[] lootDropIds = message.lootDropIds;
					List<int> list2 = new List<int>();
					// Field 3 is accepted in both encodings: as repeated varint headers, or packed
					// as one length-delimited block with wire type String.
					if (reader.WireType != ProtoBuf.WireType.String) {
						int fieldNumber = reader.FieldNumber;
						do {
							list2.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					} else {
						// In the packed form, StartSubItem limits reading to the block's length,
						// and HasSubValue stays true while bytes remain; EndSubItem then restores
						// the outer limit.
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
							list2.Add(reader.ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(token, reader);
					}
					// Example: existing [5] plus a packed block holding 7 and 9 gives count 1,
					// list2 [7,9] and the result [5,7,9].
					int count = lootDropIds == null ? 0 : lootDropIds.Length;
					int[] array5 = new int[count + list2.Count];
					if (count != 0) {
						lootDropIds.CopyTo(array5, 0);
					}
					list2.CopyTo(array5, count);
					if (array5 != null) {
						message.lootDropIds = array5;
					}
					continue;
				}
				if (message == null) {
					Belsavel.Loot.LootPoolMessage lootPoolMessage = new Belsavel.Loot.LootPoolMessage();
					ProtoBuf.ProtoReader.NoteObject(lootPoolMessage, reader);
					message = lootPoolMessage;
				}
				reader.SkipField();
			}
			if (message == null) {
				Belsavel.Loot.LootPoolMessage lootPoolMessage = new Belsavel.Loot.LootPoolMessage();
				ProtoBuf.ProtoReader.NoteObject(lootPoolMessage, reader);
				message = lootPoolMessage;
			}
			return message;
		}

		/// <summary>
		/// Writes the nested displayNotice as field 1, strings 2 to 9 only when non-null, and the
		/// two booleans 10 and 11 on every call.
		/// </summary>
		private static void Write(Belsavel.DisplayNotice.MandatoryNoticeMessage message, ProtoBuf.ProtoWriter writer) {
			if (message.GetType() != typeof(Belsavel.DisplayNotice.MandatoryNoticeMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.MandatoryNoticeMessage), message.GetType());
			}
			Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = message.displayNotice;
			if (displayNoticeMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// StartSubItem returns a token that EndSubItem needs to complete the length prefix
				// of the nested message, so the two calls must stay paired around the nested
				// Write.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(displayNoticeMessage, writer);
				GarnoLor.Write(displayNoticeMessage, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			string text = message.url;
			if (text != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text, writer);
			}
			string text2 = message.html;
			if (text2 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text2, writer);
			}
			string text3 = message.text;
			if (text3 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text3, writer);
			}
			string text4 = message.buttonImage;
			if (text4 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text4, writer);
			}
			string text5 = message.buttonText;
			if (text5 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text5, writer);
			}
			string text6 = message.backgroundImage;
			if (text6 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text6, writer);
			}
			string text7 = message.headerImage;
			if (text7 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text7, writer);
			}
			string text8 = message.headerText;
			if (text8 != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(text8, writer);
			}
			// The booleans have no default check, so false is still emitted; a reader merging into
			// an existing message will therefore overwrite both flags.
			bool flag = message.hasButton;
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
			bool flag2 = message.hideCloseButton;
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(flag2, writer);
		}

		/// <summary>
		/// Merges up to eleven fields into the given or a new MandatoryNoticeMessage; field 1 is a
		/// nested message read within a sub-item, and the rest are plain strings and booleans.
		/// </summary>
		private static Belsavel.DisplayNotice.MandatoryNoticeMessage Read(Belsavel.DisplayNotice.MandatoryNoticeMessage message, ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					// The current displayNotice is handed to the nested Read, and its result
					// replaces the field only when non-null.
					Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage2 = message.displayNotice;
					// StartSubItem confines the nested Read to the length-prefixed bytes of field
					// 1, so that its loop stops at the sub-message end instead of consuming outer
					// fields.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage3 = GarnoLor.Read(displayNoticeMessage2, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					Belsavel.DisplayNotice.DisplayNoticeMessage displayNoticeMessage = displayNoticeMessage3;
					if (displayNoticeMessage != null) {
						message.displayNotice = displayNoticeMessage;
					}
					continue;
				}
				if (field == 2) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.url = text;
					}
					continue;
				}
				if (field == 3) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.html = text;
					}
					continue;
				}
				if (field == 4) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.text = text;
					}
					continue;
				}
				if (field == 5) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.buttonImage = text;
					}
					continue;
				}
				if (field == 6) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.buttonText = text;
					}
					continue;
				}
				if (field == 7) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.backgroundImage = text;
					}
					continue;
				}
				if (field == 8) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.headerImage = text;
					}
					continue;
				}
				if (field == 9) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					string text = reader.ReadString();
					if (text != null) {
						message.headerText = text;
					}
					continue;
				}
				// Boolean fields are assigned directly with no null check, since a value type
				// always has a value.
				if (field == 10) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					bool flag = reader.ReadBoolean();
					message.hasButton = flag;
					continue;
				}
				if (field == 11) {
					if (message == null) {
						Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
						ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
						message = mandatoryNoticeMessage;
					}
					bool flag = reader.ReadBoolean();
					message.hideCloseButton = flag;
					continue;
				}
				if (message == null) {
					Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
					ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
					message = mandatoryNoticeMessage;
				}
				reader.SkipField();
			}
			if (message == null) {
				Belsavel.DisplayNotice.MandatoryNoticeMessage mandatoryNoticeMessage = new Belsavel.DisplayNotice.MandatoryNoticeMessage();
				ProtoBuf.ProtoReader.NoteObject(mandatoryNoticeMessage, reader);
				message = mandatoryNoticeMessage;
			}
			return message;
		}

		/// <summary>
		/// Writes the nested cellChangeEventMessage as field 1, then targetX, targetZ and
		/// targetRotation only when non-zero; an omitted zero leaves the reader's existing value,
		/// which is 0 on a new instance but unchanged on a merge.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage message, ProtoBuf.ProtoWriter writer) {
			if (message.GetType() != typeof(Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage), message.GetType());
			}
			Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = message.cellChangeEventMessage;
			if (cellChangeEventMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(cellChangeEventMessage, writer);
				GarnoLor.Write(cellChangeEventMessage, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			int targetX = message.targetX;
			if (targetX != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(targetX, writer);
			}
			int targetZ = message.targetZ;
			if (targetZ != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(targetZ, writer);
			}
			int targetRotation = message.targetRotation;
			if (targetRotation != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(targetRotation, writer);
			}
		}

		/// <summary>
		/// Merges the nested cell change event (1) and the three target integers (2 to 4) into the
		/// given or a new MoveCellChangeEventMessage.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage message, ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
						message = moveCellChangeEventMessage;
					}
					// The existing nested message is passed to the nested Read, and the field
					// keeps its old value if that Read yields null.
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = message.cellChangeEventMessage;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = GarnoLor.Read(cellChangeEventMessage2, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = cellChangeEventMessage3;
					if (cellChangeEventMessage != null) {
						message.cellChangeEventMessage = cellChangeEventMessage;
					}
					continue;
				}
				if (field == 2) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
						message = moveCellChangeEventMessage;
					}
					message.targetX = reader.ReadInt32();
					continue;
				}
				if (field == 3) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
						message = moveCellChangeEventMessage;
					}
					message.targetZ = reader.ReadInt32();
					continue;
				}
				if (field == 4) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
						message = moveCellChangeEventMessage;
					}
					message.targetRotation = reader.ReadInt32();
					continue;
				}
				if (message == null) {
					Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
					message = moveCellChangeEventMessage;
				}
				reader.SkipField();
			}
			if (message == null) {
				Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage moveCellChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(moveCellChangeEventMessage, reader);
				message = moveCellChangeEventMessage;
			}
			return message;
		}

		/// <summary>
		/// Writes the nested ChangeEventMessage as field 1, then x, z, newX, newZ and itemId (2 to
		/// 6) even when zero, and the two orientations as fields 7 and 8.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage message, ProtoBuf.ProtoWriter writer) {
			if (message.GetType() != typeof(Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage)) {
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage), message.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = message.ChangeEventMessage;
			if (changeEventMessage != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, writer);
				GarnoLor.Write(changeEventMessage, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			int x = message.x;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(x, writer);
			int z = message.z;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(z, writer);
			int newX = message.newX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(newX, writer);
			int newZ = message.newZ;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(newZ, writer);
			int itemId = message.itemId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(itemId, writer);
			// The header for field 7 is written before the enum value is checked, so an unmapped
			// orientation fails after the header is already in the output.
			Belsavel.CellBoard.WallOrientation wallOrientation = message.orientation;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			Belsavel.CellBoard.WallOrientation wallOrientation2 = wallOrientation;
			// Orientations are written as fixed wire numbers: FrontLeft 0, FrontRight 1,
			// BothOrFloor 2; any other value goes to ThrowEnumException.
			if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.FrontLeft) {
				if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.FrontRight) {
					if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.BothOrFloor) {
						ProtoBuf.ProtoWriter.ThrowEnumException(writer, wallOrientation2);
					} else {
						ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					}
				} else {
					ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				}
			} else {
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			}
			// newOrientation uses the same three-way mapping as orientation, under field 8.
			Belsavel.CellBoard.WallOrientation wallOrientation3 = message.newOrientation;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			wallOrientation2 = wallOrientation3;
			if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.FrontLeft) {
				if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.FrontRight) {
					if (wallOrientation2 != Belsavel.CellBoard.WallOrientation.BothOrFloor) {
						ProtoBuf.ProtoWriter.ThrowEnumException(writer, wallOrientation2);
					} else {
						ProtoBuf.ProtoWriter.WriteInt32(2, writer);
					}
				} else {
					ProtoBuf.ProtoWriter.WriteInt32(1, writer);
				}
			} else {
				ProtoBuf.ProtoWriter.WriteInt32(0, writer);
			}
		}

		/// <summary>
		/// Merges the nested change event, five integers and two orientations into the given or a
		/// new MoveWallDecoChangeEventMessage.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage Read(Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage message, ProtoBuf.ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					// The nested ChangeEventMessage is read within its own sub-item, and it
					// replaces the current value only when the nested Read returns non-null.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = message.ChangeEventMessage;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = GarnoLor.Read(changeEventMessage2, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = changeEventMessage3;
					if (changeEventMessage != null) {
						message.ChangeEventMessage = changeEventMessage;
					}
					continue;
				}
				if (field == 2) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					message.x = reader.ReadInt32();
					continue;
				}
				if (field == 3) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					message.z = reader.ReadInt32();
					continue;
				}
				if (field == 4) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					message.newX = reader.ReadInt32();
					continue;
				}
				if (field == 5) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					message.newZ = reader.ReadInt32();
					continue;
				}
				if (field == 6) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					message.itemId = reader.ReadInt32();
					continue;
				}
				if (field == 7) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					// Wire numbers are mapped back to WallOrientation as the inverse of Write: 0
					// FrontLeft, 1 FrontRight, 2 BothOrFloor; for example a wire value of 1 yields
					// FrontRight, and any other number goes to ThrowEnumException.
					int value = reader.ReadInt32();
					Belsavel.CellBoard.WallOrientation orientation;
					if (value != 0) {
						if (value != 1) {
							if (value != 2) {
								reader.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), value);
								orientation = Belsavel.CellBoard.WallOrientation.FrontLeft;
							} else {
								orientation = Belsavel.CellBoard.WallOrientation.BothOrFloor;
							}
						} else {
							orientation = Belsavel.CellBoard.WallOrientation.FrontRight;
						}
					} else {
						orientation = Belsavel.CellBoard.WallOrientation.FrontLeft;
					}
					message.orientation = orientation;
					continue;
				}
				if (field == 8) {
					if (message == null) {
						Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
						message = moveWallDecoChangeEventMessage;
					}
					// Field 8 uses the same reverse mapping as field 7, storing the result in
					// newOrientation.
					int value = reader.ReadInt32();
					Belsavel.CellBoard.WallOrientation newOrientation;
					if (value != 0) {
						if (value != 1) {
							if (value != 2) {
								reader.ThrowEnumException(typeof(Belsavel.CellBoard.WallOrientation), value);
								newOrientation = Belsavel.CellBoard.WallOrientation.FrontLeft;
							} else {
								newOrientation = Belsavel.CellBoard.WallOrientation.BothOrFloor;
							}
						} else {
							newOrientation = Belsavel.CellBoard.WallOrientation.FrontRight;
						}
					} else {
						newOrientation = Belsavel.CellBoard.WallOrientation.FrontLeft;
					}
					message.newOrientation = newOrientation;
					continue;
				}
				// Unrecognised fields are skipped after making sure an instance exists, so the
				// message survives fields it does not know.
				if (message == null) {
					Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
					message = moveWallDecoChangeEventMessage;
				}
				reader.SkipField();
			}
			// With no fields at all, a fresh MoveWallDecoChangeEventMessage is still created and
			// noted, so callers always receive an object.
			if (message == null) {
				Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage moveWallDecoChangeEventMessage = new Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(moveWallDecoChangeEventMessage, reader);
				message = moveWallDecoChangeEventMessage;
			}
			return message;
		}
	}
}
