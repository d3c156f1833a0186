/*
 * Serializes message types built on ProtobufDictionary or ProtobufList to and from protobuf, using
 * ProtoWriter and ProtoReader directly. Each dictionary goes on the wire as two parallel repeated
 * fields: field 1 carries the keys and field 2 the values. Each Write calls the type's
 * BeforeProtbufSerialize, rejects subtypes, then emits every non-null key and then every non-null
 * value. Each Read walks the field headers, creates the instance on the first field, gathers runs
 * of the same field into arrays, skips unknown fields, and calls AfterProtobufDeserialize last.
 * Nested message values are written and read by the matching Write/Read overloads inside
 * length-prefixed sub-items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Levels;
using Belsavel.Core.Initialization;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using Belsavel.CellBoard;
using Belsavel.Currency;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : TypeModel
	{
		#region Belsavel.Core.GameContext.AppStringsMessage

		/// <summary>
		/// Writes the string-to-string map as two runs: each non-null key as a field 1 string, then
		/// each non-null value as a field 2 string. BeforeProtbufSerialize runs first so that the
		/// keys and values arrays it prepares are what get written. The subtype check comes after
		/// the hook, so the hook still runs when the write then throws.
		/// </summary>
		static void Write(Belsavel.Core.GameContext.AppStringsMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<string, string>)instance).BeforeProtbufSerialize();
			// Only the exact type is accepted. A derived instance throws through
			// ThrowUnexpectedSubtype instead of being written with the base layout.
			if (instance.GetType() != typeof(Belsavel.Core.GameContext.AppStringsMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.AppStringsMessage), instance.GetType());
			}
			{
				string[] local = ((ProtobufDictionary<string, string>)instance).keys;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						// Null entries are skipped. For keys ["a", null, "b"] the stream holds
						// field 1 "a" and field 1 "b" only.
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
			{
				string[] local = ((ProtobufDictionary<string, string>)instance).values;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
		}
		/// <summary>
		/// Rebuilds the map from the stream, filling the passed instance or creating one when it is
		/// null. Headers are read until ReadFieldHeader returns zero at the end of the message.
		/// Field 1 fills keys and field 2 fills values. AfterProtobufDeserialize runs last so that
		/// it sees both arrays.
		/// </summary>
		static Belsavel.Core.GameContext.AppStringsMessage Read(Belsavel.Core.GameContext.AppStringsMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						// The instance is created on the first field and registered with the
						// reader's object tracking through NoteObject before any more data is
						// read.
						if (instance == null)
						{
							instance = new Belsavel.Core.GameContext.AppStringsMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						// Consecutive field-1 entries are gathered in one pass, because
						// TryReadFieldHeader consumes the next header only when it has the same
						// number. For the stream 1:"a", 1:"b", 2:"x", the loop collects ["a","b"]
						// and leaves field 2 for the next iteration of the outer loop.
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						// The list becomes a new array that is assigned, not appended. If field 1
						// shows up again after another field, that later run replaces these keys.
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, string>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.Core.GameContext.AppStringsMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, string>)instance).values = tmp;
						}
						continue;
					}

				// An unknown field number still forces an instance into existence. SkipField then
				// discards its payload, so fields this reader does not handle are passed over.
				default: {
					if (instance == null)
					{
						instance = new Belsavel.Core.GameContext.AppStringsMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			// An empty stream reaches here with no instance, and one is still created, so the
			// method never returns null. AfterProtobufDeserialize then runs with no keys or values
			// assigned.
			if (instance == null)
			{
				instance = new Belsavel.Core.GameContext.AppStringsMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<string, string>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.CellBoard.CTAInfoMessage

		/// <summary>
		/// Uses the same layout as AppStringsMessage. After BeforeProtbufSerialize prepares the
		/// arrays, the non-null string keys go out as field 1 and the non-null string values as
		/// field 2.
		/// </summary>
		static void Write(Belsavel.CellBoard.CTAInfoMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<string, string>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.CellBoard.CTAInfoMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.CTAInfoMessage), instance.GetType());
			}
			{
				string[] local = ((ProtobufDictionary<string, string>)instance).keys;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
			{
				string[] local = ((ProtobufDictionary<string, string>)instance).values;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
		}
		/// <summary>
		/// Works like the AppStringsMessage reader. Field 1 runs become keys, field 2 runs become
		/// values, other fields are skipped, and AfterProtobufDeserialize completes the object.
		/// </summary>
		static Belsavel.CellBoard.CTAInfoMessage Read(Belsavel.CellBoard.CTAInfoMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.CellBoard.CTAInfoMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, string>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.CellBoard.CTAInfoMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, string>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.CellBoard.CTAInfoMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					// As in every reader here, an instance exists before SkipField, so the return
					// value is never null even when only unknown fields arrive.
					reader.SkipField(); continue; }
				}
			}

			if (instance == null)
			{
				instance = new Belsavel.CellBoard.CTAInfoMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<string, string>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.Currency.GameCurrencyExchangeRateList

		/// <summary>
		/// Writes the list's values as repeated field 1, each one a nested
		/// GameCurrencyExchangeRateMessage. Unlike the dictionary types, this type calls no
		/// before-serialize hook.
		/// </summary>
		static void Write(Belsavel.Currency.GameCurrencyExchangeRateList instance, ProtoWriter writer)
		{
			if (instance.GetType() != typeof(Belsavel.Currency.GameCurrencyExchangeRateList))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Currency.GameCurrencyExchangeRateList), instance.GetType());
			}
			{
				Belsavel.Currency.GameCurrencyExchangeRateMessage[] local = ((ProtobufList<Belsavel.Currency.GameCurrencyExchangeRateMessage>)instance).values;
				if(local != null)
				{
					for(int i=0;i<local.Length;i++)
					{
						Belsavel.Currency.GameCurrencyExchangeRateMessage elementsInLocal = local[i];
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							// StartSubItem opens a length-prefixed block, the
							// GameCurrencyExchangeRateMessage overload of Write fills it, and
							// EndSubItem closes it with its length. The calls must stay paired, or
							// the framing of the enclosing message breaks.
							SubItemToken token = ProtoWriter.StartSubItem(elementsInLocal, writer);
							Write(elementsInLocal, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads repeated field 1 as nested GameCurrencyExchangeRateMessage items into values. No
		/// after-deserialize hook runs for this list type.
		/// </summary>
		static Belsavel.Currency.GameCurrencyExchangeRateList Read(Belsavel.Currency.GameCurrencyExchangeRateList instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.Currency.GameCurrencyExchangeRateList();
							ProtoReader.NoteObject(instance, reader);
						}
						List<Belsavel.Currency.GameCurrencyExchangeRateMessage> list = new List<Belsavel.Currency.GameCurrencyExchangeRateMessage>();
						int field = reader.FieldNumber;
						do 
						{
							// Each element is read inside its own sub-item. StartSubItem bounds
							// the reader to that element's length, Read with a null instance
							// builds a new element, and EndSubItem moves past the element.
							list.Add(((global::System.Func<Belsavel.Currency.GameCurrencyExchangeRateMessage>)delegate() { SubItemToken token = ProtoReader.StartSubItem(reader); Belsavel.Currency.GameCurrencyExchangeRateMessage value = Read((Belsavel.Currency.GameCurrencyExchangeRateMessage) null, reader); ProtoReader.EndSubItem(token, reader); return value; })());
						}
						while (reader.TryReadFieldHeader(field));
						Belsavel.Currency.GameCurrencyExchangeRateMessage[] tmp = new Belsavel.Currency.GameCurrencyExchangeRateMessage[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufList<Belsavel.Currency.GameCurrencyExchangeRateMessage>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.Currency.GameCurrencyExchangeRateList();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			// With no field 1 in the stream, the list object is still returned, and values keeps
			// whatever the constructor set.
			if (instance == null)
			{
				instance = new Belsavel.Currency.GameCurrencyExchangeRateList();
				ProtoReader.NoteObject(instance, reader);
			}
			return instance;
		}

		#endregion

		#region Belsavel.Items.ItemGrantScheduleMessage

		/// <summary>
		/// Writes an int-keyed map. Each key is an unpacked varint under field 1, and each non-null
		/// ItemGrantsAtThresholdMessage is a nested message under field 2.
		/// </summary>
		static void Write(Belsavel.Items.ItemGrantScheduleMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.Items.ItemGrantScheduleMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemGrantScheduleMessage), instance.GetType());
			}
			{
				int[] local = ((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).keys;
				if(local != null)
				{
					// Int keys need no null check. For keys [3, 10] the stream gets field 1 varint
					// 3 and then field 1 varint 10, with one header per key.
					foreach(int elementsInLocal in local)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
						ProtoWriter.WriteInt32(elementsInLocal, writer);
					}
				}
			}
			{
				Belsavel.Items.ItemGrantsAtThresholdMessage[] local = ((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).values;
				if(local != null)
				{
					for(int i=0;i<local.Length;i++)
					{
						Belsavel.Items.ItemGrantsAtThresholdMessage elementsInLocal = local[i];
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							SubItemToken token = ProtoWriter.StartSubItem(elementsInLocal, writer);
							Write(elementsInLocal, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads the int-keyed map. Keys may arrive packed or unpacked, and values arrive as nested
		/// messages decoded by the ItemGrantsAtThresholdMessage reader.
		/// </summary>
		static Belsavel.Items.ItemGrantScheduleMessage Read(Belsavel.Items.ItemGrantScheduleMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.Items.ItemGrantScheduleMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<int> list = new List<int>();
						// A length-delimited wire type on field 1 marks a packed block. The
						// varints inside are read until HasSubValue reports that the block is used
						// up. A single packed entry holding 3 and 10 therefore yields the same
						// keys [3, 10] as two separate varint fields.
						if (reader.WireType == WireType.String)
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							while (ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								list.Add(reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token, reader);
						}
						else
						{
							// Otherwise each key has its own header, and consecutive field-1
							// varints are collected the same way as string keys.
							int field = reader.FieldNumber;
							do 
							{
								list.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(field));
						}
						int[] tmp = new int[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.Items.ItemGrantScheduleMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<Belsavel.Items.ItemGrantsAtThresholdMessage> list = new List<Belsavel.Items.ItemGrantsAtThresholdMessage>();
						int field = reader.FieldNumber;
						do 
						{
							// Each threshold message is read inside its own sub-item by the
							// ItemGrantsAtThresholdMessage Read overload, starting from a null
							// instance.
							list.Add(((global::System.Func<Belsavel.Items.ItemGrantsAtThresholdMessage>)delegate() { SubItemToken token = ProtoReader.StartSubItem(reader); Belsavel.Items.ItemGrantsAtThresholdMessage value = Read((Belsavel.Items.ItemGrantsAtThresholdMessage) null, reader); ProtoReader.EndSubItem(token, reader); return value; })());
						}
						while (reader.TryReadFieldHeader(field));
						Belsavel.Items.ItemGrantsAtThresholdMessage[] tmp = new Belsavel.Items.ItemGrantsAtThresholdMessage[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.Items.ItemGrantScheduleMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			if (instance == null)
			{
				instance = new Belsavel.Items.ItemGrantScheduleMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<int, Belsavel.Items.ItemGrantsAtThresholdMessage>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.Items.ItemGrantSchedulesMessage

		/// <summary>
		/// Writes the outer map from string to ItemGrantScheduleMessage. Keys go out as field 1
		/// strings, and values as nested field 2 messages written by the ItemGrantScheduleMessage
		/// overload, which nests its own threshold messages in turn.
		/// </summary>
		static void Write(Belsavel.Items.ItemGrantSchedulesMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.Items.ItemGrantSchedulesMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.ItemGrantSchedulesMessage), instance.GetType());
			}
			{
				string[] local = ((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).keys;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
			{
				Belsavel.Items.ItemGrantScheduleMessage[] local = ((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).values;
				if(local != null)
				{
					for(int i=0;i<local.Length;i++)
					{
						Belsavel.Items.ItemGrantScheduleMessage elementsInLocal = local[i];
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							SubItemToken token = ProtoWriter.StartSubItem(elementsInLocal, writer);
							// This recursive call runs the inner schedule's own
							// BeforeProtbufSerialize, once for each value, after the outer hook
							// has already run.
							Write(elementsInLocal, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads the outer map. Each field 2 element is decoded by the ItemGrantScheduleMessage
		/// reader, so every inner schedule has its AfterProtobufDeserialize run before the outer
		/// one.
		/// </summary>
		static Belsavel.Items.ItemGrantSchedulesMessage Read(Belsavel.Items.ItemGrantSchedulesMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.Items.ItemGrantSchedulesMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.Items.ItemGrantSchedulesMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<Belsavel.Items.ItemGrantScheduleMessage> list = new List<Belsavel.Items.ItemGrantScheduleMessage>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(((global::System.Func<Belsavel.Items.ItemGrantScheduleMessage>)delegate() { SubItemToken token = ProtoReader.StartSubItem(reader); Belsavel.Items.ItemGrantScheduleMessage value = Read((Belsavel.Items.ItemGrantScheduleMessage) null, reader); ProtoReader.EndSubItem(token, reader); return value; })());
						}
						while (reader.TryReadFieldHeader(field));
						Belsavel.Items.ItemGrantScheduleMessage[] tmp = new Belsavel.Items.ItemGrantScheduleMessage[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.Items.ItemGrantSchedulesMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			if (instance == null)
			{
				instance = new Belsavel.Items.ItemGrantSchedulesMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<string, Belsavel.Items.ItemGrantScheduleMessage>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.Levels.LevelsLeaderboardFriendMapMessage

		/// <summary>
		/// Writes a string-keyed map whose values are typed only as object. Keys go out as field 1
		/// strings, and each non-null value goes out as field 2 through BclHelpers.WriteNetObject.
		/// </summary>
		static void Write(Belsavel.Levels.LevelsLeaderboardFriendMapMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<string, object>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.Levels.LevelsLeaderboardFriendMapMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelsLeaderboardFriendMapMessage), instance.GetType());
			}
			{
				string[] local = ((ProtobufDictionary<string, object>)instance).keys;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
			{
				object[] local = ((ProtobufDictionary<string, object>)instance).values;
				if(local != null)
				{
					foreach(object elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							// DynamicType makes WriteNetObject store each value's type together
							// with its data. That stored type is what lets the reader rebuild a
							// concrete object for a slot typed as object.
							BclHelpers.WriteNetObject(elementsInLocal, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
						}
					}
				}
			}
		}
		static Belsavel.Levels.LevelsLeaderboardFriendMapMessage Read(Belsavel.Levels.LevelsLeaderboardFriendMapMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<string> list = new List<string>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(reader.ReadString());
						}
						while (reader.TryReadFieldHeader(field));
						string[] tmp = new string[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, object>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<object> list = new List<object>();
						int field = reader.FieldNumber;
						do 
						{
							// ReadNetObject gets no expected type here, so with DynamicType it
							// builds each value from the type that the writer stored.
							list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
						}
						while (reader.TryReadFieldHeader(field));
						object[] tmp = new object[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<string, object>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			if (instance == null)
			{
				instance = new Belsavel.Levels.LevelsLeaderboardFriendMapMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<string, object>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.Levels.LevelsLeaderboardLevelMapMessage

		/// <summary>
		/// Writes the int-keyed counterpart of the friend map. Keys go out as unpacked varints in
		/// field 1, and non-null object values as field 2 entries that carry their type.
		/// </summary>
		static void Write(Belsavel.Levels.LevelsLeaderboardLevelMapMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<int, object>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.Levels.LevelsLeaderboardLevelMapMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelsLeaderboardLevelMapMessage), instance.GetType());
			}
			{
				int[] local = ((ProtobufDictionary<int, object>)instance).keys;
				if(local != null)
				{
					foreach(int elementsInLocal in local)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
						ProtoWriter.WriteInt32(elementsInLocal, writer);
					}
				}
			}
			{
				object[] local = ((ProtobufDictionary<int, object>)instance).values;
				if(local != null)
				{
					foreach(object elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							BclHelpers.WriteNetObject(elementsInLocal, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
						}
					}
				}
			}
		}
		/// <summary>
		/// Accepts packed or unpacked int keys, like the ItemGrantScheduleMessage reader, and reads
		/// each value as a dynamic-typed object.
		/// </summary>
		static Belsavel.Levels.LevelsLeaderboardLevelMapMessage Read(Belsavel.Levels.LevelsLeaderboardLevelMapMessage instance, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					case (1):
					{
						if (instance == null)
						{
							instance = new Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<int> list = new List<int>();
						if (reader.WireType == WireType.String)
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							while (ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								list.Add(reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token, reader);
						}
						else
						{
							int field = reader.FieldNumber;
							do 
							{
								list.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(field));
						}
						int[] tmp = new int[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<int, object>)instance).keys = tmp;
						}
						continue;
					}
					case (2):
					{
						if (instance == null)
						{
							instance = new Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
							ProtoReader.NoteObject(instance, reader);
						}
						List<object> list = new List<object>();
						int field = reader.FieldNumber;
						do 
						{
							list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
						}
						while (reader.TryReadFieldHeader(field));
						object[] tmp = new object[list.Count];
						list.CopyTo(tmp, 0);
						tmp = tmp;
						if(tmp != null)
						{
							((ProtobufDictionary<int, object>)instance).values = tmp;
						}
						continue;
					}

				default: {
					if (instance == null)
					{
						instance = new Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
						ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField(); continue; }
				}
			}

			if (instance == null)
			{
				instance = new Belsavel.Levels.LevelsLeaderboardLevelMapMessage();
				ProtoReader.NoteObject(instance, reader);
			}
			((ProtobufDictionary<int, object>)instance).AfterProtobufDeserialize();
			return instance;
		}

		#endregion

		#region Belsavel.Core.Initialization.PrefabPreloadMapMessage

		/// <summary>
		/// Writes the string-keyed map of PrefabPreloadInfoMessage. Keys go out as field 1 strings,
		/// and each non-null info as a nested field 2 message built by that type's Write overload.
		/// </summary>
		static void Write(Belsavel.Core.Initialization.PrefabPreloadMapMessage instance, ProtoWriter writer)
		{
			((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)instance).BeforeProtbufSerialize();
			if (instance.GetType() != typeof(Belsavel.Core.Initialization.PrefabPreloadMapMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Initialization.PrefabPreloadMapMessage), instance.GetType());
			}
			{
				string[] local = ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)instance).keys;
				if(local != null)
				{
					foreach(string elementsInLocal in local)
					{
						if(elementsInLocal != null)
						{
							ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
							ProtoWriter.WriteString(elementsInLocal, writer);
						}
					}
				}
			}
			{
				Belsavel.Core.Initialization.PrefabPreloadInfoMessage[] local = ((ProtobufDictionary<string, Belsavel.Core.Initialization.PrefabPreloadInfoMessage>)instance).values;
				if(local != null)
				{
					for(int i=0;i<local.Length;i++)
					{
						Belsavel.Core.Initialization.PrefabPreloadInfoMessage elementsInLocal = local[i];
						if(elementsInLocal != null)
						{
							// Field 2 uses the length-delimited wire type because each value is a
							// nested message framed by the sub-item token opened on the next line.
							ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
							SubItemToken token = ProtoWriter.StartSubItem(elementsInLocal, writer);
							Write(elementsInLocal, writer);
							ProtoWriter.EndSubItem(token, writer);
						}
					}
				}
			}
		}

		#endregion


	}
}
