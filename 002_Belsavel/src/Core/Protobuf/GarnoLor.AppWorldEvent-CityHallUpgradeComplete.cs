/*
 * Encodes and decodes game messages in the protocol buffers wire format through protobuf-net's
 * ProtoWriter and ProtoReader, inside a TypeModel partial class that has a static Write overload
 * and a static Read overload per message type. Each Write here first rejects derived types, then
 * emits fields in ascending field-number order, leaving out null references but writing every
 * numeric field, even when it is zero. Nested messages are written as length-delimited sub-items
 * by calling the matching Write overload between StartSubItem and EndSubItem. They are read back
 * by the matching Read overload between the reader's own StartSubItem and EndSubItem. Each Read
 * here merges into the instance it is given, creates one only when handed null, and returns a
 * non-null object. A Write and its Read must agree on field numbers and wire types, or data
 * written by one will not decode correctly through the other.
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
		/// Writes an AppWorldEventMessage as fields 1 to 6. Fields 1 and 4 hold nested
		/// sub-messages, fields 2 and 3 are varints that are always present, and fields 5 and 6 are
		/// optional strings. The caller must pass a non-null instance, because GetType is called on
		/// it before anything is written.
		/// </summary>
		static void Write(Belsavel.Game.WorldEvent.AppWorldEventMessage __instance__, ProtoWriter dest)
		{
			// Only the exact type is accepted: an instance of a derived class makes
			// ThrowUnexpectedSubtype raise an error. Without this check, that subclass would be
			// written with only the base fields below, and its extra data would be lost without
			// notice.
			if (__instance__.GetType() != typeof(Belsavel.Game.WorldEvent.AppWorldEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.WorldEvent.AppWorldEventMessage), __instance__.GetType());
			// A null nested message is left out entirely. On reading, baseWorldEvent then keeps
			// whatever the target instance already held, rather than being set to null.
			if(__instance__.baseWorldEvent == null){}
			else 
			{
				// Field 1 uses the length-delimited wire type because its payload is a nested
				// message whose byte length is written ahead of its body.
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem must be paired through the same token. Everything
				// the nested Write emits between the two calls becomes the body that the length
				// prefix covers, so nothing else may be written in between.
				SubItemToken token=ProtoWriter.StartSubItem(__instance__.baseWorldEvent, dest);
				Write(__instance__.baseWorldEvent, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// Integer fields are written unconditionally, so a zero count still costs a tag byte
			// and a value byte. A negative int32 written as a varint takes ten bytes.
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__instance__)).resourceBuyCount, dest);

			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__instance__)).resourceBuyFavorCost, dest);

			// The badging map follows the same optional sub-message pattern as field 1, nested
			// under field 4 and encoded by its own Write overload.
			if(__instance__.badgingMapMessage == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				SubItemToken token=ProtoWriter.StartSubItem(__instance__.badgingMapMessage, dest);
				Write(__instance__.badgingMapMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// Strings are omitted only when null. Any non-null string is written with its length
			// prefix, whatever its length.
			if(__instance__.badgeImageName == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				ProtoWriter.WriteString(((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__instance__)).badgeImageName, dest);
			}
			if(__instance__.hudBackgroundImageName == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				ProtoWriter.WriteString(((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__instance__)).hudBackgroundImageName, dest);
			}
		}

		/// <summary>
		/// Reads fields until ReadFieldHeader returns zero, which marks the end of the current
		/// message or sub-item, and merges each field into __value__. Passing an existing instance
		/// updates it in place. Passing null makes the first field, or the end of the input, create
		/// a fresh instance.
		/// </summary>
		static Belsavel.Game.WorldEvent.AppWorldEventMessage Read(Belsavel.Game.WorldEvent.AppWorldEventMessage __value__, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader())>0)
			{
				switch (fieldNumber)
				{
					case 1:
					// The instance is created lazily on the first field of any number, and it is
					// registered with the reader through NoteObject as soon as it exists, before
					// any of its content is read.
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
					{ var ____target=((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).baseWorldEvent;
								{
									// The current baseWorldEvent is handed to the nested Read as
									// its merge target, so a repeated field 1 merges into the same
									// nested object instead of replacing it. The token keeps the
									// nested Read confined to the sub-item's bytes.
									SubItemToken token=ProtoReader.StartSubItem(source);
									Belsavel.WorldEvent.WorldEventMessage ____assignValue = Read(____target, source);
									ProtoReader.EndSubItem(token, source);
									var __voidTemp = ____assignValue;
									// A null result never clears the field: only a non-null nested
									// message is stored.
									if(__voidTemp != null) ((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).baseWorldEvent = __voidTemp;
								} }	break;
					// Scalar fields are overwritten on every occurrence, so if field 2 appears
					// twice in the input, the last value wins.
					case 2:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).resourceBuyCount = __value; }						break;
					case 3:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).resourceBuyFavorCost = __value; }						break;
					case 4:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
					{ var ____target=((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).badgingMapMessage;
								{
									SubItemToken token=ProtoReader.StartSubItem(source);
									// Same nested merge as field 1: the existing
									// badgingMapMessage, if any, is passed in and updated by the
									// AppWorldEventBadgingMapMessage reader.
									Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage ____assignValue = Read(____target, source);
									ProtoReader.EndSubItem(token, source);
									var __voidTemp = ____assignValue;
									if(__voidTemp != null) ((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).badgingMapMessage = __voidTemp;
								} }	break;
					case 5:
					// If the reader returns null, badgeImageName keeps its previous value. Any
					// other string replaces it.
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ string __value=source.ReadString();if(__value != null) ((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).badgeImageName = __value; }						break;
					case 6:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ string __value=source.ReadString();if(__value != null) ((Belsavel.Game.WorldEvent.AppWorldEventMessage)(__value__)).hudBackgroundImageName = __value; }						break;

					// Field numbers this reader does not know are discarded with SkipField, so
					// input carrying extra fields still decodes. The instance is created here too,
					// so that even a message made only of unknown fields yields an object.
					default:
					{
						if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
						source.SkipField();
				        break;
					}
			}
			}
			// Reached when the input held no fields at all. An empty message still produces a new
			// default instance, so callers never get null back.
			if(__value__ == null) { __value__ = new Belsavel.Game.WorldEvent.AppWorldEventMessage(); ProtoReader.NoteObject(__value__, source); }
			return __value__;
		}

		/// <summary>
		/// Writes a BuySaleItemChangeEventMessage as fields 1 to 10. The base change event and the
		/// item quantity are nested sub-messages in fields 1 and 3, the profile id and the digest
		/// are optional strings in fields 2 and 9, and the remaining numbers are varints that are
		/// always written.
		/// </summary>
		static void Write(Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage __instance__, ProtoWriter dest)
		{
			if (__instance__.GetType() != typeof(Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage), __instance__.GetType());
			if(__instance__.ChangeEventMessage == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				SubItemToken token=ProtoWriter.StartSubItem(__instance__.ChangeEventMessage, dest);
				Write(__instance__.ChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// userProfileId is optional on the wire: null means field 2 is absent, and a reader
			// merging into an existing object keeps that object's old id.
			if(__instance__.userProfileId == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				ProtoWriter.WriteString(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).userProfileId, dest);
			}
			// itemQuantity is framed as a length-delimited sub-item under field 3, like
			// ChangeEventMessage under field 1.
			if(__instance__.itemQuantity == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				SubItemToken token=ProtoWriter.StartSubItem(__instance__.itemQuantity, dest);
				Write(__instance__.itemQuantity, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).price, dest);

			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			// The two time values go through WriteInt64, and Read uses the matching ReadInt64, so
			// values outside the int32 range of the other numeric fields survive the round trip.
			ProtoWriter.WriteInt64((long)((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).startTime, dest);
			ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt64((long)((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).scheduledSoldTime, dest);
			ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).slotIndex, dest);

			ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).flag, dest);

			if(__instance__.digest == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
				ProtoWriter.WriteString(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).digest, dest);
			}
			// The last field is still written in ascending order after the optional digest. The
			// Read loop does not depend on this order, because it dispatches on each header as it
			// arrives.
			ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__instance__)).tradingPostSlotIndex, dest);

		}

		/// <summary>
		/// Uses the same merge loop as the other readers, dispatching fields 1 to 10 by number into
		/// a single instance that is created on demand.
		/// </summary>
		static Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage Read(Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage __value__, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader())>0)
			{
				switch (fieldNumber)
				{
					case 1:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
					{ var ____target=((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).ChangeEventMessage;
								{
									// The nested ChangeEventMessage is read into the existing one
									// when there is one, so its fields accumulate across repeated
									// occurrences of field 1.
									SubItemToken token=ProtoReader.StartSubItem(source);
									Belsavel.Core.ChangeEvents.ChangeEventMessage ____assignValue = Read(____target, source);
									ProtoReader.EndSubItem(token, source);
									var __voidTemp = ____assignValue;
									if(__voidTemp != null) ((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).ChangeEventMessage = __voidTemp;
								} }	break;
					case 2:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ string __value=source.ReadString();if(__value != null) ((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).userProfileId = __value; }						break;
					case 3:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
					{ var ____target=((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).itemQuantity;
								{
									SubItemToken token=ProtoReader.StartSubItem(source);
									// The item quantity is merged the same way through the
									// ItemQuantityMessage reader. A null result leaves the
									// previous itemQuantity in place.
									Belsavel.Items.ItemQuantityMessage ____assignValue = Read(____target, source);
									ProtoReader.EndSubItem(token, source);
									var __voidTemp = ____assignValue;
									if(__voidTemp != null) ((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).itemQuantity = __voidTemp;
								} }	break;
					case 4:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).price = __value; }						break;
					case 5:
					// ReadInt64 matches the WriteInt64 used for field 5, so the full 64-bit value
					// comes back unchanged.
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ long __value=(long)source.ReadInt64();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).startTime = __value; }						break;
					case 6:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ long __value=(long)source.ReadInt64();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).scheduledSoldTime = __value; }						break;
					case 7:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).slotIndex = __value; }						break;
					case 8:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).flag = __value; }						break;
					case 9:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ string __value=source.ReadString();if(__value != null) ((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).digest = __value; }						break;
					case 10:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)(__value__)).tradingPostSlotIndex = __value; }						break;

					// As in the other readers, unknown fields are discarded rather than kept, so
					// writing this object again will not reproduce them.
					default:
					{
						if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
						source.SkipField();
				        break;
					}
			}
			}
			if(__value__ == null) { __value__ = new Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage(); ProtoReader.NoteObject(__value__, source); }
			return __value__;
		}

		/// <summary>
		/// Writes a CitizenResponseMessage as fields 1 to 13. All of them are varints except the
		/// optional string key in field 2. Field 7 is a repeated list of quest ids, and field 13 is
		/// a boolean.
		/// </summary>
		static void Write(Belsavel.Game.CitizenResponseMessage __instance__, ProtoWriter dest)
		{
			if (__instance__.GetType() != typeof(Belsavel.Game.CitizenResponseMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.CitizenResponseMessage), __instance__.GetType());
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).id, dest);

			if(__instance__.stringKey == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				ProtoWriter.WriteString(((Belsavel.Game.CitizenResponseMessage)(__instance__)).stringKey, dest);
			}
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).minSeenTimeInterval, dest);

			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).minCityHallLevel, dest);

			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).maxCityHallLevel, dest);

			ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).unownedItemId, dest);

			// A null array and an empty array both write nothing for field 7. The reader therefore
			// cannot tell them apart and leaves activeQuestIds as it was.
			if(__instance__.activeQuestIds == null){}
			else 
			{
				int[] fixedArray = (int[])__instance__.activeQuestIds;
				// Each id gets its own field-7 header, which is the unpacked form. The ids [3, 5]
				// become tag 7, 3, tag 7, 5. Read accepts this form and the packed form alike.
				foreach (int fixedValue in fixedArray)
				{
					ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteInt32(fixedValue, dest);
				}
			}
			ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).priority, dest);

			ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).citizenType, dest);

			ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).itemId, dest);

			ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).spawnItemCategory, dest);

			ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CitizenResponseMessage)(__instance__)).spawnItemSubcategory, dest);

			ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			// The boolean travels as a varint of 0 or 1 and is read back with ReadBoolean.
			ProtoWriter.WriteBoolean(((Belsavel.Game.CitizenResponseMessage)(__instance__)).readyToUpgradeCityHall, dest);

		}

		/// <summary>
		/// Reads the fields of a CitizenResponseMessage into __value__, with the same on-demand
		/// creation and merge rules as the other readers. Field 7 is the exception: it is
		/// accumulated into an array instead of overwritten.
		/// </summary>
		static Belsavel.Game.CitizenResponseMessage Read(Belsavel.Game.CitizenResponseMessage __value__, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader())>0)
			{
				switch (fieldNumber)
				{
					case 1:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).id = __value; }						break;
					case 2:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ string __value=source.ReadString();if(__value != null) ((Belsavel.Game.CitizenResponseMessage)(__value__)).stringKey = __value; }						break;
					case 3:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).minSeenTimeInterval = __value; }						break;
					case 4:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).minCityHallLevel = __value; }						break;
					case 5:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).maxCityHallLevel = __value; }						break;
					case 6:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).unownedItemId = __value; }						break;
					case 7:
					// Repeated field 7 appends to any array already on the instance rather than
					// replacing it. This holds both when merging into an existing object and when
					// field 7 appears in separate runs within one message.
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
					{ int[] __assignValue = ((Belsavel.Game.CitizenResponseMessage)(__value__)).activeQuestIds;
					{
										int[] fixedArray;
					 	                var list = new List<int>();
					 	                // A length-delimited wire type here means the packed form:
					 	                // a single sub-item holding back-to-back varints, each of
					 	                // which becomes one id.
					 	                if (source.WireType == WireType.String)
					 	                {
					 	                    SubItemToken token=ProtoReader.StartSubItem(source);
					 	                    // HasSubValue keeps returning true until the
					 	                    // sub-item's bytes are used up, so a packed block of
					 	                    // three varints yields three list entries.
					 	                    while (ProtoReader.HasSubValue(WireType.Variant, source))
					 	                    {
					 	                        var fixedValue = source.ReadInt32();
									            list.Add(fixedValue);
					 	                    }
					 	                    ProtoReader.EndSubItem(token, source);
					 	                }
					 	                else
					 	                {
					 	                    // Otherwise the values are unpacked. The first value
					 	                    // is read, then TryReadFieldHeader consumes the next
					 	                    // header only while it repeats the same field number.
					 	                    // A run of consecutive field-7 entries is therefore
					 	                    // gathered in one pass, and the loop stops without
					 	                    // consuming a different field's header.
					 	                    int fieldNumber1 = source.FieldNumber;
					 	                    do
					 	                    {
					 	                        var fixedValue = source.ReadInt32();
									            list.Add(fixedValue);
					 	                    }
					 	                    while (source.TryReadFieldHeader(fieldNumber1));
					 	                }
										// Builds a new array sized for the old values plus the new
										// ones. With an existing [4, 9] and a list of [7, 7], n is
										// 2 and the result is [4, 9, 7, 7]. A null existing array
										// gives n of 0, and the result holds only the new values.
										var _tmp = (fixedArray = __assignValue);
										var n = (_tmp == null ? 0 : _tmp.Length);
										__assignValue = new int[n+list.Count];
										if (n != 0) _tmp.CopyTo(__assignValue, 0);
										list.CopyTo(__assignValue, n);
						}
						var _____ = __assignValue;
						// __assignValue is always a freshly built array at this point, so the
						// check passes and the field is replaced by the combined copy. The
						// previous array object itself is only read from, never modified.
						if(_____ != null) ((Belsavel.Game.CitizenResponseMessage)(__value__)).activeQuestIds = _____;
						}
	break;
					case 8:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).priority = __value; }						break;
					case 9:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).citizenType = __value; }						break;
					case 10:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).itemId = __value; }						break;
					case 11:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).spawnItemCategory = __value; }						break;
					case 12:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CitizenResponseMessage)(__value__)).spawnItemSubcategory = __value; }						break;
					case 13:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
		{ bool __value=source.ReadBoolean();((Belsavel.Game.CitizenResponseMessage)(__value__)).readyToUpgradeCityHall = __value; }						break;

					default:
					{
						if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
						source.SkipField();
				        break;
					}
			}
			}
			if(__value__ == null) { __value__ = new Belsavel.Game.CitizenResponseMessage(); ProtoReader.NoteObject(__value__, source); }
			return __value__;
		}

		/// <summary>
		/// Writes a CityHallLevelMessage as six int32 varints in fields 1 to 6. Since none of its
		/// members are references, every field is written on every call, and even a default
		/// instance produces six tag-value pairs.
		/// </summary>
		static void Write(Belsavel.Game.CityHallLevelMessage __instance__, ProtoWriter dest)
		{
			if (__instance__.GetType() != typeof(Belsavel.Game.CityHallLevelMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.CityHallLevelMessage), __instance__.GetType());
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).id, dest);

			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).requiredPopulation, dest);

			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).requiredMasteryStars, dest);

			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).upgradeCoinCost, dest);

			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).buildMaturity, dest);

			ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(((Belsavel.Game.CityHallLevelMessage)(__instance__)).buildSpeedUpCost, dest);

		}

		/// <summary>
		/// Reads the six level fields back. A field missing from the input keeps the value the
		/// target already had, or whatever a newly constructed instance holds when one is created
		/// here.
		/// </summary>
		static Belsavel.Game.CityHallLevelMessage Read(Belsavel.Game.CityHallLevelMessage __value__, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader())>0)
			{
				switch (fieldNumber)
				{
					case 1:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).id = __value; }						break;
					case 2:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).requiredPopulation = __value; }						break;
					case 3:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).requiredMasteryStars = __value; }						break;
					case 4:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).upgradeCoinCost = __value; }						break;
					case 5:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).buildMaturity = __value; }						break;
					case 6:
					if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
		{ int __value=source.ReadInt32();((Belsavel.Game.CityHallLevelMessage)(__value__)).buildSpeedUpCost = __value; }						break;

					default:
					{
						if(object.ReferenceEquals(__value__, null)) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
						// Unknown fields are skipped here as well, so input carrying extra level
						// data still decodes into the six known fields.
						source.SkipField();
				        break;
					}
			}
			}
			if(__value__ == null) { __value__ = new Belsavel.Game.CityHallLevelMessage(); ProtoReader.NoteObject(__value__, source); }
			return __value__;
		}

		/// <summary>
		/// Writes a CityHallUpgradeCompleteChangeEventMessage, whose only serialized content is the
		/// cell change event nested in field 1. When that member is null, the message body is
		/// empty.
		/// </summary>
		static void Write(Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage __instance__, ProtoWriter dest)
		{
			if (__instance__.GetType() != typeof(Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage), __instance__.GetType());
			if(__instance__.cellChangeEventMessage == null){}
			else 
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// The nested event is framed as a sub-item so that a reader can find its end from
				// the length prefix and hand exactly those bytes to the nested reader.
				SubItemToken token=ProtoWriter.StartSubItem(__instance__.cellChangeEventMessage, dest);
				Write(__instance__.cellChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
	}
}
