/*
 * Serializes wall-placement messages and world-event messages through protobuf-net's low-level
 * reader and writer, as members of a TypeModel. Each Write overload emits a message's fields in
 * ascending field-number order. A nested message is framed by a StartSubItem/EndSubItem token pair
 * around a recursive call to the matching Write overload. Each Read overload loops over field
 * headers until header 0 marks the end of the current message or sub-item, and it mirrors its
 * Write: WallFeatureMessage holds WallMessage entries, WallMessage holds an optional
 * WallDecorationMessage, and WorldEventMessage holds reward arrays and integer arrays read through
 * two shared helpers. Repeated fields are appended to what the target already holds, except walls,
 * which is replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.CellBoard;
using Belsavel.WorldEvent;

namespace Belsavel.Core.Protobuf;

public sealed partial class GarnoLor : TypeModel
{
	/// <summary>
	/// Fills a WallDecorationMessage from the current message body: field 1 into itemId, field 2
	/// into heightIndex, field 3 into startTime. A non-null argument is filled in place, which lets
	/// a caller merge a repeated field 5 into an existing decoration. With null, an instance is
	/// created when the first header arrives.
	/// </summary>
	private static WallDecorationMessage Read(WallDecorationMessage wallDecorationMessage, ProtoReader protoReader)
	{
		while (true)
		{
			int value;
			switch (protoReader.ReadFieldHeader())
			{
			// Header 0 means the end of this message or sub-item. Creating the object here too
			// makes an empty body still return a non-null instance, so no return path of this
			// method yields null.
			case 0:
				if (wallDecorationMessage == null)
				{
					wallDecorationMessage = new WallDecorationMessage();
					// The new instance is registered with the reader through NoteObject right
					// after construction, before any field value is assigned to it.
					ProtoReader.NoteObject(wallDecorationMessage, protoReader);
				}
				return wallDecorationMessage;
			// Unknown field numbers are skipped, so input carrying fields this code does not map
			// still decodes. The skipped values are dropped and not kept on the object.
			default:
				if (wallDecorationMessage == null)
				{
					wallDecorationMessage = new WallDecorationMessage();
					ProtoReader.NoteObject(wallDecorationMessage, protoReader);
				}
				protoReader.SkipField();
				break;
			case 1:
				if (wallDecorationMessage == null)
				{
					wallDecorationMessage = new WallDecorationMessage();
					ProtoReader.NoteObject(wallDecorationMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallDecorationMessage.itemId = value;
				break;
			case 2:
				if (wallDecorationMessage == null)
				{
					wallDecorationMessage = new WallDecorationMessage();
					ProtoReader.NoteObject(wallDecorationMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallDecorationMessage.heightIndex = value;
				break;
			case 3:
				if (wallDecorationMessage == null)
				{
					wallDecorationMessage = new WallDecorationMessage();
					ProtoReader.NoteObject(wallDecorationMessage, protoReader);
				}
				// Field 3 is read as a 64-bit value, unlike the two int fields above, matching the
				// long type of startTime.
				wallDecorationMessage.startTime = protoReader.ReadInt64();
				break;
			}
		}
	}

	/// <summary>
	/// Writes each wall as its own field-1, length-delimited entry. A null walls list writes
	/// nothing, and the reader then leaves walls at whatever the new instance starts with.
	/// </summary>
	private static void Write(WallFeatureMessage wallFeatureMessage, ProtoWriter protoWriter)
	{
		// Only the exact type is accepted: a subclass instance throws through
		// ThrowUnexpectedSubtype, because only the members listed below would be written.
		if (wallFeatureMessage.GetType() != typeof(WallFeatureMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WallFeatureMessage), wallFeatureMessage.GetType());
		}
		List<WallMessage> walls = wallFeatureMessage.walls;
		if (walls != null)
		{
			List<WallMessage> list = walls;
			foreach (WallMessage item in list)
			{
				// WireType.String marks a length-prefixed payload. The token from StartSubItem
				// must be handed to the matching EndSubItem once the nested Write has emitted the
				// wall's fields.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, protoWriter);
				SubItemToken value = global::ProtoBuf.ProtoWriter.StartSubItem(item, protoWriter);
				Write(item, protoWriter);
				global::ProtoBuf.ProtoWriter.EndSubItem(value, protoWriter);
			}
		}
	}

	/// <summary>
	/// Rebuilds a WallFeatureMessage from field 1 entries, each a length-delimited WallMessage. Any
	/// other field number is skipped.
	/// </summary>
	private static WallFeatureMessage Read(WallFeatureMessage wallFeatureMessage, ProtoReader protoReader)
	{
		while (true)
		{
			switch (protoReader.ReadFieldHeader())
			{
			case 0:
				if (wallFeatureMessage == null)
				{
					wallFeatureMessage = new WallFeatureMessage();
					ProtoReader.NoteObject(wallFeatureMessage, protoReader);
				}
				return wallFeatureMessage;
			default:
				if (wallFeatureMessage == null)
				{
					wallFeatureMessage = new WallFeatureMessage();
					ProtoReader.NoteObject(wallFeatureMessage, protoReader);
				}
				protoReader.SkipField();
				break;
			case 1:
			{
				if (wallFeatureMessage == null)
				{
					wallFeatureMessage = new WallFeatureMessage();
					ProtoReader.NoteObject(wallFeatureMessage, protoReader);
				}
				// A fresh list is built for each run of field 1 and assigned to walls. A second,
				// non-adjacent run of field-1 entries therefore replaces the walls from the first
				// run rather than adding to them.
				List<WallMessage> list = new List<WallMessage>();
				int field = protoReader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(protoReader);
					// Passing null makes the WallMessage reader create a new instance for every
					// entry, so entries never share an object.
					WallMessage item = Read((WallMessage)null, protoReader);
					ProtoReader.EndSubItem(token, protoReader);
					list.Add(item);
				}
				while (protoReader.TryReadFieldHeader(field));
				wallFeatureMessage.walls = list;
				break;
			}
			}
		}
	}

	/// <summary>
	/// Writes itemId, x, z and rotation as varint fields 1 to 4 on every call, zeros included, then
	/// the decoration as field 5 only when it is set. The field numbers here must stay in step with
	/// the WallMessage Read cases.
	/// </summary>
	private static void Write(WallMessage wallMessage, ProtoWriter protoWriter)
	{
		if (wallMessage.GetType() != typeof(WallMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WallMessage), wallMessage.GetType());
		}
		int itemId = wallMessage.itemId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId, protoWriter);
		int x = wallMessage.x;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(x, protoWriter);
		int z = wallMessage.z;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(z, protoWriter);
		int rotation = wallMessage.rotation;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(rotation, protoWriter);
		WallDecorationMessage wallDecorationMessage = wallMessage.decoration;
		// With no decoration nothing is written for field 5, and the reader then leaves decoration
		// as the new instance has it.
		if (wallDecorationMessage != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, protoWriter);
			SubItemToken value = global::ProtoBuf.ProtoWriter.StartSubItem(wallDecorationMessage, protoWriter);
			Write(wallDecorationMessage, protoWriter);
			global::ProtoBuf.ProtoWriter.EndSubItem(value, protoWriter);
		}
	}

	/// <summary>
	/// Maps fields 1 to 4 onto itemId, x, z and rotation, and field 5 onto decoration. Unknown
	/// fields are skipped and the loop ends at header 0.
	/// </summary>
	private static WallMessage Read(WallMessage wallMessage, ProtoReader protoReader)
	{
		while (true)
		{
			int value;
			switch (protoReader.ReadFieldHeader())
			{
			case 0:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				return wallMessage;
			default:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				protoReader.SkipField();
				break;
			case 1:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallMessage.itemId = value;
				break;
			case 2:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallMessage.x = value;
				break;
			case 3:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallMessage.z = value;
				break;
			case 4:
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				wallMessage.rotation = value;
				break;
			case 5:
			{
				if (wallMessage == null)
				{
					wallMessage = new WallMessage();
					ProtoReader.NoteObject(wallMessage, protoReader);
				}
				// The current decoration is passed in so that a repeated field 5 merges into the
				// same object: later fields overwrite earlier ones, and fields absent from the
				// later run keep their values.
				WallDecorationMessage existing = wallMessage.decoration;
				SubItemToken token = ProtoReader.StartSubItem(protoReader);
				WallDecorationMessage wallDecorationMessage = Read(existing, protoReader);
				ProtoReader.EndSubItem(token, protoReader);
				// The decoration reader creates an object whenever it is given null, so its result
				// is non-null on every path and this assignment always runs.
				if (wallDecorationMessage != null)
				{
					wallMessage.decoration = wallDecorationMessage;
				}
				break;
			}
			}
		}
	}

	/// <summary>
	/// Writes itemId, itemQuantity and isUnlock as varint fields 1, 2 and 3 on every call, zeros
	/// and false included. Only the exact WorldEventItemRewardMessage type is accepted.
	/// </summary>
	private static void Write(WorldEventItemRewardMessage worldEventItemRewardMessage, ProtoWriter protoWriter)
	{
		if (worldEventItemRewardMessage.GetType() != typeof(WorldEventItemRewardMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldEventItemRewardMessage), worldEventItemRewardMessage.GetType());
		}
		int id = worldEventItemRewardMessage.itemId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, protoWriter);
		int itemQuantity = worldEventItemRewardMessage.itemQuantity;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemQuantity, protoWriter);
		bool isUnlock = worldEventItemRewardMessage.isUnlock;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteBoolean(isUnlock, protoWriter);
	}

	/// <summary>
	/// Fills a reward from fields 1 to 3. ReadRewards always passes null here, so each reward entry
	/// becomes a new object.
	/// </summary>
	private static WorldEventItemRewardMessage Read(WorldEventItemRewardMessage worldEventItemRewardMessage, ProtoReader protoReader)
	{
		while (true)
		{
			int value;
			switch (protoReader.ReadFieldHeader())
			{
			case 0:
				if (worldEventItemRewardMessage == null)
				{
					worldEventItemRewardMessage = new WorldEventItemRewardMessage();
					ProtoReader.NoteObject(worldEventItemRewardMessage, protoReader);
				}
				return worldEventItemRewardMessage;
			default:
				if (worldEventItemRewardMessage == null)
				{
					worldEventItemRewardMessage = new WorldEventItemRewardMessage();
					ProtoReader.NoteObject(worldEventItemRewardMessage, protoReader);
				}
				protoReader.SkipField();
				break;
			case 1:
				if (worldEventItemRewardMessage == null)
				{
					worldEventItemRewardMessage = new WorldEventItemRewardMessage();
					ProtoReader.NoteObject(worldEventItemRewardMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventItemRewardMessage.itemId = value;
				break;
			case 2:
				if (worldEventItemRewardMessage == null)
				{
					worldEventItemRewardMessage = new WorldEventItemRewardMessage();
					ProtoReader.NoteObject(worldEventItemRewardMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventItemRewardMessage.itemQuantity = value;
				break;
			case 3:
				if (worldEventItemRewardMessage == null)
				{
					worldEventItemRewardMessage = new WorldEventItemRewardMessage();
					ProtoReader.NoteObject(worldEventItemRewardMessage, protoReader);
				}
				// ReadBoolean decodes the varint that WriteBoolean produced. isUnlock keeps its
				// current value when field 3 is absent.
				worldEventItemRewardMessage.isUnlock = protoReader.ReadBoolean();
				break;
			}
		}
	}

	/// <summary>
	/// Writes the scalar fields 1 to 6, 10 and 11 on every call. It writes the repeated fields 7,
	/// 8, 9, 12 and 13 one entry per header, and the strings 14 to 18 only when they are non-null.
	/// </summary>
	private static void Write(WorldEventMessage worldEventMessage, ProtoWriter protoWriter)
	{
		if (worldEventMessage.GetType() != typeof(WorldEventMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldEventMessage), worldEventMessage.GetType());
		}
		int id = worldEventMessage.id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(id, protoWriter);
		int itemId = worldEventMessage.itemId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(itemId, protoWriter);
		int taskType = worldEventMessage.taskType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(taskType, protoWriter);
		int minLevel = worldEventMessage.minLevel;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(minLevel, protoWriter);
		long startTime = worldEventMessage.startTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt64(startTime, protoWriter);
		long endAccumulationTime = worldEventMessage.endAccumulationTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt64(endAccumulationTime, protoWriter);
		// Each threshold gets its own field-7 header, which is the unpacked form. ReadInt32Values
		// accepts both this form and the packed one. A null or empty array writes nothing.
		int[] userThresholds = worldEventMessage.userThresholds;
		if (userThresholds != null)
		{
			foreach (int threshold in userThresholds)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, protoWriter);
				global::ProtoBuf.ProtoWriter.WriteInt32(threshold, protoWriter);
			}
		}
		WorldEventItemRewardMessage[] userRewards = worldEventMessage.userRewards;
		if (userRewards != null)
		{
			foreach (WorldEventItemRewardMessage userReward in userRewards)
			{
				// Null entries are skipped. An array [r1, null, r2] is written as two field-8
				// entries and reads back as a two-element array, so positions after a null shift
				// down.
				if (userReward != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, protoWriter);
					SubItemToken value = global::ProtoBuf.ProtoWriter.StartSubItem(userReward, protoWriter);
					Write(userReward, protoWriter);
					global::ProtoBuf.ProtoWriter.EndSubItem(value, protoWriter);
				}
			}
		}
		int[] instantCompleteFavorSchedule = worldEventMessage.instantCompleteFavorSchedule;
		if (instantCompleteFavorSchedule != null)
		{
			foreach (int favor in instantCompleteFavorSchedule)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, protoWriter);
				global::ProtoBuf.ProtoWriter.WriteInt32(favor, protoWriter);
			}
		}
		// Fields 10 and 11 follow the repeated field 9, keeping the ascending field-number order
		// used throughout this method.
		int entryCount = worldEventMessage.entryCount;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt32(entryCount, protoWriter);
		long endRewardTime = worldEventMessage.endRewardTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, protoWriter);
		global::ProtoBuf.ProtoWriter.WriteInt64(endRewardTime, protoWriter);
		int[] communityThresholds = worldEventMessage.communityThresholds;
		if (communityThresholds != null)
		{
			foreach (int communityThreshold in communityThresholds)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, protoWriter);
				global::ProtoBuf.ProtoWriter.WriteInt32(communityThreshold, protoWriter);
			}
		}
		WorldEventItemRewardMessage[] communityRewards = worldEventMessage.communityRewards;
		if (communityRewards != null)
		{
			foreach (WorldEventItemRewardMessage communityReward in communityRewards)
			{
				// Null community rewards are skipped in the same way as null user rewards, so
				// field 13 can also read back shorter than the array written.
				if (communityReward != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, protoWriter);
					SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(communityReward, protoWriter);
					Write(communityReward, protoWriter);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, protoWriter);
				}
			}
		}
		// Each string field is emitted only when non-null. A null string writes no header, and the
		// reader then leaves the matching member untouched.
		string eventName = worldEventMessage.eventName;
		if (eventName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, protoWriter);
			global::ProtoBuf.ProtoWriter.WriteString(eventName, protoWriter);
		}
		string worldEventDescriptionText = worldEventMessage.worldEventDescriptionText;
		if (worldEventDescriptionText != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, protoWriter);
			global::ProtoBuf.ProtoWriter.WriteString(worldEventDescriptionText, protoWriter);
		}
		string headerImageName = worldEventMessage.headerImageName;
		if (headerImageName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, protoWriter);
			global::ProtoBuf.ProtoWriter.WriteString(headerImageName, protoWriter);
		}
		string backgroundImageName = worldEventMessage.backgroundImageName;
		if (backgroundImageName != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, protoWriter);
			global::ProtoBuf.ProtoWriter.WriteString(backgroundImageName, protoWriter);
		}
		string subHeaderText_DEPRECATED = worldEventMessage.subHeaderText_DEPRECATED;
		if (subHeaderText_DEPRECATED != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, protoWriter);
			global::ProtoBuf.ProtoWriter.WriteString(subHeaderText_DEPRECATED, protoWriter);
		}
	}

	/// <summary>
	/// Reads one run of a repeated int32 field and returns a new array holding existing's values
	/// first and the run's values after them. The existing array itself is not modified.
	/// </summary>
	private static int[] ReadInt32Values(int[] existing, ProtoReader protoReader)
	{
		List<int> values = new List<int>();
		// A wire type other than String means the unpacked form. The value under the current
		// header is read, then more values are read while the next header has the same field
		// number.
		if (protoReader.WireType != global::ProtoBuf.WireType.String)
		{
			int field = protoReader.FieldNumber;
			do
			{
				values.Add(protoReader.ReadInt32());
			}
			while (protoReader.TryReadFieldHeader(field));
		}
		else
		{
			// String wire type means the packed form: one length-delimited block of back-to-back
			// varints, read until HasSubValue reports that the block is exhausted.
			SubItemToken token = ProtoReader.StartSubItem(protoReader);
			while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, protoReader))
			{
				values.Add(protoReader.ReadInt32());
			}
			ProtoReader.EndSubItem(token, protoReader);
		}
		// Example: existing [5, 7] and a run of 1, 2, 3 give length 2 and the five-element result
		// [5, 7, 1, 2, 3]. A null existing gives [1, 2, 3].
		int length = (existing == null) ? 0 : existing.Length;
		int[] result = new int[length + values.Count];
		// Skipping the copy when length is 0 also covers a null existing, on which CopyTo cannot
		// be called.
		if (length != 0)
		{
			existing.CopyTo(result, 0);
		}
		values.CopyTo(result, length);
		return result;
	}

	/// <summary>
	/// Reads consecutive length-delimited WorldEventItemRewardMessage entries of the current field
	/// and returns them appended after existing in a new array, in the same layout as
	/// ReadInt32Values. Only the length-delimited form is handled, because message fields have no
	/// packed encoding.
	/// </summary>
	private static WorldEventItemRewardMessage[] ReadRewards(WorldEventItemRewardMessage[] existing, ProtoReader protoReader)
	{
		List<WorldEventItemRewardMessage> rewards = new List<WorldEventItemRewardMessage>();
		// The field number is taken from the header just read, so the same helper serves both
		// field 8 and field 13.
		int field = protoReader.FieldNumber;
		do
		{
			SubItemToken token = ProtoReader.StartSubItem(protoReader);
			WorldEventItemRewardMessage reward = Read((WorldEventItemRewardMessage)null, protoReader);
			ProtoReader.EndSubItem(token, protoReader);
			rewards.Add(reward);
		}
		while (protoReader.TryReadFieldHeader(field));
		int length = (existing == null) ? 0 : existing.Length;
		WorldEventItemRewardMessage[] result = new WorldEventItemRewardMessage[length + rewards.Count];
		if (length != 0)
		{
			existing.CopyTo(result, 0);
		}
		rewards.CopyTo(result, length);
		return result;
	}

	/// <summary>
	/// Maps fields 1 to 18 back onto a WorldEventMessage, mirroring the WorldEventMessage Write
	/// overload. The repeated fields 7, 8, 9, 12 and 13 go through helpers that append to the
	/// current arrays, so a field that arrives in several separate runs accumulates all of them.
	/// </summary>
	private static WorldEventMessage Read(WorldEventMessage worldEventMessage, ProtoReader protoReader)
	{
		while (true)
		{
			int value;
			switch (protoReader.ReadFieldHeader())
			{
			case 0:
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				return worldEventMessage;
			case 1:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventMessage.id = value;
				break;
			}
			case 2:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventMessage.itemId = value;
				break;
			}
			case 3:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventMessage.taskType = value;
				break;
			}
			case 4:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventMessage.minLevel = value;
				break;
			}
			case 5:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				// startTime, endAccumulationTime and endRewardTime are the 64-bit fields 5, 6 and
				// 11; every other scalar here is int32.
				worldEventMessage.startTime = protoReader.ReadInt64();
				break;
			}
			case 6:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				worldEventMessage.endAccumulationTime = protoReader.ReadInt64();
				break;
			}
			case 7:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				// Passing the current array makes a later run of field 7, packed or unpacked,
				// extend it rather than replace it.
				worldEventMessage.userThresholds = ReadInt32Values(worldEventMessage.userThresholds, protoReader);
				break;
			}
			case 8:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				// User rewards accumulate the same way. Each run is appended after any rewards
				// already read, in the order the entries appear in the input.
				worldEventMessage.userRewards = ReadRewards(worldEventMessage.userRewards, protoReader);
				break;
			}
			case 9:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				worldEventMessage.instantCompleteFavorSchedule = ReadInt32Values(worldEventMessage.instantCompleteFavorSchedule, protoReader);
				break;
			}
			case 10:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				value = protoReader.ReadInt32();
				worldEventMessage.entryCount = value;
				break;
			}
			case 11:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				worldEventMessage.endRewardTime = protoReader.ReadInt64();
				break;
			}
			case 12:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				worldEventMessage.communityThresholds = ReadInt32Values(worldEventMessage.communityThresholds, protoReader);
				break;
			}
			case 13:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				worldEventMessage.communityRewards = ReadRewards(worldEventMessage.communityRewards, protoReader);
				break;
			}
			case 14:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				// A string is assigned only when ReadString returns non-null, so otherwise the
				// member keeps its current value. A later field 14 overwrites an earlier one.
				string text = protoReader.ReadString();
				if (text != null)
				{
					worldEventMessage.eventName = text;
				}
				break;
			}
			case 15:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				string text = protoReader.ReadString();
				if (text != null)
				{
					worldEventMessage.worldEventDescriptionText = text;
				}
				break;
			}
			case 16:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				string text = protoReader.ReadString();
				if (text != null)
				{
					worldEventMessage.headerImageName = text;
				}
				break;
			}
			case 17:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				string text = protoReader.ReadString();
				if (text != null)
				{
					worldEventMessage.backgroundImageName = text;
				}
				break;
			}
			case 18:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				string text = protoReader.ReadString();
				if (text != null)
				{
					worldEventMessage.subHeaderText_DEPRECATED = text;
				}
				break;
			}
			// Unknown field numbers, including any above 18, are skipped without changing the
			// object.
			default:
			{
				if (worldEventMessage == null)
				{
					worldEventMessage = new WorldEventMessage();
					ProtoReader.NoteObject(worldEventMessage, protoReader);
				}
				protoReader.SkipField();
				break;
			}
			}
		}
	}
}
