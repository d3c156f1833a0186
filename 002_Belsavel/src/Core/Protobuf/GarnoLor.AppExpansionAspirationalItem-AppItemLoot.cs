/*
 * Serializes and deserializes several game message types for protobuf-net as part of the GarnoLor
 * type model: an expansion with its aspirational rewards, first-time-user orders and their
 * per-business grouping, a global craft queue, and an item loot. Each Write emits the known fields
 * in ascending field-number order. It hands nested messages to another GarnoLor.Write overload,
 * framed by StartSubItem/EndSubItem. Each Read loops over field headers until the reader reports
 * the end, dispatches on the field number, and merges values into the target. It creates the
 * target lazily, so the result is never null, and skips unknown fields.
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
		/// Fills message from the current message, or from a new instance when message is null.
		/// Field 1 is the item id, field 2 is a nested position-offset vector, and any other field
		/// is skipped. The returned value is never null, even if the stream holds no fields at all.
		/// </summary>
		private static Belsavel.Game.AppExpansionAspirationalItemMessage Read(Belsavel.Game.AppExpansionAspirationalItemMessage message, ProtoReader reader)
		{
			int field;
			// ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item,
			// which is what stops the loop.
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (field != 2)
					{
						// For an unrecognised field the instance is still created first, so a
						// message made only of unknown fields yields an object; the field's
						// payload is then skipped according to its wire type.
						if (message == null)
						{
							Belsavel.Game.AppExpansionAspirationalItemMessage instance = new Belsavel.Game.AppExpansionAspirationalItemMessage();
							// NoteObject registers the new instance with the reader's object
							// tracking before any of its fields are filled.
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						reader.SkipField();
					}
					else
					{
						if (message == null)
						{
							Belsavel.Game.AppExpansionAspirationalItemMessage instance = new Belsavel.Game.AppExpansionAspirationalItemMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						// The existing offset is passed in so a repeated field 2 merges into the
						// same vector rather than replacing it; the sub-item token limits the
						// nested read to the length-prefixed bytes.
						Vector3Message oldValue = message.serverPositionOffset;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Vector3Message value = GarnoLor.Read(oldValue, reader);
						ProtoReader.EndSubItem(token, reader);
						Vector3Message vector3Message = value;
						// A null result from the nested read leaves the current offset untouched.
						if (vector3Message != null)
						{
							message.serverPositionOffset = vector3Message;
						}
					}
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppExpansionAspirationalItemMessage instance = new Belsavel.Game.AppExpansionAspirationalItemMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					// A repeated field 1 simply overwrites itemId, so the last occurrence in the
					// stream wins.
					int itemId = reader.ReadInt32();
					message.itemId = itemId;
				}
			}
			// Reached with null only when the stream had no fields; an empty instance is returned
			// so callers never receive null.
			if (message == null)
			{
				Belsavel.Game.AppExpansionAspirationalItemMessage instance = new Belsavel.Game.AppExpansionAspirationalItemMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}

		/// <summary>
		/// Writes an expansion. ThrowUnexpectedSubtype is called for any subclass, because this
		/// writer knows only the fields of the exact type. Reference and string fields are emitted
		/// only when non-null, while the int fields 3 and 4 are always emitted.
		/// </summary>
		private static void Write(Belsavel.Game.AppExpansionMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.AppExpansionMessage))
			{
				ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppExpansionMessage), message.GetType());
			}
			Belsavel.Game.AppExpansionMessage expansionMessage = message;
			Belsavel.CellBoard.ExpansionMessage baseExpansion = expansionMessage._baseExpansion;
			if (baseExpansion != null)
			{
				// Nested messages use the length-delimited wire type; StartSubItem and EndSubItem
				// frame the bytes produced by the nested Write so the reader can find the
				// sub-message's end.
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(baseExpansion, writer);
				GarnoLor.Write(baseExpansion, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			int[] requiredExpansionIds = expansionMessage.requiredExpansionIds;
			if (requiredExpansionIds != null)
			{
				// Ids are written unpacked, with a separate field-2 header for each. For example,
				// ids [4, 7] become two varint fields that are both numbered 2.
				foreach (int expansionId in requiredExpansionIds)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
					ProtoWriter.WriteInt32(expansionId, writer);
				}
			}
			// Population and city hall level are written unconditionally, so a value of zero still
			// appears on the wire.
			int requiredPopulation = expansionMessage.requiredPopulation;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requiredPopulation, writer);
			int requiredCityHallLevel = expansionMessage.requiredCityHallLevel;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requiredCityHallLevel, writer);
			string overlayFoliagePrefabName = expansionMessage.overlayFoliagePrefabName;
			if (overlayFoliagePrefabName != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(overlayFoliagePrefabName, writer);
			}
			string overlayFoliageAnimatedPrefabName = expansionMessage.overlayFoliageAnimatedPrefabName;
			if (overlayFoliageAnimatedPrefabName != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(overlayFoliageAnimatedPrefabName, writer);
			}
			List<Belsavel.Game.AppExpansionAspirationalItemMessage> aspirationalRewards = expansionMessage._aspirationalRewards;
			if (aspirationalRewards != null)
			{
				// Each reward becomes its own field-7 sub-message, in list order; the matching
				// Read collects them back into a list in the same order.
				foreach (Belsavel.Game.AppExpansionAspirationalItemMessage appExpansionAspirationalItemMessage in aspirationalRewards)
				{
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(appExpansionAspirationalItemMessage, writer);
					GarnoLor.Write(appExpansionAspirationalItemMessage, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			string expansionPreviewPrefabName = expansionMessage.expansionPreviewPrefabName;
			if (expansionPreviewPrefabName != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteString(expansionPreviewPrefabName, writer);
			}
		}

		/// <summary>
		/// Rebuilds an expansion by dispatching on field numbers 1 through 8 in nested ifs. Scalars
		/// and strings overwrite, nested messages merge into existing objects, and repeated fields
		/// append to whatever the message already holds.
		/// </summary>
		private static Belsavel.Game.AppExpansionMessage Read(Belsavel.Game.AppExpansionMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (field != 2)
					{
						if (field != 3)
						{
							if (field != 4)
							{
								if (field != 5)
								{
									if (field != 6)
									{
										if (field != 7)
										{
											if (field != 8)
											{
												// Any field number outside 1 to 8 is skipped after
												// making sure the instance exists.
												if (message == null)
												{
													Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
													ProtoReader.NoteObject(instance, reader);
													message = instance;
												}
												reader.SkipField();
											}
											else
											{
												if (message == null)
												{
													Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
													ProtoReader.NoteObject(instance, reader);
													message = instance;
												}
												// A null string from the reader leaves the previous
												// prefab name in place.
												string text = reader.ReadString();
												if (text != null)
												{
													message.expansionPreviewPrefabName = text;
												}
											}
										}
										else
										{
											if (message == null)
											{
												Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
												ProtoReader.NoteObject(instance, reader);
												message = instance;
											}
											// If the message already holds a rewards list, the new
											// elements are appended to that list in place;
											// otherwise a fresh list is built and attached only
											// after it is filled.
											List<Belsavel.Game.AppExpansionAspirationalItemMessage> rewards = message._aspirationalRewards;
											List<Belsavel.Game.AppExpansionAspirationalItemMessage> oldRewards = rewards;
											if (rewards == null)
											{
												rewards = new List<Belsavel.Game.AppExpansionAspirationalItemMessage>();
											}
											// The loop consumes a whole run of consecutive field-7
											// entries at once: TryReadFieldHeader advances only
											// when the next header carries the same field number.
											int fieldNumber = reader.FieldNumber;
											do
											{
												List<Belsavel.Game.AppExpansionAspirationalItemMessage> target = rewards;
												SubItemToken token = ProtoReader.StartSubItem(reader);
												// Each element is read into a fresh instance by
												// passing null, so list entries never share an
												// object.
												Belsavel.Game.AppExpansionAspirationalItemMessage appExpansionAspirationalItemMessage = GarnoLor.Read(default(Belsavel.Game.AppExpansionAspirationalItemMessage), reader);
												ProtoReader.EndSubItem(token, reader);
												target.Add(appExpansionAspirationalItemMessage);
											}
											while (reader.TryReadFieldHeader(fieldNumber));
											// The field is reassigned only when a list was created
											// here. For example, with no prior list the new list
											// holding the read rewards is stored; with a prior
											// list it was already extended and is left as is.
											oldRewards = ((oldRewards != rewards) ? rewards : null);
											List<Belsavel.Game.AppExpansionAspirationalItemMessage> newRewards = oldRewards;
											if (newRewards != null)
											{
												message._aspirationalRewards = newRewards;
											}
										}
									}
									else
									{
										if (message == null)
										{
											Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
											ProtoReader.NoteObject(instance, reader);
											message = instance;
										}
										string text = reader.ReadString();
										if (text != null)
										{
											message.overlayFoliageAnimatedPrefabName = text;
										}
									}
								}
								else
								{
									if (message == null)
									{
										Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
										ProtoReader.NoteObject(instance, reader);
										message = instance;
									}
									string text = reader.ReadString();
									if (text != null)
									{
										message.overlayFoliagePrefabName = text;
									}
								}
							}
							else
							{
								if (message == null)
								{
									Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
									ProtoReader.NoteObject(instance, reader);
									message = instance;
								}
								int requiredCityHallLevel = reader.ReadInt32();
								message.requiredCityHallLevel = requiredCityHallLevel;
							}
						}
						else
						{
							if (message == null)
							{
								Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
								ProtoReader.NoteObject(instance, reader);
								message = instance;
							}
							int requiredPopulation = reader.ReadInt32();
							message.requiredPopulation = requiredPopulation;
						}
					}
					else
					{
						if (message == null)
						{
							Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						// Field 2 accepts both encodings: a run of unpacked varints, each with its
						// own header, or one packed length-delimited block.
						int[] oldIds = message.requiredExpansionIds;
						List<int> values = new List<int>();
						// Any wire type other than length-delimited means unpacked values; the
						// do/while keeps reading while the next header is also field 2.
						if (reader.WireType != WireType.String)
						{
							int fieldNumber = reader.FieldNumber;
							do
							{
								values.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(fieldNumber));
						}
						else
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// HasSubValue stays true while bytes remain inside the packed block,
							// so every int in the block is read before the sub-item is closed.
							while (ProtoReader.HasSubValue(WireType.Variant, reader))
							{
								values.Add(reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token, reader);
						}
						// Newly read ids are appended after any already on the message, always in
						// a newly allocated array. For example, existing [4, 7] plus packed [9]
						// gives [4, 7, 9].
						int oldLength = 0;
						if (oldIds != null)
						{
							oldLength = oldIds.Length;
						}
						int[] ids = new int[oldLength + values.Count];
						if (oldLength != 0)
						{
							oldIds.CopyTo(ids, 0);
						}
						values.CopyTo(ids, oldLength);
						if (ids != null)
						{
							message.requiredExpansionIds = ids;
						}
					}
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					// The existing base expansion is passed in, so fields it already had survive
					// unless the stream sets them again.
					Belsavel.CellBoard.ExpansionMessage baseExpansion = message._baseExpansion;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Belsavel.CellBoard.ExpansionMessage expansionMessage = GarnoLor.Read(baseExpansion, reader);
					ProtoReader.EndSubItem(token, reader);
					Belsavel.CellBoard.ExpansionMessage newBaseExpansion = expansionMessage;
					if (newBaseExpansion != null)
					{
						message._baseExpansion = newBaseExpansion;
					}
				}
			}
			// Only a stream without fields reaches this with null; an empty expansion is returned
			// instead.
			if (message == null)
			{
				Belsavel.Game.AppExpansionMessage instance = new Belsavel.Game.AppExpansionMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}

		/// <summary>
		/// Writes the requirement list under field 1 and the reward list under field 2, one
		/// sub-message per element. A null list writes nothing, and so does an empty one.
		/// </summary>
		private static void Write(Belsavel.Game.AppFirstTimeUserOrderMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.AppFirstTimeUserOrderMessage))
			{
				ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppFirstTimeUserOrderMessage), message.GetType());
			}
			List<Belsavel.Items.ItemQuantityMessage> itemRequirements = message._itemRequirements;
			if (itemRequirements != null)
			{
				foreach (Belsavel.Items.ItemQuantityMessage itemQuantityMessage in itemRequirements)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(itemQuantityMessage, writer);
					GarnoLor.Write(itemQuantityMessage, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			List<Belsavel.Items.ItemQuantityMessage> itemRewards = message._itemRewards;
			if (itemRewards != null)
			{
				foreach (Belsavel.Items.ItemQuantityMessage itemQuantityMessage in itemRewards)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(itemQuantityMessage, writer);
					GarnoLor.Write(itemQuantityMessage, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Rebuilds a first-time-user order. Both list fields use the same append-or-create pattern
		/// as the expansion rewards: an existing list grows in place, and a missing list is created
		/// and assigned once filled.
		/// </summary>
		private static Belsavel.Game.AppFirstTimeUserOrderMessage Read(Belsavel.Game.AppFirstTimeUserOrderMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (field != 2)
					{
						if (message == null)
						{
							Belsavel.Game.AppFirstTimeUserOrderMessage instance = new Belsavel.Game.AppFirstTimeUserOrderMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						// Fields other than 1 and 2 are skipped by wire type.
						reader.SkipField();
					}
					else
					{
						if (message == null)
						{
							Belsavel.Game.AppFirstTimeUserOrderMessage instance = new Belsavel.Game.AppFirstTimeUserOrderMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						List<Belsavel.Items.ItemQuantityMessage> rewards = message._itemRewards;
						List<Belsavel.Items.ItemQuantityMessage> oldRewards = rewards;
						if (rewards == null)
						{
							rewards = new List<Belsavel.Items.ItemQuantityMessage>();
						}
						// Consecutive field-2 entries are read in a single do/while; an
						// interleaved field 1 ends the run and is handled on the next outer
						// iteration.
						int fieldNumber = reader.FieldNumber;
						do
						{
							List<Belsavel.Items.ItemQuantityMessage> target = rewards;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							Belsavel.Items.ItemQuantityMessage itemQuantityMessage = GarnoLor.Read(default(Belsavel.Items.ItemQuantityMessage), reader);
							ProtoReader.EndSubItem(token, reader);
							target.Add(itemQuantityMessage);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// The rewards field is set only when the list was created here, since an
						// existing list was already appended to directly.
						oldRewards = ((oldRewards != rewards) ? rewards : null);
						List<Belsavel.Items.ItemQuantityMessage> newRewards = oldRewards;
						if (newRewards != null)
						{
							message._itemRewards = newRewards;
						}
					}
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppFirstTimeUserOrderMessage instance = new Belsavel.Game.AppFirstTimeUserOrderMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					List<Belsavel.Items.ItemQuantityMessage> requirements = message._itemRequirements;
					List<Belsavel.Items.ItemQuantityMessage> oldRequirements = requirements;
					if (requirements == null)
					{
						requirements = new List<Belsavel.Items.ItemQuantityMessage>();
					}
					// Consecutive field-1 entries are gathered in one pass; each is parsed into a
					// new ItemQuantityMessage because null is passed as the target.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<Belsavel.Items.ItemQuantityMessage> target = requirements;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Belsavel.Items.ItemQuantityMessage itemQuantityMessage = GarnoLor.Read(default(Belsavel.Items.ItemQuantityMessage), reader);
						ProtoReader.EndSubItem(token, reader);
						target.Add(itemQuantityMessage);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Same rule as for rewards: requirements are assigned only if the list was
					// newly created above.
					oldRequirements = ((oldRequirements != requirements) ? requirements : null);
					List<Belsavel.Items.ItemQuantityMessage> newRequirements = oldRequirements;
					if (newRequirements != null)
					{
						message._itemRequirements = newRequirements;
					}
				}
			}
			// An order read from an empty stream is returned as an instance with both lists still
			// null.
			if (message == null)
			{
				Belsavel.Game.AppFirstTimeUserOrderMessage instance = new Belsavel.Game.AppFirstTimeUserOrderMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}

		/// <summary>
		/// Writes each order under field 1 as a length-delimited sub-message, delegating to the
		/// first-time-order Write above. That writer in turn emits the order's requirement and
		/// reward lists.
		/// </summary>
		private static void Write(Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage))
			{
				ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage), message.GetType());
			}
			Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage businessMessage = message;
			List<Belsavel.Game.AppFirstTimeUserOrderMessage> orders = businessMessage._orders;
			if (orders != null)
			{
				foreach (Belsavel.Game.AppFirstTimeUserOrderMessage appFirstTimeUserOrderMessage in orders)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(appFirstTimeUserOrderMessage, writer);
					GarnoLor.Write(appFirstTimeUserOrderMessage, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}

		/// <summary>
		/// Field 1 is the only known field; each order is parsed by the first-time-order Read above
		/// with a null target, so every order gets its own instance.
		/// </summary>
		private static Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage Read(Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (message == null)
					{
						Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage instance = new Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					// Any other field number is skipped, after the instance has been created.
					reader.SkipField();
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage instance = new Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					List<Belsavel.Game.AppFirstTimeUserOrderMessage> orders = message._orders;
					List<Belsavel.Game.AppFirstTimeUserOrderMessage> oldOrders = orders;
					if (orders == null)
					{
						orders = new List<Belsavel.Game.AppFirstTimeUserOrderMessage>();
					}
					// The run of consecutive field-1 headers is consumed together; orders appear
					// in the list in stream order.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<Belsavel.Game.AppFirstTimeUserOrderMessage> target = orders;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Belsavel.Game.AppFirstTimeUserOrderMessage appFirstTimeUserOrderMessage = GarnoLor.Read(default(Belsavel.Game.AppFirstTimeUserOrderMessage), reader);
						ProtoReader.EndSubItem(token, reader);
						target.Add(appFirstTimeUserOrderMessage);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The orders field is reassigned only when the list was newly created; an
					// existing list has already received the new orders.
					oldOrders = ((oldOrders != orders) ? orders : null);
					List<Belsavel.Game.AppFirstTimeUserOrderMessage> newOrders = oldOrders;
					if (newOrders != null)
					{
						message._orders = newOrders;
					}
				}
			}
			if (message == null)
			{
				Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage instance = new Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}

		/// <summary>
		/// Writes a global craft queue. Fields 1 (base message) and 3 (int-to-int dictionary
		/// message) are nested messages written only when non-null. Field 2 (required city hall
		/// level) is always written, including zero.
		/// </summary>
		private static void Write(Belsavel.Game.AppGlobalCraftQueueMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.AppGlobalCraftQueueMessage))
			{
				ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppGlobalCraftQueueMessage), message.GetType());
			}
			Belsavel.Game.AppGlobalCraftQueueMessage globalCraftQueueMessage = message;
			Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage baseMessage = globalCraftQueueMessage._baseMessage;
			if (baseMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(baseMessage, writer);
				GarnoLor.Write(baseMessage, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			int requiredCityHallLevel = globalCraftQueueMessage.requiredCityHallLevel;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(requiredCityHallLevel, writer);
			IntToIntDictionaryMessage unlockSlotFavorSchedule = globalCraftQueueMessage.unlockSlotFavorSchedule;
			if (unlockSlotFavorSchedule != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(unlockSlotFavorSchedule, writer);
				GarnoLor.Write(unlockSlotFavorSchedule, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}

		/// <summary>
		/// Rebuilds a craft queue. Fields 1 and 3 merge into any nested objects the message already
		/// has, field 2 overwrites, and others are skipped.
		/// </summary>
		private static Belsavel.Game.AppGlobalCraftQueueMessage Read(Belsavel.Game.AppGlobalCraftQueueMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (field != 2)
					{
						if (field != 3)
						{
							if (message == null)
							{
								Belsavel.Game.AppGlobalCraftQueueMessage instance = new Belsavel.Game.AppGlobalCraftQueueMessage();
								ProtoReader.NoteObject(instance, reader);
								message = instance;
							}
							reader.SkipField();
						}
						else
						{
							if (message == null)
							{
								Belsavel.Game.AppGlobalCraftQueueMessage instance = new Belsavel.Game.AppGlobalCraftQueueMessage();
								ProtoReader.NoteObject(instance, reader);
								message = instance;
							}
							// Passing the current schedule lets the nested Read merge into it; a
							// null result keeps the old schedule.
							IntToIntDictionaryMessage unlockSlotFavorSchedule = message.unlockSlotFavorSchedule;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							IntToIntDictionaryMessage intToIntDictionaryMessage = GarnoLor.Read(unlockSlotFavorSchedule, reader);
							ProtoReader.EndSubItem(token, reader);
							IntToIntDictionaryMessage newSchedule = intToIntDictionaryMessage;
							if (newSchedule != null)
							{
								message.unlockSlotFavorSchedule = newSchedule;
							}
						}
					}
					else
					{
						if (message == null)
						{
							Belsavel.Game.AppGlobalCraftQueueMessage instance = new Belsavel.Game.AppGlobalCraftQueueMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						// A later field 2 overwrites an earlier one.
						int requiredCityHallLevel = reader.ReadInt32();
						message.requiredCityHallLevel = requiredCityHallLevel;
					}
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppGlobalCraftQueueMessage instance = new Belsavel.Game.AppGlobalCraftQueueMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					// The existing base message is handed to the nested Read so repeated field-1
					// occurrences merge rather than replace.
					Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage baseMessage = message._baseMessage;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage globalCraftQueueMessage = GarnoLor.Read(baseMessage, reader);
					ProtoReader.EndSubItem(token, reader);
					Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage newBaseMessage = globalCraftQueueMessage;
					if (newBaseMessage != null)
					{
						message._baseMessage = newBaseMessage;
					}
				}
			}
			// A stream without fields yields an empty craft queue rather than null.
			if (message == null)
			{
				Belsavel.Game.AppGlobalCraftQueueMessage instance = new Belsavel.Game.AppGlobalCraftQueueMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}

		/// <summary>
		/// Writes an item loot. The shared loot (field 1) and handler type string (field 5) are
		/// written only when non-null. Category, subcategory and completed-order count (fields 2 to
		/// 4) are always written, even when zero.
		/// </summary>
		private static void Write(Belsavel.Game.AppItemLootMessage message, ProtoWriter writer)
		{
			if (message.GetType() != typeof(Belsavel.Game.AppItemLootMessage))
			{
				ThrowUnexpectedSubtype(typeof(Belsavel.Game.AppItemLootMessage), message.GetType());
			}
			Belsavel.Game.AppItemLootMessage appItemLootMessage = message;
			Belsavel.Loot.ItemLootMessage sharedItemLoot = appItemLootMessage._sharedItemLoot;
			if (sharedItemLoot != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(sharedItemLoot, writer);
				GarnoLor.Write(sharedItemLoot, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
			// These three ints use varint encoding, so small non-negative values take one or two
			// bytes while negatives take ten.
			int itemCategory = appItemLootMessage.itemCategory;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(itemCategory, writer);
			int itemSubcategory = appItemLootMessage.itemSubcategory;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(itemSubcategory, writer);
			int completedOrderCount = appItemLootMessage.completedOrderCount;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(completedOrderCount, writer);
			string handlerType = appItemLootMessage.handlerType;
			if (handlerType != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(handlerType, writer);
			}
		}

		/// <summary>
		/// Rebuilds an item loot. Fields 2 to 4 overwrite ints, field 5 overwrites the handler type
		/// unless the read string is null, field 1 merges into the existing shared loot, and others
		/// are skipped.
		/// </summary>
		private static Belsavel.Game.AppItemLootMessage Read(Belsavel.Game.AppItemLootMessage message, ProtoReader reader)
		{
			int field;
			while ((field = reader.ReadFieldHeader()) > 0)
			{
				if (field != 1)
				{
					if (field != 2)
					{
						if (field != 3)
						{
							if (field != 4)
							{
								if (field != 5)
								{
									if (message == null)
									{
										Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
										ProtoReader.NoteObject(instance, reader);
										message = instance;
									}
									reader.SkipField();
								}
								else
								{
									if (message == null)
									{
										Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
										ProtoReader.NoteObject(instance, reader);
										message = instance;
									}
									// Only a non-null string replaces the current handler type.
									string text = reader.ReadString();
									if (text != null)
									{
										message.handlerType = text;
									}
								}
							}
							else
							{
								if (message == null)
								{
									Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
									ProtoReader.NoteObject(instance, reader);
									message = instance;
								}
								// Last occurrence wins when field 4 appears more than once.
								int completedOrderCount = reader.ReadInt32();
								message.completedOrderCount = completedOrderCount;
							}
						}
						else
						{
							if (message == null)
							{
								Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
								ProtoReader.NoteObject(instance, reader);
								message = instance;
							}
							int itemSubcategory = reader.ReadInt32();
							message.itemSubcategory = itemSubcategory;
						}
					}
					else
					{
						if (message == null)
						{
							Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
							ProtoReader.NoteObject(instance, reader);
							message = instance;
						}
						int itemCategory = reader.ReadInt32();
						message.itemCategory = itemCategory;
					}
				}
				else
				{
					if (message == null)
					{
						Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
						ProtoReader.NoteObject(instance, reader);
						message = instance;
					}
					// The current shared loot is passed to the nested Read so its existing fields
					// are kept unless the stream sets them again; a null result leaves it
					// unchanged.
					Belsavel.Loot.ItemLootMessage sharedItemLoot = message._sharedItemLoot;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Belsavel.Loot.ItemLootMessage itemLootMessage = GarnoLor.Read(sharedItemLoot, reader);
					ProtoReader.EndSubItem(token, reader);
					Belsavel.Loot.ItemLootMessage newItemLoot = itemLootMessage;
					if (newItemLoot != null)
					{
						message._sharedItemLoot = newItemLoot;
					}
				}
			}
			// Ensures a non-null result when no fields were present, matching the other Read
			// methods in this class.
			if (message == null)
			{
				Belsavel.Game.AppItemLootMessage instance = new Belsavel.Game.AppItemLootMessage();
				ProtoReader.NoteObject(instance, reader);
				message = instance;
			}
			return message;
		}
	}
}
