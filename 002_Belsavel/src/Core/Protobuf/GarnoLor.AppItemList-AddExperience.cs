using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : TypeModel
	{
		/// <summary>
		/// Reads an AppItemListMessage from field 1 into `a`, creating it if `a` is null. A
		/// non-null `a` is filled in place, so fields missing from the input keep their current
		/// values. The result is never null, even when the input holds no fields at all.
		/// </summary>
		private static Belsavel.Game.Items.AppItemListMessage Read(Belsavel.Game.Items.AppItemListMessage a, ProtoReader b)
		{
			int num;
			// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends
			// the loop. A field number of 0 is never handled as data.
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (a == null)
					{
						Belsavel.Game.Items.AppItemListMessage appItemListMessage = new Belsavel.Game.Items.AppItemListMessage();
						// NoteObject registers the new instance with the reader before any child
						// is read. Reference tracking can then resolve back-references to it. Keep
						// it straight after construction and before reading any nested item.
						ProtoReader.NoteObject(appItemListMessage, b);
						a = appItemListMessage;
					}
					// Unknown field numbers are skipped, not rejected. Newer senders that add
					// fields can still be read here.
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						Belsavel.Game.Items.AppItemListMessage appItemListMessage2 = new Belsavel.Game.Items.AppItemListMessage();
						ProtoReader.NoteObject(appItemListMessage2, b);
						a = appItemListMessage2;
					}
					Belsavel.Game.AppItemMessage[] array2;
					List<Belsavel.Game.AppItemMessage> list = new List<Belsavel.Game.AppItemMessage>();
					// Elements of a repeated field arrive as consecutive headers with the same
					// number. TryReadFieldHeader reads the next header only if it matches, so one
					// run of headers becomes one list.
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Belsavel.Game.AppItemMessage> list2 = list;
						// Each element is length-prefixed, so StartSubItem limits the nested Read
						// to that element's bytes. EndSubItem must be paired with it, or the outer
						// read loses its position.
						SubItemToken token = ProtoReader.StartSubItem(b);
						Belsavel.Game.AppItemMessage item = Read((Belsavel.Game.AppItemMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					} while (b.TryReadFieldHeader(fieldNumber));
					// The values array is replaced rather than appended to. If field 1 appears in
					// two separate runs, only the last run is kept. With three elements, then
					// another field, then two more elements, the result holds 2 elements.
					array2 = new Belsavel.Game.AppItemMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppItemMessage>)a).values = array2;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Game.Items.AppItemListMessage appItemListMessage3 = new Belsavel.Game.Items.AppItemListMessage();
				ProtoReader.NoteObject(appItemListMessage3, b);
				a = appItemListMessage3;
			}
			return a;
		}

		/// <summary>
		/// Writes each non-null element of the list as field 1, length-delimited. The header byte
		/// is (1 &lt;&lt; 3) | 2 = 0x0A. Null elements are dropped, so writing [x, null, y] and
		/// reading it back gives 2 elements.
		/// </summary>
		private static void Write(Belsavel.Game.AppLootDropListMessage a, ProtoWriter b)
		{
			// Only the exact type is supported. A derived instance throws here instead of silently
			// losing its extra data.
			if (a.GetType() != typeof(Belsavel.Game.AppLootDropListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppLootDropListMessage), a.GetType());
			}
			Belsavel.Game.AppLootDropMessage[] values = ((ProtobufList<Belsavel.Game.AppLootDropMessage>)a).values;
			// A null values array writes nothing, so it reads back the same as an empty list.
			if (values != null)
			{
				foreach (Belsavel.Game.AppLootDropMessage appLootDropMessage in values)
				{
					if (appLootDropMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(appLootDropMessage, b);
						Write(appLootDropMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}

		/// <summary>
		/// Same rules as the item list reader: merge into `a` if given, skip unknown fields, never
		/// return null, and the last run of field 1 replaces the values.
		/// </summary>
		private static Belsavel.Game.AppLootDropListMessage Read(Belsavel.Game.AppLootDropListMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (a == null)
					{
						Belsavel.Game.AppLootDropListMessage appLootDropListMessage = new Belsavel.Game.AppLootDropListMessage();
						ProtoReader.NoteObject(appLootDropListMessage, b);
						a = appLootDropListMessage;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						Belsavel.Game.AppLootDropListMessage appLootDropListMessage2 = new Belsavel.Game.AppLootDropListMessage();
						ProtoReader.NoteObject(appLootDropListMessage2, b);
						a = appLootDropListMessage2;
					}
					Belsavel.Game.AppLootDropMessage[] array2;
					List<Belsavel.Game.AppLootDropMessage> list = new List<Belsavel.Game.AppLootDropMessage>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Belsavel.Game.AppLootDropMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(b);
						Belsavel.Game.AppLootDropMessage item = Read((Belsavel.Game.AppLootDropMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					} while (b.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.AppLootDropMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppLootDropMessage>)a).values = array2;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Game.AppLootDropListMessage appLootDropListMessage3 = new Belsavel.Game.AppLootDropListMessage();
				ProtoReader.NoteObject(appLootDropListMessage3, b);
				a = appLootDropListMessage3;
			}
			return a;
		}

		/// <summary>
		/// Writes repair order entities as repeated field 1, length-delimited. Null entries are
		/// omitted from the output.
		/// </summary>
		private static void Write(Belsavel.Game.AppRepairOrderSetEntityListMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Game.AppRepairOrderSetEntityListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppRepairOrderSetEntityListMessage), a.GetType());
			}
			Belsavel.Game.AppRepairOrderSetEntityMessage[] values = ((ProtobufList<Belsavel.Game.AppRepairOrderSetEntityMessage>)a).values;
			if (values != null)
			{
				foreach (Belsavel.Game.AppRepairOrderSetEntityMessage appRepairOrderSetEntityMessage in values)
				{
					if (appRepairOrderSetEntityMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(appRepairOrderSetEntityMessage, b);
						Write(appRepairOrderSetEntityMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}

		/// <summary>
		/// Same rules as the other list readers. The last consecutive run of field 1 becomes the
		/// values array.
		/// </summary>
		private static Belsavel.Game.AppRepairOrderSetEntityListMessage Read(Belsavel.Game.AppRepairOrderSetEntityListMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (a == null)
					{
						Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
						ProtoReader.NoteObject(appRepairOrderSetEntityListMessage, b);
						a = appRepairOrderSetEntityListMessage;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage2 = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
						ProtoReader.NoteObject(appRepairOrderSetEntityListMessage2, b);
						a = appRepairOrderSetEntityListMessage2;
					}
					Belsavel.Game.AppRepairOrderSetEntityMessage[] array2;
					List<Belsavel.Game.AppRepairOrderSetEntityMessage> list = new List<Belsavel.Game.AppRepairOrderSetEntityMessage>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Belsavel.Game.AppRepairOrderSetEntityMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(b);
						Belsavel.Game.AppRepairOrderSetEntityMessage item = Read((Belsavel.Game.AppRepairOrderSetEntityMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					} while (b.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.AppRepairOrderSetEntityMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.AppRepairOrderSetEntityMessage>)a).values = array2;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Game.AppRepairOrderSetEntityListMessage appRepairOrderSetEntityListMessage3 = new Belsavel.Game.AppRepairOrderSetEntityListMessage();
				ProtoReader.NoteObject(appRepairOrderSetEntityListMessage3, b);
				a = appRepairOrderSetEntityListMessage3;
			}
			return a;
		}

		/// <summary>
		/// Writes citizen responses as repeated field 1. Null responses are skipped, so indexes
		/// after a null shift down when read back.
		/// </summary>
		private static void Write(Belsavel.Game.CitizenResponseListMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Game.CitizenResponseListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.CitizenResponseListMessage), a.GetType());
			}
			Belsavel.Game.CitizenResponseMessage[] values = ((ProtobufList<Belsavel.Game.CitizenResponseMessage>)a).values;
			if (values != null)
			{
				foreach (Belsavel.Game.CitizenResponseMessage citizenResponseMessage in values)
				{
					if (citizenResponseMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(citizenResponseMessage, b);
						Write(citizenResponseMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}

		/// <summary>
		/// Same rules as the other list readers. The result is never null, and unknown fields are
		/// skipped.
		/// </summary>
		private static Belsavel.Game.CitizenResponseListMessage Read(Belsavel.Game.CitizenResponseListMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (a == null)
					{
						Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage = new Belsavel.Game.CitizenResponseListMessage();
						ProtoReader.NoteObject(citizenResponseListMessage, b);
						a = citizenResponseListMessage;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage2 = new Belsavel.Game.CitizenResponseListMessage();
						ProtoReader.NoteObject(citizenResponseListMessage2, b);
						a = citizenResponseListMessage2;
					}
					Belsavel.Game.CitizenResponseMessage[] array2;
					List<Belsavel.Game.CitizenResponseMessage> list = new List<Belsavel.Game.CitizenResponseMessage>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Belsavel.Game.CitizenResponseMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(b);
						Belsavel.Game.CitizenResponseMessage item = Read((Belsavel.Game.CitizenResponseMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					} while (b.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.CitizenResponseMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.CitizenResponseMessage>)a).values = array2;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Game.CitizenResponseListMessage citizenResponseListMessage3 = new Belsavel.Game.CitizenResponseListMessage();
				ProtoReader.NoteObject(citizenResponseListMessage3, b);
				a = citizenResponseListMessage3;
			}
			return a;
		}

		/// <summary>
		/// Writes progression hints as repeated field 1, length-delimited. Null hints are dropped.
		/// </summary>
		private static void Write(Belsavel.Game.ProgressionHintListMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Game.ProgressionHintListMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Game.ProgressionHintListMessage), a.GetType());
			}
			Belsavel.Game.ProgressionHintMessage[] values = ((ProtobufList<Belsavel.Game.ProgressionHintMessage>)a).values;
			if (values != null)
			{
				foreach (Belsavel.Game.ProgressionHintMessage progressionHintMessage in values)
				{
					if (progressionHintMessage != null)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, b);
						SubItemToken token = ProtoWriter.StartSubItem(progressionHintMessage, b);
						Write(progressionHintMessage, b);
						ProtoWriter.EndSubItem(token, b);
					}
				}
			}
		}

		/// <summary>
		/// Same rules as the other list readers. An empty input yields a new, empty message.
		/// </summary>
		private static Belsavel.Game.ProgressionHintListMessage Read(Belsavel.Game.ProgressionHintListMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (a == null)
					{
						Belsavel.Game.ProgressionHintListMessage progressionHintListMessage = new Belsavel.Game.ProgressionHintListMessage();
						ProtoReader.NoteObject(progressionHintListMessage, b);
						a = progressionHintListMessage;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						Belsavel.Game.ProgressionHintListMessage progressionHintListMessage2 = new Belsavel.Game.ProgressionHintListMessage();
						ProtoReader.NoteObject(progressionHintListMessage2, b);
						a = progressionHintListMessage2;
					}
					Belsavel.Game.ProgressionHintMessage[] array2;
					List<Belsavel.Game.ProgressionHintMessage> list = new List<Belsavel.Game.ProgressionHintMessage>();
					int fieldNumber = b.FieldNumber;
					do
					{
						List<Belsavel.Game.ProgressionHintMessage> list2 = list;
						SubItemToken token = ProtoReader.StartSubItem(b);
						Belsavel.Game.ProgressionHintMessage item = Read((Belsavel.Game.ProgressionHintMessage)null, b);
						ProtoReader.EndSubItem(token, b);
						list2.Add(item);
					} while (b.TryReadFieldHeader(fieldNumber));
					array2 = new Belsavel.Game.ProgressionHintMessage[list.Count];
					list.CopyTo(array2, 0);
					if (array2 != null)
					{
						((ProtobufList<Belsavel.Game.ProgressionHintMessage>)a).values = array2;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Game.ProgressionHintListMessage progressionHintListMessage3 = new Belsavel.Game.ProgressionHintListMessage();
				ProtoReader.NoteObject(progressionHintListMessage3, b);
				a = progressionHintListMessage3;
			}
			return a;
		}

		/// <summary>
		/// Field 1 is the nested base change event and is omitted when null. Fields 2 and 3 are
		/// repeated strings, one header per string, in list order.
		/// </summary>
		private static void Write(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage), a.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
				Write(changeEventMessage, b);
				ProtoWriter.EndSubItem(token, b);
			}
			List<string> requestIds = a.requestIds;
			if (requestIds != null)
			{
				foreach (string value in requestIds)
				{
					// Field 2 with wire type String gives the header byte (2 << 3) | 2 = 0x12.
					ProtoWriter.WriteFieldHeader(2, WireType.String, b);
					ProtoWriter.WriteString(value, b);
				}
			}
			List<string> profileIds = a.profileIds;
			if (profileIds != null)
			{
				foreach (string value2 in profileIds)
				{
					// Field 3 with wire type String gives the header byte (3 << 3) | 2 = 0x1A.
					ProtoWriter.WriteFieldHeader(3, WireType.String, b);
					ProtoWriter.WriteString(value2, b);
				}
			}
		}

		/// <summary>
		/// Reads an accept-request event. Fields 2 and 3 append to any list already on `a` instead
		/// of replacing it. Field 1 merges into the existing nested change event.
		/// </summary>
		private static Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage Read(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (a == null)
							{
								Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
								ProtoReader.NoteObject(acceptRequestChangeEventMessage, b);
								a = acceptRequestChangeEventMessage;
							}
							b.SkipField();
						}
						else
						{
							if (a == null)
							{
								Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage2 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
								ProtoReader.NoteObject(acceptRequestChangeEventMessage2, b);
								a = acceptRequestChangeEventMessage2;
							}
							List<string> list4;
							// If profileIds already exists, strings are added to that same list in
							// place. A new list is created only when it was null.
							List<string> list = list4 = a.profileIds;
							if (list4 == null)
							{
								list = new List<string>();
							}
							int fieldNumber = b.FieldNumber;
							do
							{
								list.Add(b.ReadString());
							}
							while (b.TryReadFieldHeader(fieldNumber));
							List<string> list2 = list4;
							List<string> list3;
							// The field is assigned only when a new list was created. An existing
							// list was already updated in place.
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
								a.profileIds = list2;
							}
						}
					}
					else
					{
						if (a == null)
						{
							Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage3 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
							ProtoReader.NoteObject(acceptRequestChangeEventMessage3, b);
							a = acceptRequestChangeEventMessage3;
						}
						List<string> list8;
						// Works the same as the profileIds branch: append to the existing
						// requestIds, or create and assign a new list.
						List<string> list5 = list8 = a.requestIds;
						if (list8 == null)
						{
							list5 = new List<string>();
						}
						int fieldNumber2 = b.FieldNumber;
						do
						{
							list5.Add(b.ReadString());
						}
						while (b.TryReadFieldHeader(fieldNumber2));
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
							a.requestIds = list6;
						}
					}
				}
				else
				{
					if (a == null)
					{
						Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage4 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
						ProtoReader.NoteObject(acceptRequestChangeEventMessage4, b);
						a = acceptRequestChangeEventMessage4;
					}
					// Passing the current nested message makes the nested Read merge into it.
					// Repeated field 1 entries therefore combine instead of replacing one another.
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(b);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, b);
					ProtoReader.EndSubItem(token, b);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						a.ChangeEventMessage = changeEventMessage3;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage acceptRequestChangeEventMessage5 = new Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage();
				ProtoReader.NoteObject(acceptRequestChangeEventMessage5, b);
				a = acceptRequestChangeEventMessage5;
			}
			return a;
		}

		/// <summary>
		/// All four int fields are written even when they are zero, so zeros appear on the wire.
		/// WriteInt32 sign-extends negatives: targetX = -1 takes 10 varint bytes, while 5 takes 1.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage), a.GetType());
			}
			Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
			if (cellChangeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, b);
				Write(cellChangeEventMessage, b);
				ProtoWriter.EndSubItem(token, b);
			}
			int targetX = a.targetX;
			// Field 2 with wire type Variant gives the header byte (2 << 3) | 0 = 0x10.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(targetX, b);
			int targetZ = a.targetZ;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(targetZ, b);
			int targetRotation = a.targetRotation;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(targetRotation, b);
			int itemId = a.itemId;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(itemId, b);
		}

		/// <summary>
		/// Reads an add-cell event. Each int field overwrites the current value, so if a field
		/// repeats, the last occurrence wins. Missing fields keep whatever `a` already holds, or 0
		/// on a new instance.
		/// </summary>
		private static Belsavel.Core.ChangeEvents.AddCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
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
									if (a == null)
									{
										Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
										ProtoReader.NoteObject(addCellChangeEventMessage, b);
										a = addCellChangeEventMessage;
									}
									b.SkipField();
								}
								else
								{
									if (a == null)
									{
										Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage2 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
										ProtoReader.NoteObject(addCellChangeEventMessage2, b);
										a = addCellChangeEventMessage2;
									}
									int itemId = b.ReadInt32();
									a.itemId = itemId;
								}
							}
							else
							{
								if (a == null)
								{
									Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage3 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
									ProtoReader.NoteObject(addCellChangeEventMessage3, b);
									a = addCellChangeEventMessage3;
								}
								int targetRotation = b.ReadInt32();
								a.targetRotation = targetRotation;
							}
						}
						else
						{
							if (a == null)
							{
								Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage4 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
								ProtoReader.NoteObject(addCellChangeEventMessage4, b);
								a = addCellChangeEventMessage4;
							}
							int targetZ = b.ReadInt32();
							a.targetZ = targetZ;
						}
					}
					else
					{
						if (a == null)
						{
							Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage5 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
							ProtoReader.NoteObject(addCellChangeEventMessage5, b);
							a = addCellChangeEventMessage5;
						}
						int targetX = b.ReadInt32();
						a.targetX = targetX;
					}
				}
				else
				{
					if (a == null)
					{
						Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage6 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
						ProtoReader.NoteObject(addCellChangeEventMessage6, b);
						a = addCellChangeEventMessage6;
					}
					// The nested cell change event is merged into the existing one, as with the
					// other nested reads.
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(b);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, b);
					ProtoReader.EndSubItem(token, b);
					Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
					if (cellChangeEventMessage3 != null)
					{
						a.cellChangeEventMessage = cellChangeEventMessage3;
					}
				}
			}
			if (a == null)
			{
				Belsavel.Core.ChangeEvents.AddCellChangeEventMessage addCellChangeEventMessage7 = new Belsavel.Core.ChangeEvents.AddCellChangeEventMessage();
				ProtoReader.NoteObject(addCellChangeEventMessage7, b);
				a = addCellChangeEventMessage7;
			}
			return a;
		}

		/// <summary>
		/// The expansion id, the favor flag and the starting cell id are always written. withFavor
		/// goes out as varint 0 or 1. startingCellId is an unsigned varint, so values at or above
		/// 2^63 take 10 bytes.
		/// </summary>
		private static void Write(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage), a.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
				Write(changeEventMessage, b);
				ProtoWriter.EndSubItem(token, b);
			}
			int expansionId = a.expansionId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(expansionId, b);
			bool withFavor = a.withFavor;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteBoolean(withFavor, b);
			ulong startingCellId = a.startingCellId;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteUInt64(startingCellId, b);
		}

		/// <summary>
		/// Reads an add-expansion event. The scalar fields take the last value seen. Field 1 merges
		/// into the current ChangeEventMessage.
		/// </summary>
		private static Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage Read(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage a, ProtoReader b)
		{
			int num;
			while ((num = b.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (a == null)
								{
									Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
									ProtoReader.NoteObject(addExpansionChangeEventMessage, b);
									a = addExpansionChangeEventMessage;
								}
								b.SkipField();
							}
							else
							{
								if (a == null)
								{
									Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage2 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
									ProtoReader.NoteObject(addExpansionChangeEventMessage2, b);
									a = addExpansionChangeEventMessage2;
								}
								// ReadUInt64 keeps the full unsigned range, so the id is never
								// read as negative.
								ulong startingCellId = b.ReadUInt64();
								a.startingCellId = startingCellId;
							}
						}
						else
						{
							if (a == null)
							{
								Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage3 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
								ProtoReader.NoteObject(addExpansionChangeEventMessage3, b);
								a = addExpansionChangeEventMessage3;
							}
							bool withFavor = b.ReadBoolean();
							a.withFavor = withFavor;
						}
					}
					else
					{
						if (a == null)
						{
							Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage4 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
							ProtoReader.NoteObject(addExpansionChangeEventMessage4, b);
							a = addExpansionChangeEventMessage4;
						}
						int expansionId = b.ReadInt32();
						a.expansionId = expansionId;
					}
				}
				else
				{
					if (a == null)
					{
						Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage5 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
						ProtoReader.NoteObject(addExpansionChangeEventMessage5, b);
						a = addExpansionChangeEventMessage5;
					}
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
					SubItemToken token = ProtoReader.StartSubItem(b);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, b);
					ProtoReader.EndSubItem(token, b);
					Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
					if (changeEventMessage3 != null)
					{
						a.ChangeEventMessage = changeEventMessage3;
					}
				}
			}
			if (a == null)
			{
				Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage addExpansionChangeEventMessage6 = new Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage();
				ProtoReader.NoteObject(addExpansionChangeEventMessage6, b);
				a = addExpansionChangeEventMessage6;
			}
			return a;
		}

		/// <summary>
		/// Experience is always written as field 2, even when it is 0. A negative amount takes 10
		/// bytes because of sign extension.
		/// </summary>
		private static void Write(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage a, ProtoWriter b)
		{
			if (a.GetType() != typeof(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage), a.GetType());
			}
			Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
				Write(changeEventMessage, b);
				ProtoWriter.EndSubItem(token, b);
			}
			int experience = a.experience;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(experience, b);
		}
	}
}
