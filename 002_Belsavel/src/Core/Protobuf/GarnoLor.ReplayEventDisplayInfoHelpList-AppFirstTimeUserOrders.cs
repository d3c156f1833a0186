/*
 * Serializes and deserializes several list-wrapper messages in protobuf wire format. Each list
 * wrapper holds one repeated field of nested messages, and one further message pairs integer keys
 * with nested values. Each Write method emits every non-null element as a length-delimited field-1
 * entry, bracketing a call to the element type's own Write overload between StartSubItem and
 * EndSubItem. Each Read method loops over field headers, gathers consecutive field-1 entries into
 * a List through the element type's Read overload, copies them into the values array and skips
 * every other field. Each Read creates its message lazily and registers it with NoteObject, so it
 * never returns null.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.ReplayEvent;
using Belsavel.Tutorials;
using Belsavel.Currency;
using Belsavel.Loot;
using Belsavel.Game;

namespace Belsavel.Core.Protobuf {
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Writes each non-null element of values as field 1 with wire type String
        /// (length-delimited). With values null or empty nothing is written, so a later Read sees
        /// no field 1 and leaves values as the constructor set it.
        /// </summary>
        private	static void Write(ReplayEventDisplayInfoHelpListMessage message, ProtoWriter writer) {
			// Only the exact type is accepted: a subclass instance makes ThrowUnexpectedSubtype
			// throw before any bytes are written, because this method handles only this type's
			// fields.
			if (message.GetType() != typeof(ReplayEventDisplayInfoHelpListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(ReplayEventDisplayInfoHelpListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (StringToStringDictionaryMessage item in message.values) {
                    // Null elements are dropped rather than encoded: a values array of three items
                    // with the middle one null yields two field-1 entries, and Read later returns
                    // an array of length two.
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        // StartSubItem and EndSubItem must bracket the nested Write so the writer
                        // can frame the element's bytes with their length prefix; the token ties
                        // the end call to this exact start.
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        // Overload resolution on the static element type picks the
                        // StringToStringDictionaryMessage Write, which emits that element's own
                        // fields inside the frame.
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Fills the passed message or, if it is null, a new one from the current (sub)message.
		/// ReadFieldHeader returns zero at the end of that message, which stops the loop.
		/// </summary>
		private	static ReplayEventDisplayInfoHelpListMessage Read(ReplayEventDisplayInfoHelpListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					// The instance is created only when the first header arrives, so a
					// caller-supplied message is filled in place. NoteObject registers each object
					// this reader constructs.
					if (message == null) {
						message = new ReplayEventDisplayInfoHelpListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					// Each run of field 1 starts a fresh list. A run that comes after some other
					// field therefore yields a new array that replaces the one assigned earlier;
					// it is not appended to it.
					StringToStringDictionaryMessage[] values = null;
					System.Collections.Generic.List<StringToStringDictionaryMessage> list = new System.Collections.Generic.List<StringToStringDictionaryMessage>();
					// The field number is kept so that TryReadFieldHeader below continues only
					// while the next header carries this same number. Any other header stays
					// unread for the outer loop.
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<StringToStringDictionaryMessage> current = list;
						// The nested Read gets null, so it builds a new element, and it stops at
						// the sub-item boundary set by StartSubItem. EndSubItem then moves the
						// reader past that element's frame.
						SubItemToken token = ProtoReader.StartSubItem(reader);
						StringToStringDictionaryMessage item = Read((StringToStringDictionaryMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The list grows while the count is unknown. Once the run ends, it is copied
					// into an exactly sized array; for example, two entries read give a values
					// array of length two.
					values = new StringToStringDictionaryMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					// Unknown field numbers are skipped by SkipField according to their wire type,
					// so extra fields do not stop reading. The message is still created first, so
					// it exists even if only unknown fields arrive.
					if (message == null) {
						message = new ReplayEventDisplayInfoHelpListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			// An empty input with no headers at all still yields a new, registered message whose
			// values keeps whatever the constructor set.
			if (message == null) {
				message = new ReplayEventDisplayInfoHelpListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Uses the same framing as the other list writers: each non-null
		/// ReplayEventLeaderboardUserMessage goes out as a field-1 sub-item through its own Write
		/// overload.
		/// </summary>
		private	static void Write(ReplayEventLeaderboardUserListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(ReplayEventLeaderboardUserListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(ReplayEventLeaderboardUserListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (ReplayEventLeaderboardUserMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Mirrors the other list readers: consecutive field-1 entries become one
		/// ReplayEventLeaderboardUserMessage array, other fields are skipped, and a null argument
		/// yields a new message.
		/// </summary>
		private	static ReplayEventLeaderboardUserListMessage Read(ReplayEventLeaderboardUserListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new ReplayEventLeaderboardUserListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					ReplayEventLeaderboardUserMessage[] values = null;
					System.Collections.Generic.List<ReplayEventLeaderboardUserMessage> list = new System.Collections.Generic.List<ReplayEventLeaderboardUserMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<ReplayEventLeaderboardUserMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						ReplayEventLeaderboardUserMessage item = Read((ReplayEventLeaderboardUserMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new ReplayEventLeaderboardUserMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new ReplayEventLeaderboardUserListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new ReplayEventLeaderboardUserListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Same field-1 framing, with ReplayEventMessage elements; null elements are dropped, so
		/// the array read back can be shorter than the one written.
		/// </summary>
		private	static void Write(ReplayEventListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(ReplayEventListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(ReplayEventListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (ReplayEventMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Gathers consecutive field-1 entries into a ReplayEventMessage array through the element
		/// Read overload; unknown fields are skipped.
		/// </summary>
		private	static ReplayEventListMessage Read(ReplayEventListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new ReplayEventListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					ReplayEventMessage[] values = null;
					System.Collections.Generic.List<ReplayEventMessage> list = new System.Collections.Generic.List<ReplayEventMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<ReplayEventMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						ReplayEventMessage item = Read((ReplayEventMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new ReplayEventMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new ReplayEventListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new ReplayEventListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Writes each non-null ReplayEventProgressMessage as a length-prefixed field-1 sub-item;
		/// an empty or null values array writes nothing.
		/// </summary>
		private	static void Write(ReplayEventProgressListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(ReplayEventProgressListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(ReplayEventProgressListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (ReplayEventProgressMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Rebuilds the ReplayEventProgressMessage array from consecutive field-1 entries; a later,
		/// separate run of field 1 replaces the earlier array.
		/// </summary>
		private	static ReplayEventProgressListMessage Read(ReplayEventProgressListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new ReplayEventProgressListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					ReplayEventProgressMessage[] values = null;
					System.Collections.Generic.List<ReplayEventProgressMessage> list = new System.Collections.Generic.List<ReplayEventProgressMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<ReplayEventProgressMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						ReplayEventProgressMessage item = Read((ReplayEventProgressMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new ReplayEventProgressMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new ReplayEventProgressListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new ReplayEventProgressListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Same pattern for TutorialMessage elements: exact-type check, then each non-null element
		/// as a field-1 sub-item.
		/// </summary>
		private	static void Write(TutorialListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(TutorialListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(TutorialListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (TutorialMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Reads TutorialMessage elements through their own Read overload inside sub-item frames
		/// and stores them as one exactly sized array.
		/// </summary>
		private	static TutorialListMessage Read(TutorialListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new TutorialListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					TutorialMessage[] values = null;
					System.Collections.Generic.List<TutorialMessage> list = new System.Collections.Generic.List<TutorialMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<TutorialMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						TutorialMessage item = Read((TutorialMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new TutorialMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new TutorialListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new TutorialListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Writes each non-null UserGameCurrencyCapMessage as a field-1 sub-item, after the
		/// exact-type check.
		/// </summary>
		private	static void Write(UserGameCurrencyCapListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(UserGameCurrencyCapListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(UserGameCurrencyCapListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (UserGameCurrencyCapMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Collects consecutive field-1 UserGameCurrencyCapMessage entries into values and skips
		/// other fields.
		/// </summary>
		private	static UserGameCurrencyCapListMessage Read(UserGameCurrencyCapListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new UserGameCurrencyCapListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					UserGameCurrencyCapMessage[] values = null;
					System.Collections.Generic.List<UserGameCurrencyCapMessage> list = new System.Collections.Generic.List<UserGameCurrencyCapMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<UserGameCurrencyCapMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						UserGameCurrencyCapMessage item = Read((UserGameCurrencyCapMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new UserGameCurrencyCapMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new UserGameCurrencyCapListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new UserGameCurrencyCapListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// The element type here is GameCurrencyAmountMessage, not a type named after the list, so
		/// the nested Write called is that type's overload.
		/// </summary>
		private	static void Write(UserGameCurrencyListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(UserGameCurrencyListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(UserGameCurrencyListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (GameCurrencyAmountMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Reads field-1 entries as GameCurrencyAmountMessage through that type's Read overload,
		/// which matches the element type used by the writer above.
		/// </summary>
		private	static UserGameCurrencyListMessage Read(UserGameCurrencyListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new UserGameCurrencyListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					GameCurrencyAmountMessage[] values = null;
					System.Collections.Generic.List<GameCurrencyAmountMessage> list = new System.Collections.Generic.List<GameCurrencyAmountMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<GameCurrencyAmountMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						GameCurrencyAmountMessage item = Read((GameCurrencyAmountMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new GameCurrencyAmountMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new UserGameCurrencyListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new UserGameCurrencyListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Writes each non-null UserLootTrackingMessage as a field-1 sub-item; null elements are
		/// dropped.
		/// </summary>
		private	static void Write(UserLootTrackingListMessage message, ProtoWriter writer) {
			if (message.GetType() != typeof(UserLootTrackingListMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(UserLootTrackingListMessage), message.GetType());
			}
			if (message.values != null) {
				foreach (UserLootTrackingMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
		/// <summary>
		/// Rebuilds the UserLootTrackingMessage array from consecutive field-1 entries; empty input
		/// still returns a new, registered message.
		/// </summary>
		private	static UserLootTrackingListMessage Read(UserLootTrackingListMessage message, ProtoReader reader) {
			int field;
			while ((field = reader.ReadFieldHeader()) > 0) {
				if (field == 1) {
					if (message == null) {
						message = new UserLootTrackingListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					UserLootTrackingMessage[] values = null;
					System.Collections.Generic.List<UserLootTrackingMessage> list = new System.Collections.Generic.List<UserLootTrackingMessage>();
					int fieldNumber = reader.FieldNumber;
					do {
						System.Collections.Generic.List<UserLootTrackingMessage> current = list;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						UserLootTrackingMessage item = Read((UserLootTrackingMessage)null, reader);
						ProtoReader.EndSubItem(token, reader);
						current.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					values = new UserLootTrackingMessage[list.Count];
					list.CopyTo(values, 0);
					if (values != null) {
						message.values = values;
					}
				}
				else {
					if (message == null) {
						message = new UserLootTrackingListMessage();
						ProtoReader.NoteObject(message, reader);
					}
					reader.SkipField();
				}
			}
			if (message == null) {
				message = new UserLootTrackingListMessage();
				ProtoReader.NoteObject(message, reader);
			}
			return message;
		}
		/// <summary>
		/// Writes keys and values as two separate repeated fields rather than as pairs: first every
		/// key as its own field-1 varint, then every non-null value as a length-delimited field-2
		/// entry.
		/// </summary>
		private	static void Write(AppFirstTimeUserOrdersMessage message, ProtoWriter writer) {
			// This hook runs before the type check and before keys or values are read, so anything
			// it sets on them is what gets written.
			message.BeforeProtbufSerialize();
			if (message.GetType() != typeof(AppFirstTimeUserOrdersMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(AppFirstTimeUserOrdersMessage), message.GetType());
			}
			// Keys are written unpacked, one header per key, in array order, and a null array
			// writes none. A negative key written as an Int32 varint takes ten bytes on the wire.
			if (message.keys != null) {
				foreach (int key in message.keys) {
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt32(key, writer);
				}
			}
			if (message.values != null) {
				// Keys and values are matched only by position. A null value is skipped while its
				// key is still written: keys {5, 7} with values {a, null} give two field-1 entries
				// but one field-2 entry.
				foreach (AppFirstTimeUserOrdersPerBusinessMessage item in message.values) {
                    if (item != null) {
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        // Uses the same length-prefixed framing as the list writers, with each
                        // AppFirstTimeUserOrdersPerBusinessMessage written through its own Write
                        // overload.
                        SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                        Write(item, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
				}
			}
		}
    }
}
