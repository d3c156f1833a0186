/*
 * Converts several order, progression-hint and citizen message types to and from the protobuf wire
 * format, using the protobuf-net ProtoWriter and ProtoReader. Each Write overload first rejects
 * any runtime type other than the exact declared class. It then emits fields in ascending
 * field-number order, skipping null references and always writing value-type fields. Nested
 * messages are handed to the Write or Read overload for their own type inside a length-prefixed
 * sub-item. Each Read overload loops over field headers until the message ends, merges into the
 * instance it was given or creates one lazily, and skips unknown field numbers. The two
 * buffered-orders request readers cannot create an instance, so their callers must pass one in.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game;
using Belsavel.Game.ChangeEvents;
using Type = System.Type;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Serializes a completed-order change event as fields 1 to 10. Fields 1, 2, 3, 6 and 10
		/// are omitted when null; the five value fields are emitted every time, so a default
		/// message still produces output.
		/// </summary>
		private static void Write(OrderManagerCompleteOrderChangeEventMessage message, ProtoBuf.ProtoWriter writer)
		{
			// Only the exact class passes this check; a derived instance makes
			// ThrowUnexpectedSubtype throw before anything is written.
			if (message.GetType() != typeof(OrderManagerCompleteOrderChangeEventMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(OrderManagerCompleteOrderChangeEventMessage), message.GetType());
			// The base change-event data travels as nested field 1. The String wire type marks a
			// length-prefixed block, and the token from StartSubItem must go back to EndSubItem so
			// the writer can close that block with the right length.
			ChangeEventMessage oChangeEventMessage296 = (message.ChangeEventMessage);
			if (oChangeEventMessage296 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken297 = ProtoBuf.ProtoWriter.StartSubItem(oChangeEventMessage296, writer);
				Write(oChangeEventMessage296, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken297, writer);
			}
			// Only null suppresses the field, so an empty string is still written as a header
			// followed by a zero length.
			string orderHash = (message.orderHash);
			if (orderHash != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(orderHash, writer);
			}
			string nextOrderHash = (message.nextOrderHash);
			if (nextOrderHash != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(nextOrderHash, writer);
			}
			// Booleans are written as varints even when false, so a false flag costs two bytes
			// (header plus 0) rather than being left out.
			bool shouldDiscard = (message.shouldDiscard);
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(shouldDiscard, writer);
			// Unsigned varint: for example, a cellId of 300 becomes the header byte 0x28 ((5 << 3)
			// | 0), followed by 0xAC 0x02.
			ulong cellId = (message.cellId);
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt64(cellId, writer);
			// The loot-drop map is not written inline; it goes to the overload for its own type as
			// a nested message under field 6.
			IntToIntDictionaryMessage oIntToIntDictionaryMessage298 = (message.lootDropIds);
			if (oIntToIntDictionaryMessage298 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken299 = ProtoBuf.ProtoWriter.StartSubItem(oIntToIntDictionaryMessage298, writer);
				Write(oIntToIntDictionaryMessage298, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken299, writer);
			}
			bool isFirstTimeUserOrder = (message.isFirstTimeUserOrder);
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(isFirstTimeUserOrder, writer);
			bool shouldBuyMissingItems = (message.shouldBuyMissingItems);
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(shouldBuyMissingItems, writer);
			// As a protobuf int32 varint, a negative cost is sign-extended and takes ten bytes,
			// while small non-negative costs take one or two.
			int missingItemsClientFavorCost = (message.missingItemsClientFavorCost);
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(missingItemsClientFavorCost, writer);
			// The follow-up order is nested under field 10 and is skipped when absent, so a reader
			// keeps whatever nextOrderMessage it already had.
			AppOrderMessage oAppOrderMessage300 = (message.nextOrderMessage);
			if (oAppOrderMessage300 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken301 = ProtoBuf.ProtoWriter.StartSubItem(oAppOrderMessage300, writer);
				Write(oAppOrderMessage300, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken301, writer);
			}
		}

		/// <summary>
		/// Deserializes a completed-order event. When message is non-null, incoming fields are
		/// merged into it and the same object is returned; when it is null, an instance is created
		/// on the first field, or at the end if the payload is empty.
		/// </summary>
		private static OrderManagerCompleteOrderChangeEventMessage Read(OrderManagerCompleteOrderChangeEventMessage message, ProtoBuf.ProtoReader reader)
		{
			OrderManagerCompleteOrderChangeEventMessage oOrderManagerCompleteOrderChangeEventMessage293 = (message);
			// The offset is always zero here, so each case label matches the raw field number read
			// from the stream.
			int nFieldNumberOffset294 = 0;
			int num;
			// ReadFieldHeader returns zero when the current message or sub-item is exhausted, and
			// that ends the loop.
			while ((num = reader.ReadFieldHeader()) > 0)
				switch (num + nFieldNumberOffset294)
				{
					case 1: {
						// This lazy-creation block is repeated in every case because any field may
						// arrive first. NoteObject registers the new instance with the reader
						// before its fields are filled.
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue302 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue302, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue302;
						}
						// The existing nested value is passed down so that the nested Read merges
						// into it. A null result never clears the field, because the assignment
						// only happens for non-null values.
						ChangeEventMessage oSubValue = oOrderManagerCompleteOrderChangeEventMessage293.ChangeEventMessage;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						ChangeEventMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerCompleteOrderChangeEventMessage293.ChangeEventMessage = oValue;
						continue;
					}
					case 2: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue303 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue303, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue303;
						}
						// A null string leaves the previous orderHash in place; an empty string
						// does replace it.
						string orderHash = reader.ReadString();
						if (orderHash != null)
							oOrderManagerCompleteOrderChangeEventMessage293.orderHash = orderHash;
						continue;
					}
					case 3: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue304 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue304, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue304;
						}
						string nextOrderHash = reader.ReadString();
						if (nextOrderHash != null)
							oOrderManagerCompleteOrderChangeEventMessage293.nextOrderHash = nextOrderHash;
						continue;
					}
					case 4: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue305 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue305, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue305;
						}
						// Scalars are assigned directly, so if a field number appears more than
						// once, the last value read wins.
						bool shouldDiscard = reader.ReadBoolean();
						oOrderManagerCompleteOrderChangeEventMessage293.shouldDiscard = shouldDiscard;
						continue;
					}
					case 5: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue306 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue306, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue306;
						}
						// cellId is read as an unsigned 64-bit varint, which matches the
						// WriteUInt64 used by the writer for field 5.
						ulong cellId = reader.ReadUInt64();
						oOrderManagerCompleteOrderChangeEventMessage293.cellId = cellId;
						continue;
					}
					case 6: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue307 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue307, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue307;
						}
						// Loot drops merge into any existing map instance in the same way as the
						// nested field 1 above.
						IntToIntDictionaryMessage oSubValue = oOrderManagerCompleteOrderChangeEventMessage293.lootDropIds;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						IntToIntDictionaryMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerCompleteOrderChangeEventMessage293.lootDropIds = oValue;
						continue;
					}
					case 7: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue308 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue308, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue308;
						}
						bool isFirstTimeUserOrder = reader.ReadBoolean();
						oOrderManagerCompleteOrderChangeEventMessage293.isFirstTimeUserOrder = isFirstTimeUserOrder;
						continue;
					}
					case 8: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue309 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue309, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue309;
						}
						bool shouldBuyMissingItems = reader.ReadBoolean();
						oOrderManagerCompleteOrderChangeEventMessage293.shouldBuyMissingItems = shouldBuyMissingItems;
						continue;
					}
					case 9: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue310 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue310, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue310;
						}
						// This matches the signed int32 varint written for field 9, so a ten-byte
						// negative encoding reads back as the original negative number.
						int missingItemsClientFavorCost = reader.ReadInt32();
						oOrderManagerCompleteOrderChangeEventMessage293.missingItemsClientFavorCost = missingItemsClientFavorCost;
						continue;
					}
					case 10: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue311 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue311, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue311;
						}
						// The next order is merged into the current nextOrderMessage, if there is
						// one, through the AppOrderMessage overload.
						AppOrderMessage oSubValue = oOrderManagerCompleteOrderChangeEventMessage293.nextOrderMessage;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						AppOrderMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerCompleteOrderChangeEventMessage293.nextOrderMessage = oValue;
						continue;
					}
					// Unknown field numbers are consumed and discarded, so payloads carrying extra
					// fields still deserialize. The instance is still created first so that the
					// return value is never null.
					default: {
						if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
						{
							OrderManagerCompleteOrderChangeEventMessage oValue313 = new OrderManagerCompleteOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue313, reader);
							oOrderManagerCompleteOrderChangeEventMessage293 = oValue313;
						}
						reader.SkipField();
						continue;
					}
				}
			// Reached only when no header was read and no instance was passed in, so an empty
			// payload yields a default-valued object rather than null.
			if (oOrderManagerCompleteOrderChangeEventMessage293 == null)
			{
				OrderManagerCompleteOrderChangeEventMessage oValue312 = new OrderManagerCompleteOrderChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(oValue312, reader);
				oOrderManagerCompleteOrderChangeEventMessage293 = oValue312;
			}
			return oOrderManagerCompleteOrderChangeEventMessage293;
		}

		/// <summary>
		/// Writes the fertilize-cooldown event: the nested base event as field 1, orderHash as
		/// field 2 when non-null, and clientFavorCost as field 3.
		/// </summary>
		private static void Write(OrderManagerFertilizeCooldownOnOrderChangeEventMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(OrderManagerFertilizeCooldownOnOrderChangeEventMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(OrderManagerFertilizeCooldownOnOrderChangeEventMessage), message.GetType());
			ChangeEventMessage oChangeEventMessage372 = (message.ChangeEventMessage);
			if (oChangeEventMessage372 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken373 = ProtoBuf.ProtoWriter.StartSubItem(oChangeEventMessage372, writer);
				Write(oChangeEventMessage372, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken373, writer);
			}
			string orderHash = (message.orderHash);
			if (orderHash != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(orderHash, writer);
			}
			// The cost is written even when it is zero, as a two-byte header-plus-varint pair.
			int clientFavorCost = (message.clientFavorCost);
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(clientFavorCost, writer);
		}

		/// <summary>
		/// Reads the fertilize-cooldown event, using the same merge-or-create pattern as the
		/// completed-order reader but recognizing only fields 1 to 3.
		/// </summary>
		private static OrderManagerFertilizeCooldownOnOrderChangeEventMessage Read(OrderManagerFertilizeCooldownOnOrderChangeEventMessage message, ProtoBuf.ProtoReader reader)
		{
			OrderManagerFertilizeCooldownOnOrderChangeEventMessage oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = (message);
			int nFieldNumberOffset370 = 0;
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
				switch (num + nFieldNumberOffset370)
				{
					case 1: {
						if (oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 == null)
						{
							OrderManagerFertilizeCooldownOnOrderChangeEventMessage oValue374 = new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue374, reader);
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = oValue374;
						}
						ChangeEventMessage oSubValue = oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369.ChangeEventMessage;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						ChangeEventMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369.ChangeEventMessage = oValue;
						continue;
					}
					case 2: {
						if (oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 == null)
						{
							OrderManagerFertilizeCooldownOnOrderChangeEventMessage oValue375 = new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue375, reader);
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = oValue375;
						}
						// A null result leaves the existing hash untouched rather than clearing
						// it.
						string orderHash = reader.ReadString();
						if (orderHash != null)
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369.orderHash = orderHash;
						continue;
					}
					case 3: {
						if (oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 == null)
						{
							OrderManagerFertilizeCooldownOnOrderChangeEventMessage oValue376 = new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue376, reader);
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = oValue376;
						}
						int clientFavorCost = reader.ReadInt32();
						oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369.clientFavorCost = clientFavorCost;
						continue;
					}
					// Any field number other than 1 to 3 is skipped after an instance is ensured.
					default: {
						if (oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 == null)
						{
							OrderManagerFertilizeCooldownOnOrderChangeEventMessage oValue371 = new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue371, reader);
							oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = oValue371;
						}
						reader.SkipField();
						continue;
					}
				}
			// An empty payload with no instance passed in still returns a fresh instance with
			// default values.
			if (oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 == null)
			{
				OrderManagerFertilizeCooldownOnOrderChangeEventMessage oValue377 = new OrderManagerFertilizeCooldownOnOrderChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(oValue377, reader);
				oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369 = oValue377;
			}
			return oOrderManagerFertilizeCooldownOnOrderChangeEventMessage369;
		}

		/// <summary>
		/// The refill request carries only its base RequestMessage, written as nested field 1; if
		/// that is null, the message serializes to zero bytes.
		/// </summary>
		private static void Write(OrderManagerRefillBufferedOrdersMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(OrderManagerRefillBufferedOrdersMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(OrderManagerRefillBufferedOrdersMessage), message.GetType());
			RequestMessage oRequestMessage378 = (message.RequestMessage);
			if (oRequestMessage378 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken379 = ProtoBuf.ProtoWriter.StartSubItem(oRequestMessage378, writer);
				Write(oRequestMessage378, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken379, writer);
			}
		}

		/// <summary>
		/// Unlike the event readers, this reader has no way to construct the type. It can only
		/// merge into an instance supplied by the caller.
		/// </summary>
		private static OrderManagerRefillBufferedOrdersMessage Read(OrderManagerRefillBufferedOrdersMessage message, ProtoBuf.ProtoReader reader)
		{
			OrderManagerRefillBufferedOrdersMessage oOrderManagerRefillBufferedOrdersMessage380 = (message);
			int nFieldNumberOffset381 = 0;
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
				switch (num + nFieldNumberOffset381)
				{
					case 1: {
						if (oOrderManagerRefillBufferedOrdersMessage380 == null)
						{
							// With no instance supplied, ThrowCannotCreateInstance throws here on
							// the first field, so the following null assignment and member access
							// are not reached.
							ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerRefillBufferedOrdersMessage));
							oOrderManagerRefillBufferedOrdersMessage380 = null;
						}
						RequestMessage oSubValue = oOrderManagerRefillBufferedOrdersMessage380.RequestMessage;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						RequestMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerRefillBufferedOrdersMessage380.RequestMessage = oValue;
						continue;
					}
					default: {
						if (oOrderManagerRefillBufferedOrdersMessage380 == null)
						{
							ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerRefillBufferedOrdersMessage));
							oOrderManagerRefillBufferedOrdersMessage380 = null;
						}
						// Unknown fields are skipped only when an instance exists; otherwise the
						// throw above fires first.
						reader.SkipField();
						continue;
					}
				}
			// Even an empty payload throws when no instance was passed in, so this method never
			// returns null.
			if (oOrderManagerRefillBufferedOrdersMessage380 == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerRefillBufferedOrdersMessage));
				oOrderManagerRefillBufferedOrdersMessage380 = null;
			}
			return oOrderManagerRefillBufferedOrdersMessage380;
		}

		/// <summary>
		/// Writes the reset request: the nested base request as field 1, then each category id as
		/// its own unpacked field-2 entry.
		/// </summary>
		private static void Write(OrderManagerResetBufferedOrdersMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(OrderManagerResetBufferedOrdersMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(OrderManagerResetBufferedOrdersMessage), message.GetType());
			RequestMessage oRequestMessage382 = (message.RequestMessage);
			if (oRequestMessage382 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken383 = ProtoBuf.ProtoWriter.StartSubItem(oRequestMessage382, writer);
				Write(oRequestMessage382, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken383, writer);
			}
			// A null list and an empty list both produce no field-2 entries, so a reader cannot
			// tell them apart.
			List<int> resetCategoryIds = (message.resetCategoryIds);
			if (resetCategoryIds != null)
			{
				List<int> oValues384 = (resetCategoryIds);
				// Each element gets its own header: the list [3, 8] is written as 0x10 0x03 0x10
				// 0x08, where 0x10 is (2 << 3) | 0.
				foreach (int nValue384 in oValues384)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(nValue384, writer);
				}
			}
		}

		/// <summary>
		/// Reads the reset request into a caller-supplied instance. Category ids are appended to
		/// any existing list, not replacing it.
		/// </summary>
		private static OrderManagerResetBufferedOrdersMessage Read(OrderManagerResetBufferedOrdersMessage message, ProtoBuf.ProtoReader reader)
		{
			OrderManagerResetBufferedOrdersMessage oOrderManagerResetBufferedOrdersMessage385 = (message);
			int nFieldNumberOffset386 = 0;
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
				switch (num + nFieldNumberOffset386)
				{
					case 1: {
						if (oOrderManagerResetBufferedOrdersMessage385 == null)
						{
							// No instance can be created for this type, so a null message causes a
							// throw before any field is read.
							ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerResetBufferedOrdersMessage));
							oOrderManagerResetBufferedOrdersMessage385 = null;
						}
						RequestMessage oSubValue = oOrderManagerResetBufferedOrdersMessage385.RequestMessage;
						ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
						oSubValue = Read(oSubValue, reader);
						ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						RequestMessage oValue = oSubValue;
						if (oValue != null)
							oOrderManagerResetBufferedOrdersMessage385.RequestMessage = oValue;
						continue;
					}
					case 2: {
						if (oOrderManagerResetBufferedOrdersMessage385 == null)
						{
							ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerResetBufferedOrdersMessage));
							oOrderManagerResetBufferedOrdersMessage385 = null;
						}
						// The current list is reused when present, so repeated field-2 occurrences
						// across the stream keep appending to one list.
						List<int> oValues387 = oOrderManagerResetBufferedOrdersMessage385.resetCategoryIds;
						// The original reference is kept so the code can tell, after reading,
						// whether a new list had to be allocated.
						var oValues387_ = oValues387;
						if (oValues387 == null)
							oValues387 = new List<int>();
						// Both encodings are accepted. A non-String wire type means unpacked
						// varints, one header per value; String means a single length-prefixed
						// packed block.
						if (reader.WireType != ProtoBuf.WireType.String)
						{
							// TryReadFieldHeader consumes the next header only if it has this same
							// field number, so consecutive unpacked entries are read in one pass.
							int nFieldNumber388 = reader.FieldNumber;
							do
							{
								int oSubValue = reader.ReadInt32();
								oValues387.Add(oSubValue);
							} while (reader.TryReadFieldHeader(nFieldNumber388));
						}
						else
						{
							// For a packed block, HasSubValue keeps returning true until the
							// block's length is used up; EndSubItem then checks that exactly that
							// many bytes were consumed.
							ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
							{
								int oSubValue = reader.ReadInt32();
								oValues387.Add(oSubValue);
							}
							ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						}
						// The field is assigned only when a new list was allocated. For example,
						// with an existing list [1], reading 2 leaves the same object holding [1,
						// 2] and oValue null. With no existing list, reading 2 allocates [2] and
						// assigns it.
						var oValue = (object)oValues387_ == (object)oValues387 ? null : oValues387;
						if (oValue != null)
							oOrderManagerResetBufferedOrdersMessage385.resetCategoryIds = oValue;
						continue;
					}
					default: {
						if (oOrderManagerResetBufferedOrdersMessage385 == null)
						{
							ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerResetBufferedOrdersMessage));
							oOrderManagerResetBufferedOrdersMessage385 = null;
						}
						reader.SkipField();
						continue;
					}
				}
			// When the payload is empty and no instance was passed in, this throws instead of
			// returning null.
			if (oOrderManagerResetBufferedOrdersMessage385 == null)
			{
				ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(OrderManagerResetBufferedOrdersMessage));
				oOrderManagerResetBufferedOrdersMessage385 = null;
			}
			return oOrderManagerResetBufferedOrdersMessage385;
		}

		/// <summary>
		/// Writes a progression hint as fields 1 to 11. The two strings are skipped when null;
		/// everything else is always written, and activeQuestIds is written as one unpacked field-7
		/// entry per element.
		/// </summary>
		private static void Write(ProgressionHintMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(ProgressionHintMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(ProgressionHintMessage), message.GetType());
			int id = (message.id);
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(id, writer);
			string stringKey = (message.stringKey);
			if (stringKey != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(stringKey, writer);
			}
			int minSeenTimeInterval = (message.minSeenTimeInterval);
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(minSeenTimeInterval, writer);
			int minCityHallLevel = (message.minCityHallLevel);
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(minCityHallLevel, writer);
			int maxCityHallLevel = (message.maxCityHallLevel);
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(maxCityHallLevel, writer);
			int unownedItemId = (message.unownedItemId);
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(unownedItemId, writer);
			// A null array and an empty array both write nothing for field 7.
			int[] activeQuestIds = (message.activeQuestIds);
			if (activeQuestIds != null)
			{
				int[] oValues389 = (activeQuestIds);
				foreach (int nValue389 in oValues389)
				{
					ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
					ProtoBuf.ProtoWriter.WriteInt32(nValue389, writer);
				}
			}
			// The float uses the Fixed32 wire type, so it always takes four bytes after its
			// header, whatever its value.
			float populationMasteryStarDifference = (message.populationMasteryStarDifference);
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle(populationMasteryStarDifference, writer);
			int priority = (message.priority);
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(priority, writer);
			// action is written only when non-null, the same way as stringKey in field 2.
			string action = (message.action);
			if (action != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(action, writer);
			}
			// Field 11 is always written; false encodes as a zero varint.
			bool readyToUpgradeCityHall = (message.readyToUpgradeCityHall);
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(readyToUpgradeCityHall, writer);
		}

		/// <summary>
		/// Reads a progression hint, creating the instance lazily if none is supplied. Quest ids
		/// are appended to any array already present.
		/// </summary>
		private static ProgressionHintMessage Read(ProgressionHintMessage message, ProtoBuf.ProtoReader reader)
		{
			ProgressionHintMessage oProgressionHintMessage390 = (message);
			int nFieldNumberOffset391 = 0;
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
				switch (num + nFieldNumberOffset391)
				{
					case 1: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue401 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue401, reader);
							oProgressionHintMessage390 = oValue401;
						}
						// Each int field is read as a signed int32 varint, matching the WriteInt32
						// calls for the same field numbers.
						int id = reader.ReadInt32();
						oProgressionHintMessage390.id = id;
						continue;
					}
					case 2: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue402 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue402, reader);
							oProgressionHintMessage390 = oValue402;
						}
						string stringKey = reader.ReadString();
						if (stringKey != null)
							oProgressionHintMessage390.stringKey = stringKey;
						continue;
					}
					case 3: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue403 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue403, reader);
							oProgressionHintMessage390 = oValue403;
						}
						int minSeenTimeInterval = reader.ReadInt32();
						oProgressionHintMessage390.minSeenTimeInterval = minSeenTimeInterval;
						continue;
					}
					case 4: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue404 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue404, reader);
							oProgressionHintMessage390 = oValue404;
						}
						int minCityHallLevel = reader.ReadInt32();
						oProgressionHintMessage390.minCityHallLevel = minCityHallLevel;
						continue;
					}
					case 5: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue405 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue405, reader);
							oProgressionHintMessage390 = oValue405;
						}
						int maxCityHallLevel = reader.ReadInt32();
						oProgressionHintMessage390.maxCityHallLevel = maxCityHallLevel;
						continue;
					}
					case 6: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue406 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue406, reader);
							oProgressionHintMessage390 = oValue406;
						}
						int unownedItemId = reader.ReadInt32();
						oProgressionHintMessage390.unownedItemId = unownedItemId;
						continue;
					}
					case 7: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue407 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue407, reader);
							oProgressionHintMessage390 = oValue407;
						}
						// Arrays cannot grow, so incoming ids are first collected in a temporary
						// list and then combined with the old array into a new one.
						int[] oValues = oProgressionHintMessage390.activeQuestIds;
						int[] oValues_;
						var oLst392 = new List<int>();
						// As with the reset request, both unpacked single entries and a packed
						// length-prefixed block are accepted for field 7.
						if (reader.WireType != ProtoBuf.WireType.String)
						{
							int nFieldNumber393 = reader.FieldNumber;
							do
							{
								int oSubValue = reader.ReadInt32();
								oLst392.Add(oSubValue);
							} while (reader.TryReadFieldHeader(nFieldNumber393));
						}
						else
						{
							ProtoBuf.SubItemToken oToken = ProtoBuf.ProtoReader.StartSubItem(reader);
							while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
							{
								int oSubValue = reader.ReadInt32();
								oLst392.Add(oSubValue);
							}
							ProtoBuf.ProtoReader.EndSubItem(oToken, reader);
						}
						// The new array is the old contents followed by the new ids. For example,
						// an old [4, 7] plus an incoming [9] gives a length of 2 + 1 = 3 and the
						// result [4, 7, 9].
						int nOldLength394 = oValues == null ? 0 : oValues.Length;
						oValues_ = new int[nOldLength394 + oLst392.Count];
						if (nOldLength394 != 0)
							oValues.CopyTo(oValues_, 0);
						oLst392.CopyTo(oValues_, nOldLength394);
						// oValues_ was just allocated and is never null here, so the array field
						// is replaced every time field 7 is read, even with zero new ids.
						int[] oValue = oValues_;
						if (oValue != null)
							oProgressionHintMessage390.activeQuestIds = oValue;
						continue;
					}
					case 8: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue408 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue408, reader);
							oProgressionHintMessage390 = oValue408;
						}
						// ReadSingle reads the four fixed bytes that WriteSingle produced for
						// field 8.
						float populationMasteryStarDifference = reader.ReadSingle();
						oProgressionHintMessage390.populationMasteryStarDifference = populationMasteryStarDifference;
						continue;
					}
					case 9: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue409 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue409, reader);
							oProgressionHintMessage390 = oValue409;
						}
						int priority = reader.ReadInt32();
						oProgressionHintMessage390.priority = priority;
						continue;
					}
					case 10: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue410 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue410, reader);
							oProgressionHintMessage390 = oValue410;
						}
						// A null read leaves any existing action string in place.
						string action = reader.ReadString();
						if (action != null)
							oProgressionHintMessage390.action = action;
						continue;
					}
					case 11: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue411 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue411, reader);
							oProgressionHintMessage390 = oValue411;
						}
						bool readyToUpgradeCityHall = reader.ReadBoolean();
						oProgressionHintMessage390.readyToUpgradeCityHall = readyToUpgradeCityHall;
						continue;
					}
					// Field numbers above 11, and any others not listed, are skipped so that the
					// remaining fields still load.
					default: {
						if (oProgressionHintMessage390 == null)
						{
							ProgressionHintMessage oValue413 = new ProgressionHintMessage();
							ProtoBuf.ProtoReader.NoteObject(oValue413, reader);
							oProgressionHintMessage390 = oValue413;
						}
						reader.SkipField();
						continue;
					}
				}
			// When nothing was read and nothing was passed in, a default-valued hint is returned
			// instead of null.
			if (oProgressionHintMessage390 == null)
			{
				ProgressionHintMessage oValue412 = new ProgressionHintMessage();
				ProtoBuf.ProtoReader.NoteObject(oValue412, reader);
				oProgressionHintMessage390 = oValue412;
			}
			return oProgressionHintMessage390;
		}

		/// <summary>
		/// Writes a regular-citizen change event: the nested base event as field 1, followed by the
		/// two citizen type codes as fields 2 and 3.
		/// </summary>
		private static void Write(RegularCitizenChangeEventMessage message, ProtoBuf.ProtoWriter writer)
		{
			if (message.GetType() != typeof(RegularCitizenChangeEventMessage))
				GarnoLor.ThrowUnexpectedSubtype(typeof(RegularCitizenChangeEventMessage), message.GetType());
			// When the base event is null, field 1 is omitted entirely, and a reader keeps
			// whatever base event its instance already holds.
			ChangeEventMessage oChangeEventMessage579 = (message.ChangeEventMessage);
			if (oChangeEventMessage579 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				ProtoBuf.SubItemToken oToken580 = ProtoBuf.ProtoWriter.StartSubItem(oChangeEventMessage579, writer);
				Write(oChangeEventMessage579, writer);
				ProtoBuf.ProtoWriter.EndSubItem(oToken580, writer);
			}
			// Both type codes are written even when zero, so field 2 always precedes field 3 in
			// the output.
			int citizenArtType = (message.citizenArtType);
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(citizenArtType, writer);
			int citizenType = (message.citizenType);
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(citizenType, writer);
		}
	}
}
