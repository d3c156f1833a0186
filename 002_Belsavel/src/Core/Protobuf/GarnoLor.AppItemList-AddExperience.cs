/*
 * Encodes and decodes protobuf messages for a protobuf-net TypeModel: one group of messages wraps
 * a single repeated element field, the other is change events that nest a shared change-event
 * message plus plain values. Each Write first rejects any runtime type other than the exact
 * declared one, then emits field headers and values in field-number order. Nested messages go
 * inside StartSubItem/EndSubItem pairs, which frame them as length-delimited blocks. Each Read
 * loops over field headers until the reader reports 0, creates its target lazily, dispatches on
 * field number and skips any other field. It recurses through the matching Read overload for
 * nested messages, so every Write/Read pair must agree on field numbers and wire types.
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
		/// Reads an AppItemListMessage from field 1 into `obj`, creating it if `obj` is null. A
		/// non-null `obj` is filled in place, so fields missing from the input keep their current
		/// values. The result is never null, even when the input holds no fields at all.
		/// </summary>
		private static Belsavel.Game.Items.AppItemListMessage Read(Belsavel.Game.Items.AppItemListMessage obj, ProtoReader source)
		{
			int num;
			// ReadFieldHeader yields the next field number, or 0 once the current message or
			// sub-item is exhausted, which is what ends this loop.
			while ((num = source.ReadFieldHeader()) > 0)
			{
				// Any number other than 1 is not part of this message's layout. Its payload is
				// skipped, but the target is still created first, so input made only of unknown
				// fields still yields an instance.
				if (num != 1)
				{
					if (obj == null)
					{
						Belsavel.Game.Items.AppItemListMessage appItemListMessage = new Belsavel.Game.Items.AppItemListMessage();
						// NoteObject registers the new instance with the reader before anything is
						// read into it, which protobuf-net relies on when objects are tracked by
						// reference.
						ProtoReader.NoteObject(appItemListMessage, source);
						obj = appItemListMessage;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Game.Items.AppItemListMessage appItemListMessage2 = new Belsavel.Game.Items.AppItemListMessage();
						ProtoReader.NoteObject(appItemListMessage2, source);
						obj = appItemListMessage2;
					}
					Belsavel.Game.AppItemMessage[] array2;
					// Each run of consecutive field 1 entries is gathered into a fresh list, so
					// elements already on obj are not kept. Example: headers 1, 1, 7, 1 give a run
					// of two, a skipped field, then a run of one, leaving values with a single
					// element.
					List<Belsavel.Game.AppItemMessage> list = new List<Belsavel.Game.AppItemMessage>();
					// The field number is remembered so that TryReadFieldHeader only consumes the
					// next header when it repeats this field. Any other header is left in place
					// for the outer loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<Belsavel.Game.AppItemMessage> list2 = list;
						// Each element is length-delimited. StartSubItem limits reading to that
						// element's bytes, and EndSubItem checks the limit and restores the outer
						// one, so the two calls must stay paired around the element read.
						SubItemToken token = ProtoReader.StartSubItem(source);
						// A null target makes the element reader build a new instance for every
						// entry rather than merging into an earlier one.
						Belsavel.Game.AppItemMessage item = Read((Belsavel.Game.AppItemMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						list2.Add(item);
					} while (source.TryReadFieldHeader(fieldNumber));
					// The run is copied into an exactly sized array because ProtobufList keeps its
					// elements in an array field.
					array2 = new Belsavel.Game.AppItemMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppItemMessage>)obj).values = array2;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Game.Items.AppItemListMessage appItemListMessage3 = new Belsavel.Game.Items.AppItemListMessage();
				ProtoReader.NoteObject(appItemListMessage3, source);
				obj = appItemListMessage3;
			}
			return obj;
		}

		/// <summary>
		/// Writes each non-null element as another occurrence of field 1, each in its own
		/// length-delimited block. Nulls are dropped, so values of [a, null, b] reads back as two
		/// elements. A null or empty array writes no bytes at all.
		/// </summary>
		private static void Write(Belsavel.Game.AppLootDropListMessage obj, ProtoWriter dest)
		{
			// The comparison is on the exact runtime type, so a subclass instance throws here
			// instead of being encoded with this layout.
			if (obj.GetType() != typeof(Belsavel.Game.AppLootDropListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppLootDropListMessage), obj.GetType());
			}
			Belsavel.Game.AppLootDropMessage[] values = ((ProtobufList<Belsavel.Game.AppLootDropMessage>)obj).values;
			if (values != null)
			{
				foreach (Belsavel.Game.AppLootDropMessage appLootDropMessage in values)
				{
					if (appLootDropMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						// StartSubItem opens the length-prefixed block and EndSubItem completes it
						// after the nested Write, so the element's fields must all be written
						// between the two calls.
						SubItemToken token = ProtoWriter.StartSubItem(appLootDropMessage, dest);
						// Overload resolution on the element's static type picks that element's
						// own Write in this class.
						Write(appLootDropMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Same rules as the item list reader: merge into `obj` if given, skip unknown fields, never
		/// return null, and the last run of field 1 replaces the values.
		/// </summary>
		private static Belsavel.Game.AppLootDropListMessage Read(Belsavel.Game.AppLootDropListMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						Belsavel.Game.AppLootDropListMessage appLootDropListMessage = new Belsavel.Game.AppLootDropListMessage();
						ProtoReader.NoteObject(appLootDropListMessage, source);
						obj = appLootDropListMessage;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Game.AppLootDropListMessage appLootDropListMessage2 = new Belsavel.Game.AppLootDropListMessage();
						ProtoReader.NoteObject(appLootDropListMessage2, source);
						obj = appLootDropListMessage2;
					}
					Belsavel.Game.AppLootDropMessage[] array2;
					List<Belsavel.Game.AppLootDropMessage> list = new List<Belsavel.Game.AppLootDropMessage>();
					// As in the item list reader, the remembered number lets the do-while keep
					// consuming only while the same field repeats back to back.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<Belsavel.Game.AppLootDropMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Each drop entry is decoded into a new instance because the target passed
						// in is null.
						Belsavel.Game.AppLootDropMessage item = Read((Belsavel.Game.AppLootDropMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						list2.Add(item);
					} while (source.TryReadFieldHeader(fieldNumber));
					// The array built from this run replaces values outright, which is why an
					// earlier separate run of field 1 is lost.
					array2 = new Belsavel.Game.AppLootDropMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppLootDropMessage>)obj).values = array2;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Game.AppLootDropListMessage appLootDropListMessage3 = new Belsavel.Game.AppLootDropListMessage();
				ProtoReader.NoteObject(appLootDropListMessage3, source);
				obj = appLootDropListMessage3;
			}
			return obj;
		}

		/// <summary>
		/// Same layout as the other list writers: one field 1 block per non-null element, in array
		/// order, and nothing when values is null.
		/// </summary>
		private static void Write(Belsavel.Game.AppRepairOrderSetEntityListMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Game.AppRepairOrderSetEntityListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppRepairOrderSetEntityListMessage), obj.GetType());
			}
			Belsavel.Game.AppRepairOrderSetEntityMessage[] values = ((ProtobufList<Belsavel.Game.AppRepairOrderSetEntityMessage>)obj).values;
			if (values != null)
			{
				// Elements are written in array order, and the reader rebuilds them in the same
				// order, so positions survive a round trip apart from dropped nulls.
				foreach (Belsavel.Game.AppRepairOrderSetEntityMessage appRepairOrderSetEntityMessage in values)
				{
					if (appRepairOrderSetEntityMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(appRepairOrderSetEntityMessage, dest);
						Write(appRepairOrderSetEntityMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Merges into obj when one is given and skips every field but 1. Each run of field 1
		/// replaces values with a new array, and the method returns an instance even for empty
		/// input.
		/// </summary>
		private static Belsavel.Game.AppRepairOrderSetEntityListMessage Read(Belsavel.Game.AppRepairOrderSetEntityListMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
						ProtoReader.NoteObject(appRepairOrderSetEntityListMessage, source);
						obj = appRepairOrderSetEntityListMessage;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage2 = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
						ProtoReader.NoteObject(appRepairOrderSetEntityListMessage2, source);
						obj = appRepairOrderSetEntityListMessage2;
					}
					Belsavel.Game.AppRepairOrderSetEntityMessage[] array2;
					List<Belsavel.Game.AppRepairOrderSetEntityMessage> list = new List<Belsavel.Game.AppRepairOrderSetEntityMessage>();
					// Kept so the inner loop stops at the first header that is not field 1,
					// handing it back to the outer loop.
					int fieldNumber = source.FieldNumber;
					do
					{
						List<Belsavel.Game.AppRepairOrderSetEntityMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Each repair order entry is read into a new instance and appended, even
						// if an equal entry was already collected, so duplicates are kept.
						Belsavel.Game.AppRepairOrderSetEntityMessage item = Read((Belsavel.Game.AppRepairOrderSetEntityMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						list2.Add(item);
					} while (source.TryReadFieldHeader(fieldNumber));
					// Sized from the collected count, so a run of n entries always gives an array
					// of exactly n.
					array2 = new Belsavel.Game.AppRepairOrderSetEntityMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppRepairOrderSetEntityMessage>)obj).values = array2;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage3 = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
				ProtoReader.NoteObject(appRepairOrderSetEntityListMessage3, source);
				obj = appRepairOrderSetEntityListMessage3;
			}
			return obj;
		}

		/// <summary>
		/// Writes every non-null response as repeated field 1. Because nulls are skipped, the count
		/// on the wire can be smaller than the array length.
		/// </summary>
		private static void Write(Belsavel.Game.CitizenResponseListMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Game.CitizenResponseListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.CitizenResponseListMessage), obj.GetType());
			}
			Belsavel.Game.CitizenResponseMessage[] values = ((ProtobufList<Belsavel.Game.CitizenResponseMessage>)obj).values;
			if (values != null)
			{
				foreach (Belsavel.Game.CitizenResponseMessage citizenResponseMessage in values)
				{
					if (citizenResponseMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(citizenResponseMessage, dest);
						Write(citizenResponseMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Reads repeated field 1 into a new array per run and skips other fields. Items already on
		/// a given obj are replaced, not extended.
		/// </summary>
		private static Belsavel.Game.CitizenResponseListMessage Read(Belsavel.Game.CitizenResponseListMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage = new Belsavel.Game.CitizenResponseListMessage();
						ProtoReader.NoteObject(citizenResponseListMessage, source);
						obj = citizenResponseListMessage;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage2 = new Belsavel.Game.CitizenResponseListMessage();
						ProtoReader.NoteObject(citizenResponseListMessage2, source);
						obj = citizenResponseListMessage2;
					}
					Belsavel.Game.CitizenResponseMessage[] array2;
					List<Belsavel.Game.CitizenResponseMessage> list = new List<Belsavel.Game.CitizenResponseMessage>();
					int fieldNumber = source.FieldNumber;
					do
					{
						List<Belsavel.Game.CitizenResponseMessage> list2 = list;
						// The sub-item token scopes the nested Read to one response's bytes, so a
						// response reader that stops early or overruns is caught at EndSubItem.
						SubItemToken token = ProtoReader.StartSubItem(source);
						Belsavel.Game.CitizenResponseMessage item = Read((Belsavel.Game.CitizenResponseMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						list2.Add(item);
					} while (source.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.CitizenResponseMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.CitizenResponseMessage>)obj).values = array2;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage3 = new Belsavel.Game.CitizenResponseListMessage();
				ProtoReader.NoteObject(citizenResponseListMessage3, source);
				obj = citizenResponseListMessage3;
			}
			return obj;
		}

		/// <summary>
		/// Writes each non-null hint as repeated field 1 inside its own length-delimited block. An
		/// empty or null array produces no output.
		/// </summary>
		private static void Write(Belsavel.Game.ProgressionHintListMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Game.ProgressionHintListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ProgressionHintListMessage), obj.GetType());
			}
			Belsavel.Game.ProgressionHintMessage[] values = ((ProtobufList<Belsavel.Game.ProgressionHintMessage>)obj).values;
			if (values != null)
			{
				foreach (Belsavel.Game.ProgressionHintMessage progressionHintMessage in values)
				{
					if (progressionHintMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(progressionHintMessage, dest);
						Write(progressionHintMessage, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}

		/// <summary>
		/// Reads repeated field 1 into a fresh hint array per run, skipping all other field
		/// numbers. The result is non-null whether or not obj was supplied.
		/// </summary>
		private static Belsavel.Game.ProgressionHintListMessage Read(Belsavel.Game.ProgressionHintListMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						Belsavel.Game.ProgressionHintListMessage progressionHintListMessage = new Belsavel.Game.ProgressionHintListMessage();
						ProtoReader.NoteObject(progressionHintListMessage, source);
						obj = progressionHintListMessage;
					}
					source.SkipField();
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Game.ProgressionHintListMessage progressionHintListMessage2 = new Belsavel.Game.ProgressionHintListMessage();
						ProtoReader.NoteObject(progressionHintListMessage2, source);
						obj = progressionHintListMessage2;
					}
					Belsavel.Game.ProgressionHintMessage[] array2;
					List<Belsavel.Game.ProgressionHintMessage> list = new List<Belsavel.Game.ProgressionHintMessage>();
					int fieldNumber = source.FieldNumber;
					do
					{
						List<Belsavel.Game.ProgressionHintMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(source);
						// The hint reader receives null, so every hint on the wire becomes a
						// separate new object.
						Belsavel.Game.ProgressionHintMessage item = Read((Belsavel.Game.ProgressionHintMessage)null, source);
						ProtoReader.EndSubItem(token, source);
						list2.Add(item);
					} while (source.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.ProgressionHintMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.ProgressionHintMessage>)obj).values = array2;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Game.ProgressionHintListMessage progressionHintListMessage3 = new Belsavel.Game.ProgressionHintListMessage();
				ProtoReader.NoteObject(progressionHintListMessage3, source);
				obj = progressionHintListMessage3;
			}
			return obj;
		}

		/// <summary>
		/// Writes the nested change event as field 1 only when it is present. Then each string in
		/// requestIds goes out as repeated field 2 and each in profileIds as repeated field 3, in
		/// list order. A null list and an empty list both write nothing, so a reader cannot tell
		/// them apart.
		/// </summary>
		private static void Write(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			List<string> requestIds = obj.requestIds;
			if (requestIds != null)
			{
				// Every string is its own field 2 entry with its own header, since
				// length-delimited values cannot be packed into one block.
				foreach (string value in requestIds)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					ProtoWriter.WriteString(value, dest);
				}
			}
			List<string> profileIds = obj.profileIds;
			if (profileIds != null)
			{
				foreach (string value2 in profileIds)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					ProtoWriter.WriteString(value2, dest);
				}
			}
		}

		/// <summary>
		/// Reads an accept-request event. Fields 2 and 3 append to any list already on `obj` instead
		/// of replacing it. Field 1 merges into the existing nested change event.
		/// </summary>
		private static Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage Read(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (obj == null)
							{
								Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
								ProtoReader.NoteObject(acceptRequestChangeEventMessage, source);
								obj = acceptRequestChangeEventMessage;
							}
							source.SkipField();
						}
						else
						{
							if (obj == null)
							{
								Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage2 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
								ProtoReader.NoteObject(acceptRequestChangeEventMessage2, source);
								obj = acceptRequestChangeEventMessage2;
							}
							List<string> list4;
							// list4 keeps the reference the object held before this field, so the
							// code below can tell whether a new list had to be created.
							List<string> list = list4 = obj.profileIds;
							if (list4 == null)
							{
								list = new List<string>();
							}
							int fieldNumber = source.FieldNumber;
							do
							{
								// Strings are appended in wire order until the next header is no
								// longer field 3.
								list.Add(source.ReadString());
							}
							while (source.TryReadFieldHeader(fieldNumber));
							List<string> list2 = list4;
							List<string> list3;
							// Only a newly created list needs storing. If the existing list was
							// filled in place, the comparison yields null and the property is left
							// untouched. Example: profileIds holding ["a"] plus input 3:"b", 3:"c"
							// leaves that same list holding a, b, c.
							if (list2 != list)
							{
								list3 = list;
							}
							else
							{
								list3 = null;
							}
							list2 = list3;
							if (list2 != null)
							{
								obj.profileIds = list2;
							}
						}
					}
					else
					{
						if (obj == null)
						{
							Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage3 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
							ProtoReader.NoteObject(acceptRequestChangeEventMessage3, source);
							obj = acceptRequestChangeEventMessage3;
						}
						List<string> list8;
						// Same append-in-place pattern as field 3, applied to requestIds. A
						// second, separate run of field 2 further down the input keeps extending
						// the same list.
						List<string> list5 = list8 = obj.requestIds;
						if (list8 == null)
						{
							list5 = new List<string>();
						}
						int fieldNumber2 = source.FieldNumber;
						do
						{
							list5.Add(source.ReadString());
						}
						while (source.TryReadFieldHeader(fieldNumber2));
						List<string> list6 = list8;
						List<string> list7;
						if (list6 != list5)
						{
							list7 = list5;
						}
						else
						{
							list7 = null;
						}
						list6 = list7;
						if (list6 != null)
						{
							obj.requestIds = list6;
						}
					}
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage4 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
						ProtoReader.NoteObject(acceptRequestChangeEventMessage4, source);
						obj = acceptRequestChangeEventMessage4;
					}
					// The current nested event, which may be null, is handed to its reader, so a
					// repeated field 1 merges into the event already decoded. The result is stored
					// only when it is non-null.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						obj.ChangeEventMessage = changeEventMessage3;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage5 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
				ProtoReader.NoteObject(acceptRequestChangeEventMessage5, source);
				obj = acceptRequestChangeEventMessage5;
			}
			return obj;
		}

		/// <summary>
		/// Field 1 is optional, but fields 2 to 5 are always written, zeros included, so every
		/// encoded event carries all four integers. WriteInt32 sign-extends negative values in a
		/// varint, so a negative coordinate or rotation takes ten bytes on the wire.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
			if (cellChangeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
				Write(cellChangeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			// The writes run in field-number order. The reader below accepts these fields in any
			// order, so reordering here changes only the byte layout.
			int targetX = obj.targetX;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetX, dest);
			int targetZ = obj.targetZ;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetZ, dest);
			int targetRotation = obj.targetRotation;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(targetRotation, dest);
			int itemId = obj.itemId;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(itemId, dest);
		}

		/// <summary>
		/// Reads an add-cell event. Each int field overwrites the current value, so if a field
		/// repeats, the last occurrence wins. Missing fields keep whatever `obj` already holds, or 0
		/// on a new instance.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.AddCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (num != 5)
								{
									if (obj == null)
									{
										Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
										ProtoReader.NoteObject(addCellChangeEventMessage, source);
										obj = addCellChangeEventMessage;
									}
									source.SkipField();
								}
								else
								{
									if (obj == null)
									{
										Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage2 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
										ProtoReader.NoteObject(addCellChangeEventMessage2, source);
										obj = addCellChangeEventMessage2;
									}
									// ReadInt32 matches the WriteInt32 encoding above, so a
									// negative itemId written as a ten-byte varint comes back with
									// its sign.
									int itemId = source.ReadInt32();
									obj.itemId = itemId;
								}
							}
							else
							{
								if (obj == null)
								{
									Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage3 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
									ProtoReader.NoteObject(addCellChangeEventMessage3, source);
									obj = addCellChangeEventMessage3;
								}
								int targetRotation = source.ReadInt32();
								obj.targetRotation = targetRotation;
							}
						}
						else
						{
							if (obj == null)
							{
								Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage4 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
								ProtoReader.NoteObject(addCellChangeEventMessage4, source);
								obj = addCellChangeEventMessage4;
							}
							int targetZ = source.ReadInt32();
							obj.targetZ = targetZ;
						}
					}
					else
					{
						if (obj == null)
						{
							Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage5 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
							ProtoReader.NoteObject(addCellChangeEventMessage5, source);
							obj = addCellChangeEventMessage5;
						}
						int targetX = source.ReadInt32();
						obj.targetX = targetX;
					}
				}
				else
				{
					if (obj == null)
					{
						Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage6 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage6, source);
						obj = addCellChangeEventMessage6;
					}
					// Passing the existing nested cell event lets a repeated field 1 merge into it
					// instead of discarding what was read before.
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
					if (cellChangeEventMessage3 != null)
					{
						obj.cellChangeEventMessage = cellChangeEventMessage3;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage7 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
				ProtoReader.NoteObject(addCellChangeEventMessage7, source);
				obj = addCellChangeEventMessage7;
			}
			return obj;
		}

		/// <summary>
		/// The nested change event is optional, while expansionId, withFavor and startingCellId are
		/// always written. withFavor goes out as a varint of 1 or 0, and startingCellId as an
		/// unsigned varint, so its whole 64-bit range survives.
		/// </summary>
		private static void Write(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			int expansionId = obj.expansionId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(expansionId, dest);
			bool withFavor = obj.withFavor;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(withFavor, dest);
			ulong startingCellId = obj.startingCellId;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteUInt64(startingCellId, dest);
		}

		/// <summary>
		/// Reads fields 1 to 4 in any order, and a repeated scalar keeps its last value. It merges
		/// field 1 into the nested event obj already holds, skips every other field, creates obj on
		/// the first field it sees and returns a non-null instance.
		/// </summary>
		private static Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage Read(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (obj == null)
								{
									Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
									ProtoReader.NoteObject(addExpansionChangeEventMessage, source);
									obj = addExpansionChangeEventMessage;
								}
								source.SkipField();
							}
							else
							{
								if (obj == null)
								{
									Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage2 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
									ProtoReader.NoteObject(addExpansionChangeEventMessage2, source);
									obj = addExpansionChangeEventMessage2;
								}
								// The unsigned read pairs with WriteUInt64 in the writer, so the
								// two must change together if the field's type changes.
								ulong startingCellId = source.ReadUInt64();
								obj.startingCellId = startingCellId;
							}
						}
						else
						{
							if (obj == null)
							{
								Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage3 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
								ProtoReader.NoteObject(addExpansionChangeEventMessage3, source);
								obj = addExpansionChangeEventMessage3;
							}
							// Pairs with WriteBoolean in the writer, which emits the flag as a
							// one-byte varint.
							bool withFavor = source.ReadBoolean();
							obj.withFavor = withFavor;
						}
					}
					else
					{
						if (obj == null)
						{
							Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage4 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
							ProtoReader.NoteObject(addExpansionChangeEventMessage4, source);
							obj = addExpansionChangeEventMessage4;
						}
						int expansionId = source.ReadInt32();
						obj.expansionId = expansionId;
					}
				}
				else
				{
					if (obj == null)
					{
						Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage5 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage5, source);
						obj = addExpansionChangeEventMessage5;
					}
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The sub-item bounds keep the nested reader from consuming fields 2 to 4 of
					// this event.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						obj.ChangeEventMessage = changeEventMessage3;
					}
				}
			}
			if (obj == null)
			{
				Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage6 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
				ProtoReader.NoteObject(addExpansionChangeEventMessage6, source);
				obj = addExpansionChangeEventMessage6;
			}
			return obj;
		}

		/// <summary>
		/// Writes the nested change event as field 1 when present, then experience as field 2 every
		/// time, even when it is 0. A negative experience is sign-extended to a ten-byte varint.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage), obj.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			// A null nested event leaves field 1 out entirely, so a reader merging into an
			// existing object keeps that object's nested event.
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			int experience = obj.experience;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(experience, dest);
		}
	}
}
