/*
 * Hand-written protobuf-net Write and Read pairs for several game messages, all on the partial
 * TypeModel GarnoLor; the C# overload whose parameter type matches a field's static type is the
 * one that runs. Each Write first demands the exact runtime type. It then emits fields in
 * ascending field-number order, wrapping nested messages in StartSubItem/EndSubItem and passing
 * them to the matching Write overload. Each Read loops over field headers until the reader reports
 * zero, creates its target on the first field it sees, and dispatches on the field number. Nested
 * reads pass in the current sub-object, so decoding merges into existing data rather than
 * replacing it.
 */
using System;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : TypeModel
	{
		/// <summary>
		/// Decodes field 1 as the nested change-event header, field 2 as an unsigned 64-bit cellId,
		/// and fields 3 and 4 as 32-bit nodeIndex and nodeId. When a non-null instance is passed
		/// in, fields are written into it, and any field absent from the stream keeps the value the
		/// instance already had.
		/// </summary>
		private static global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns the next field number, or zero at the end of the stream or
			// of the current sub-item, which ends the loop. Fields may arrive in any order and may
			// repeat; a repeated scalar field ends with the last value read.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					// The target is created only once a field actually arrives, and NoteObject
					// records the new object with the reader as protobuf-net does for objects it
					// creates mid-read. Every case repeats this check because any field number may
					// be the first one seen.
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage, source);
						instance = decorationNodesSetUserDefinedNodeChangeEventMessage;
					}
					// StartSubItem reads the length prefix and limits the reader to the nested
					// message, so its inner loop stops at that boundary. EndSubItem must get the
					// same token to restore the outer limit; without it, the outer fields that
					// follow would be misread or lost.
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing header object is handed to the nested Read, so a second field 1
					// in the stream merges into the first one instead of discarding it.
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(instance.ChangeEventMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					// The nested Read only returns null if it was given null and created nothing,
					// so this guard keeps an existing header intact.
					if (changeEventMessage != null)
					{
						instance.ChangeEventMessage = changeEventMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage2 = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage2, source);
						instance = decorationNodesSetUserDefinedNodeChangeEventMessage2;
					}
					// The value is a base-128 varint, for example bytes AC 02 decode to 300: the
					// first byte's low seven bits give 44, and the second byte adds 2 × 128.
					ulong cellId = source.ReadUInt64();
					instance.cellId = cellId;
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage3 = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage3, source);
						instance = decorationNodesSetUserDefinedNodeChangeEventMessage3;
					}
					int nodeIndex = source.ReadInt32();
					instance.nodeIndex = nodeIndex;
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage4 = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage4, source);
						instance = decorationNodesSetUserDefinedNodeChangeEventMessage4;
					}
					int nodeId = source.ReadInt32();
					instance.nodeId = nodeId;
					continue;
				}
				}
				// A field number with no case reaches here. The instance is still created, so a
				// message made only of unknown fields decodes to an empty object rather than null.
				if (instance == null)
				{
					global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage5 = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage5, source);
					instance = decorationNodesSetUserDefinedNodeChangeEventMessage5;
				}
				// SkipField uses the wire type from the last header to consume exactly that
				// field's bytes, keeping the reader aligned on the next header.
				source.SkipField();
			}
			// With no fields at all, as for a zero-length sub-message, this creates a default
			// instance, so the method does not return null.
			if (instance == null)
			{
				global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage decorationNodesSetUserDefinedNodeChangeEventMessage6 = new global::Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(decorationNodesSetUserDefinedNodeChangeEventMessage6, source);
				instance = decorationNodesSetUserDefinedNodeChangeEventMessage6;
			}
			return instance;
		}

		/// <summary>
		/// Writes the change-event header as field 1 only when it is set. Field 2, slotIndex, is
		/// written every time, even when it is zero, so the reader always receives it.
		/// </summary>
		private static void Write(global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
		{
			// This writer knows only the fields listed below, so any derived runtime type makes
			// ThrowUnexpectedSubtype throw instead of silently dropping the subclass's data.
			if (instance.GetType() != typeof(global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage), instance.GetType());
			}
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				// Field 1 with the length-delimited wire type is encoded as the single tag byte
				// 0x0A, that is (1 << 3) | 2.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// StartSubItem reserves room for the length prefix, and EndSubItem fills it in
				// once the nested Write has finished, so the two calls must pair around exactly
				// one nested message.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			int slotIndex = instance.slotIndex;
			// The tag byte is 0x10 for field 2 as a varint. WriteInt32 sign-extends, so a negative
			// slotIndex such as -1 takes ten bytes on the wire, while small non-negative values
			// take one.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(slotIndex, dest);
		}

		/// <summary>
		/// Mirrors the writer above: field 1 merges into the existing change-event header, and
		/// field 2 sets slotIndex. An input with no fields gives a new instance whose slotIndex is
		/// whatever its constructor left.
		/// </summary>
		private static global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage Read(global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage discardSaleItemChangeEventMessage = new global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(discardSaleItemChangeEventMessage, source);
						instance = discardSaleItemChangeEventMessage;
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(instance.ChangeEventMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (changeEventMessage != null)
					{
						instance.ChangeEventMessage = changeEventMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage discardSaleItemChangeEventMessage2 = new global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(discardSaleItemChangeEventMessage2, source);
						instance = discardSaleItemChangeEventMessage2;
					}
					// If field 2 appears twice, the later value overwrites the earlier one.
					int slotIndex = source.ReadInt32();
					instance.slotIndex = slotIndex;
					continue;
				}
				}
				if (instance == null)
				{
					global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage discardSaleItemChangeEventMessage3 = new global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(discardSaleItemChangeEventMessage3, source);
					instance = discardSaleItemChangeEventMessage3;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage discardSaleItemChangeEventMessage4 = new global::Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(discardSaleItemChangeEventMessage4, source);
				instance = discardSaleItemChangeEventMessage4;
			}
			return instance;
		}

		/// <summary>
		/// All three fields hold references and are omitted when null, so an instance with all
		/// three null writes zero bytes, which Read turns back into a fresh default instance.
		/// </summary>
		private static void Write(global::Belsavel.Game.Trade.GetSideShopMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.Trade.GetSideShopMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.GetSideShopMessage), instance.GetType());
			}
			// The request header is nested as a length-delimited sub-message under field 1 and
			// written by the RequestMessage overload of Write.
			global::Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
			if (requestMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(requestMessage, dest);
				Write(requestMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			// A null string writes nothing, so on reading, sideShopDigest keeps whatever value the
			// target object already holds.
			string sideShopDigest = instance.sideShopDigest;
			if (sideShopDigest != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(sideShopDigest, dest);
			}
			// profileId follows the same rule as the digest: it is written as field 3 only when
			// not null.
			string profileId = instance.profileId;
			if (profileId != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(profileId, dest);
			}
		}

		/// <summary>
		/// Decodes a side-shop request, into a new instance when none is given.
		/// </summary>
		private static global::Belsavel.Game.Trade.GetSideShopMessage Read(global::Belsavel.Game.Trade.GetSideShopMessage instance, ProtoBuf.ProtoReader source)
		{
			// Unlike the change-event readers above, this loop handles a request header in field 1
			// and two strings in fields 2 and 3.
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetSideShopMessage();
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The current RequestMessage is passed to the nested Read, so its fields merge
					// into any header already on the instance.
					global::Belsavel.Core.API.RequestMessage requestMessage = Read(instance.RequestMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (requestMessage != null)
					{
						instance.RequestMessage = requestMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetSideShopMessage();
					}
					// Field 2 fills sideShopDigest. The null check means a string read back as
					// null cannot clear a value that is already set.
					string text3 = source.ReadString();
					if (text3 != null)
					{
						instance.sideShopDigest = text3;
					}
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetSideShopMessage();
					}
					// Field 3 fills profileId under the same null rule as field 2.
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.profileId = text2;
					}
					continue;
				}
				}
				// Unknown fields are skipped.
				if (instance == null)
				{
					instance = new global::Belsavel.Game.Trade.GetSideShopMessage();
				}
				source.SkipField();
			}
			// An empty input still produces a usable instance, so callers never receive null from
			// this method.
			if (instance == null)
			{
				instance = new global::Belsavel.Game.Trade.GetSideShopMessage();
			}
			return instance;
		}

		/// <summary>
		/// The request header and tradingPostDigest are written only when not null. forcedRefresh
		/// is written every time, so false travels as an explicit field 3 with value 0.
		/// </summary>
		private static void Write(global::Belsavel.Game.Trade.GetTradingPostMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.Trade.GetTradingPostMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.GetTradingPostMessage), instance.GetType());
			}
			// Nested under field 1, with its length prefix set by the StartSubItem and EndSubItem
			// pair.
			global::Belsavel.Core.API.RequestMessage requestMessage = instance.RequestMessage;
			if (requestMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(requestMessage, dest);
				Write(requestMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			string tradingPostDigest = instance.tradingPostDigest;
			if (tradingPostDigest != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tradingPostDigest, dest);
			}
			bool forcedRefresh = instance.forcedRefresh;
			// Field 3 as a varint gives tag byte 0x18, so true is encoded as the two bytes 18 01.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(forcedRefresh, dest);
		}

		/// <summary>
		/// Decodes a trading-post request, into a new instance when none is given.
		/// </summary>
		private static global::Belsavel.Game.Trade.GetTradingPostMessage Read(global::Belsavel.Game.Trade.GetTradingPostMessage instance, ProtoBuf.ProtoReader source)
		{
			// Dispatches field 1 to the request-header reader, field 2 to the digest string and
			// field 3 to the boolean. Any other field number falls through to the skip below.
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetTradingPostMessage();
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Merges into the existing RequestMessage if one is already set on the
					// instance.
					global::Belsavel.Core.API.RequestMessage requestMessage = Read(instance.RequestMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (requestMessage != null)
					{
						instance.RequestMessage = requestMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetTradingPostMessage();
					}
					// Field 2 sets tradingPostDigest; a null result leaves the previous value in
					// place.
					string text2 = source.ReadString();
					if (text2 != null)
					{
						instance.tradingPostDigest = text2;
					}
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						instance = new global::Belsavel.Game.Trade.GetTradingPostMessage();
					}
					// Field 3 is decoded as a varint boolean and always assigned, so a later field
					// 3 overrides an earlier one.
					bool forcedRefresh = source.ReadBoolean();
					instance.forcedRefresh = forcedRefresh;
					continue;
				}
				}
				if (instance == null)
				{
					instance = new global::Belsavel.Game.Trade.GetTradingPostMessage();
				}
				source.SkipField();
			}
			// Empty input yields a new instance rather than null.
			if (instance == null)
			{
				instance = new global::Belsavel.Game.Trade.GetTradingPostMessage();
			}
			return instance;
		}

		/// <summary>
		/// Both bounds are always written as varint fields 1 and 2, with no check on their relative
		/// order. For example, min 3 and max 5 give the bytes 08 03 10 05.
		/// </summary>
		private static void Write(global::Belsavel.Game.MasteryStarsRangeMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.MasteryStarsRangeMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.MasteryStarsRangeMessage), instance.GetType());
			}
			// The first value goes out under field 1. As with the other Int32 fields, a negative
			// number would take ten bytes.
			int masteryStarsMinInclusive = instance.masteryStarsMinInclusive;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(masteryStarsMinInclusive, dest);
			int masteryStarsMaxExclusive = instance.masteryStarsMaxExclusive;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(masteryStarsMaxExclusive, dest);
		}

		/// <summary>
		/// Reads the two bounds into whichever instance is given or created. Nothing here compares
		/// them, so a minimum above the maximum decodes as it stands.
		/// </summary>
		private static global::Belsavel.Game.MasteryStarsRangeMessage Read(global::Belsavel.Game.MasteryStarsRangeMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				// No nested messages appear here, so this switch needs no SubItemToken.
				switch (num)
				{
				case 1:
				{
					if (instance == null)
					{
						global::Belsavel.Game.MasteryStarsRangeMessage masteryStarsRangeMessage = new global::Belsavel.Game.MasteryStarsRangeMessage();
						ProtoBuf.ProtoReader.NoteObject(masteryStarsRangeMessage, source);
						instance = masteryStarsRangeMessage;
					}
					// Field 1 sets masteryStarsMinInclusive. If it is missing, the field keeps
					// whatever the instance already holds.
					int masteryStarsMinInclusive = source.ReadInt32();
					instance.masteryStarsMinInclusive = masteryStarsMinInclusive;
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.MasteryStarsRangeMessage masteryStarsRangeMessage2 = new global::Belsavel.Game.MasteryStarsRangeMessage();
						ProtoBuf.ProtoReader.NoteObject(masteryStarsRangeMessage2, source);
						instance = masteryStarsRangeMessage2;
					}
					// Field 2 sets masteryStarsMaxExclusive under the same rule.
					int masteryStarsMaxExclusive = source.ReadInt32();
					instance.masteryStarsMaxExclusive = masteryStarsMaxExclusive;
					continue;
				}
				}
				if (instance == null)
				{
					global::Belsavel.Game.MasteryStarsRangeMessage masteryStarsRangeMessage3 = new global::Belsavel.Game.MasteryStarsRangeMessage();
					ProtoBuf.ProtoReader.NoteObject(masteryStarsRangeMessage3, source);
					instance = masteryStarsRangeMessage3;
				}
				source.SkipField();
			}
			// No fields at all gives a fresh instance whose bounds come from its constructor.
			if (instance == null)
			{
				global::Belsavel.Game.MasteryStarsRangeMessage masteryStarsRangeMessage4 = new global::Belsavel.Game.MasteryStarsRangeMessage();
				ProtoBuf.ProtoReader.NoteObject(masteryStarsRangeMessage4, source);
				instance = masteryStarsRangeMessage4;
			}
			return instance;
		}

		/// <summary>
		/// The only field is the schedule, nested as field 1. When _schedule is null nothing is
		/// written, and the message encodes as zero bytes.
		/// </summary>
		private static void Write(global::Belsavel.Game.OrderDifficultySpreadScheduleMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.OrderDifficultySpreadScheduleMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.OrderDifficultySpreadScheduleMessage), instance.GetType());
			}
			IntToFloatDictionaryMessage schedule = instance._schedule;
			if (schedule != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(schedule, dest);
				// The IntToFloatDictionaryMessage overload of Write encodes the schedule's
				// contents inside the length prefix opened just above.
				Write(schedule, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// The switch has a single case, so every field other than 1 is skipped.
		/// </summary>
		private static global::Belsavel.Game.OrderDifficultySpreadScheduleMessage Read(global::Belsavel.Game.OrderDifficultySpreadScheduleMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						global::Belsavel.Game.OrderDifficultySpreadScheduleMessage orderDifficultySpreadScheduleMessage = new global::Belsavel.Game.OrderDifficultySpreadScheduleMessage();
						ProtoBuf.ProtoReader.NoteObject(orderDifficultySpreadScheduleMessage, source);
						instance = orderDifficultySpreadScheduleMessage;
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing _schedule is passed in, so a second field 1 merges into the
					// dictionary message already read instead of replacing it.
					IntToFloatDictionaryMessage intToFloatDictionaryMessage = Read(instance._schedule, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					// A null result would only come from a null input that produced nothing, and
					// the guard keeps any schedule already present.
					if (intToFloatDictionaryMessage != null)
					{
						instance._schedule = intToFloatDictionaryMessage;
					}
					continue;
				}
				if (instance == null)
				{
					global::Belsavel.Game.OrderDifficultySpreadScheduleMessage orderDifficultySpreadScheduleMessage2 = new global::Belsavel.Game.OrderDifficultySpreadScheduleMessage();
					ProtoBuf.ProtoReader.NoteObject(orderDifficultySpreadScheduleMessage2, source);
					instance = orderDifficultySpreadScheduleMessage2;
				}
				source.SkipField();
			}
			if (instance == null)
			{
				global::Belsavel.Game.OrderDifficultySpreadScheduleMessage orderDifficultySpreadScheduleMessage3 = new global::Belsavel.Game.OrderDifficultySpreadScheduleMessage();
				ProtoBuf.ProtoReader.NoteObject(orderDifficultySpreadScheduleMessage3, source);
				instance = orderDifficultySpreadScheduleMessage3;
			}
			return instance;
		}

		/// <summary>
		/// Writes five fields in order: header (1), orderHash (2), cellId (3), isFirstTimeUserOrder
		/// (4) and the nested order (5). Fields 1, 2 and 5 are omitted when null, while 3 and 4 are
		/// always written.
		/// </summary>
		private static void Write(global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage), instance.GetType());
			}
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			string orderHash = instance.orderHash;
			if (orderHash != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(orderHash, dest);
			}
			// cellId is written as an unsigned varint, so values up to 127 take one byte and the
			// largest ulong values take ten.
			ulong cellId = instance.cellId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt64(cellId, dest);
			// The flag always goes out as field 4 with value 0 or 1.
			bool isFirstTimeUserOrder = instance.isFirstTimeUserOrder;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(isFirstTimeUserOrder, dest);
			// The nested order is field 5 with the length-delimited wire type, tag byte 0x2A, and
			// it is written by the AppOrderMessage overload of Write.
			global::Belsavel.Game.AppOrderMessage orderMessage = instance.orderMessage;
			if (orderMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(orderMessage, dest);
				Write(orderMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		/// <summary>
		/// Mirrors the writer: two nested messages (fields 1 and 5), a string, an unsigned long and
		/// a boolean. Nested fields merge into the objects already on the instance.
		/// </summary>
		private static global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage, source);
						instance = orderManagerAssignCellWithOrderChangeEventMessage;
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(instance.ChangeEventMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (changeEventMessage != null)
					{
						instance.ChangeEventMessage = changeEventMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage2 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage2, source);
						instance = orderManagerAssignCellWithOrderChangeEventMessage2;
					}
					// Field 2 sets orderHash; a null read leaves the existing hash unchanged.
					string text3 = source.ReadString();
					if (text3 != null)
					{
						instance.orderHash = text3;
					}
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage3 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage3, source);
						instance = orderManagerAssignCellWithOrderChangeEventMessage3;
					}
					// Field 3 is read as an unsigned varint into cellId.
					ulong cellId = source.ReadUInt64();
					instance.cellId = cellId;
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage4 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage4, source);
						instance = orderManagerAssignCellWithOrderChangeEventMessage4;
					}
					// Field 4 is decoded as a boolean and always assigned.
					bool isFirstTimeUserOrder = source.ReadBoolean();
					instance.isFirstTimeUserOrder = isFirstTimeUserOrder;
					continue;
				}
				case 5:
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage5 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage5, source);
						instance = orderManagerAssignCellWithOrderChangeEventMessage5;
					}
					// The same token variable is reused here. Each StartSubItem returns its own
					// token, and it is consumed by the EndSubItem in the same case before the next
					// field is read.
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The current orderMessage is passed to the AppOrderMessage reader, so
					// repeated field 5 occurrences merge into one order.
					global::Belsavel.Game.AppOrderMessage appOrderMessage = Read(instance.orderMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (appOrderMessage != null)
					{
						instance.orderMessage = appOrderMessage;
					}
					continue;
				}
				// Unknown field numbers still force creation of the instance before the field is
				// skipped.
				if (instance == null)
				{
					global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage6 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage6, source);
					instance = orderManagerAssignCellWithOrderChangeEventMessage6;
				}
				source.SkipField();
			}
			// A message with no fields decodes to a new default instance.
			if (instance == null)
			{
				global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage orderManagerAssignCellWithOrderChangeEventMessage7 = new global::Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(orderManagerAssignCellWithOrderChangeEventMessage7, source);
				instance = orderManagerAssignCellWithOrderChangeEventMessage7;
			}
			return instance;
		}

		/// <summary>
		/// Writes the optional change-event header as field 1, then always writes
		/// industrySubcategory as Int32 field 2. A value of 0 is sent explicitly as the bytes 10
		/// 00.
		/// </summary>
		private static void Write(global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage instance, ProtoBuf.ProtoWriter dest)
		{
			if (instance.GetType() != typeof(global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage))
			{
				ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage), instance.GetType());
			}
			// The header goes out only when present, through the ChangeEventMessage overload of
			// Write.
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			int industrySubcategory = instance.industrySubcategory;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(industrySubcategory, dest);
		}

		/// <summary>
		/// Reads the header into the existing ChangeEventMessage and field 2 into
		/// industrySubcategory. Any other field is skipped after the instance has been ensured.
		/// </summary>
		private static global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage instance, ProtoBuf.ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				global::ProtoBuf.SubItemToken token;
				switch (num)
				{
				case 1:
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage = new global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage, source);
						instance = orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage;
					}
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// The nested reader receives the current header so that its fields merge into
					// it.
					global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = Read(instance.ChangeEventMessage, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (changeEventMessage != null)
					{
						instance.ChangeEventMessage = changeEventMessage;
					}
					continue;
				case 2:
				{
					if (instance == null)
					{
						global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage2 = new global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
						ProtoBuf.ProtoReader.NoteObject(orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage2, source);
						instance = orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage2;
					}
					// Field 2 is always assigned when present; a repeated field 2 leaves the last
					// value.
					int industrySubcategory = source.ReadInt32();
					instance.industrySubcategory = industrySubcategory;
					continue;
				}
				}
				if (instance == null)
				{
					global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage3 = new global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
					ProtoBuf.ProtoReader.NoteObject(orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage3, source);
					instance = orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage3;
				}
				source.SkipField();
			}
			// Input with no fields gives a fresh instance, so callers can rely on a non-null
			// result.
			if (instance == null)
			{
				global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage4 = new global::Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage();
				ProtoBuf.ProtoReader.NoteObject(orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage4, source);
				instance = orderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage4;
			}
			return instance;
		}
	}
}
