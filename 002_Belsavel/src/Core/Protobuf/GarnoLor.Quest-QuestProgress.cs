/*
 * Converts quest data to and from the protobuf wire format as part of a hand-written protobuf-net
 * TypeModel. The Read overload fills a QuestMessage from a ProtoReader. It creates the message
 * only when it first needs one, adds repeated fields onto any arrays the message already holds,
 * and passes nested messages to other Read overloads inside StartSubItem/EndSubItem pairs. The
 * Write overload puts a QuestProgressMessage's fields into a ProtoWriter in field-number order.
 * Each repeated element gets its own header, and every scalar field is always written. Neither
 * method writes or reads a header for the message itself, so the caller must place the reader or
 * writer at the message body.
 */
using System;
// ------- ProtoBuf -------
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf {

	public sealed partial class GarnoLor : TypeModel {

	/// <summary>
	/// The caller may pass an existing instance to merge into, or null to get a new one. The loop
	/// runs until ReadFieldHeader returns zero or less, which ends the input or the current
	/// sub-item. The shared num variable holds the field number that the repeated-field branches
	/// test for further entries.
	/// </summary>
	private static Belsavel.Core.GameContext.QuestMessage Read(Belsavel.Core.GameContext.QuestMessage value, ProtoReader reader) { int field; while ((field = reader.ReadFieldHeader()) > 0) { int num; switch (field) {
				case 1:
					// The instance is created only when a field arrives, and it is registered with
					// NoteObject before its members are read, so the reader knows about the object
					// while its nested values are still being read.
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.questId = reader.ReadInt32();
					break;
					case 2:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// A null string leaves the current title unchanged instead of clearing it; the
					// other string fields below follow the same rule.
					string title = reader.ReadString();
					if (title != null) value.title = title;
					break;
					case 3:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// The existing array is kept so that the newly read ids are added after it
					// rather than replacing it.
					int[] existing = value.parentIds;
					System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
					// Both encodings of a repeated int are accepted: unpacked, where each element
					// carries its own varint field header, and packed, where the wire type is
					// String and one length-delimited block holds all the elements.
					if(reader.WireType != WireType.String) {
					 // The first element belongs to the header that has already been read;
					 // TryReadFieldHeader then consumes the next header only if it repeats field
					 // 3, so a run of consecutive entries is gathered in one pass and any other
					 // field is left for the main loop.
					 num = reader.FieldNumber; do { list.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num));
					}
					else {
					// StartSubItem limits reading to the packed block, and HasSubValue stays true
					// only while bytes remain inside it; EndSubItem must follow so the outer
					// reader resumes after the block.
					var token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					 { list.Add(reader.ReadInt32()); }
					ProtoReader.EndSubItem(token, reader);
					}
					// Merge by appending. For example, existing [4, 7] plus read [9] gives count
					// 2, a new array of length 3 and the result [4, 7, 9]; if field 3 appears
					// again later in the stream, its values are appended again.
					int count = ((existing != null) ? existing.Length : 0);
					int[] newArr = new int[count + list.Count];
					if (count != 0) { existing.CopyTo(newArr, 0); }list.CopyTo(newArr, count);
					value.parentIds = newArr;
					break;
					}
					case 4:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// This follows the same two-encoding read and append merge as field 3, using
					// orParentIds.
					int[] existing = value.orParentIds;
					System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
					if(reader.WireType != WireType.String) {
					 num = reader.FieldNumber; do { list.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num));
					}
					else {
					var token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					 { list.Add(reader.ReadInt32()); }
					ProtoReader.EndSubItem(token, reader);
					}
					int count = ((existing != null) ? existing.Length : 0);
					int[] newArr = new int[count + list.Count];
					if (count != 0) { existing.CopyTo(newArr, 0); }list.CopyTo(newArr, count);
					value.orParentIds = newArr;
					break;
					}
					case 5:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.customType = reader.ReadInt32();
					break;
					case 6:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					string chainName = reader.ReadString();
					if (chainName != null) value.chainName = chainName;
					break;
					case 7:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.displayPriority = reader.ReadInt32();
					break;
					case 8:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.externalPriority = reader.ReadInt32();
					break;
					case 9:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.expirationRewardFavorCost = reader.ReadInt32();
					break;
					case 10:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.expirationTime = reader.ReadInt64();
					break;
					case 11:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					string icon = reader.ReadString();
					if (icon != null) value.icon = icon;
					break;
					case 12:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.guideId = reader.ReadInt32();
					break;
					case 13:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// Fields 13 to 15, 22 and 23 are read with ReadInt16 into narrower members,
					// while the other numeric fields use 32- or 64-bit reads.
					value.maxLevel = reader.ReadInt16();
					break;
					case 14:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.minLevel = reader.ReadInt16();
					break;
					case 15:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.minRating = reader.ReadInt16();
					break;
					case 16:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.releaseTime = reader.ReadInt64();
					break;
					case 17:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardCash = reader.ReadInt32();
					break;
					case 18:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardSecondary = reader.ReadInt32();
					break;
					case 19:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardExperience = reader.ReadInt32();
					break;
					case 20:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardFavorPoints = reader.ReadInt32();
					break;
					case 21:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardFood = reader.ReadInt32();
					break;
					case 22:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardStars = reader.ReadInt16();
					break;
					case 23:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardEnergy = reader.ReadInt16();
					break;
					case 24:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardItemId = reader.ReadInt32();
					break;
					case 25:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					string rewardImageName = reader.ReadString();
					if (rewardImageName != null) value.rewardImageName = rewardImageName;
					break;
					case 26:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardHidden = reader.ReadBoolean();
					break;
					case 27:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardItemQuantity = reader.ReadInt32();
					break;
					case 28:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardUnlockItemId = reader.ReadInt32();
					break;
					case 29:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardUnlockCraftId = reader.ReadInt32();
					break;
					case 30:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.rewardUnlockExpansionId = reader.ReadInt32();
					break;
					case 31:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					string rewardAction = reader.ReadString();
					if (rewardAction != null) value.rewardAction = rewardAction;
					break;
					case 32:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// Each task arrives as its own length-delimited sub-message under field 32 and
					// is read with a null start value, so every entry becomes a new
					// QuestTaskMessage added to the existing tasks.
					Belsavel.Core.GameContext.QuestTaskMessage[] existing = value.tasks;
					System.Collections.Generic.List<Belsavel.Core.GameContext.QuestTaskMessage> list = new System.Collections.Generic.List<Belsavel.Core.GameContext.QuestTaskMessage>();
					num = reader.FieldNumber;
do { var token=ProtoReader.StartSubItem(reader); Belsavel.Core.GameContext.QuestTaskMessage item = Read((Belsavel.Core.GameContext.QuestTaskMessage)null, reader); ProtoReader.EndSubItem(token, reader);list.Add(item);
} while (reader.TryReadFieldHeader(num));
					int count = ((existing != null) ? existing.Length : 0);
					Belsavel.Core.GameContext.QuestTaskMessage[] newArr = new Belsavel.Core.GameContext.QuestTaskMessage[count + list.Count];
					if (count != 0) { existing.CopyTo(newArr, 0); }list.CopyTo(newArr, count);
					value.tasks = newArr;
					break;
					}
					case 33:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.timeLimit = reader.ReadInt32();
					break;
					case 34:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					global::DetailsViewMessage detailsView = value.detailsView;
					// The current detailsView is passed in, so a second occurrence of field 34
					// merges into the same object instead of replacing it; the null check keeps
					// the previous reference if the nested read gives back null.
					var token=ProtoReader.StartSubItem(reader); detailsView = Read(detailsView, reader); ProtoReader.EndSubItem(token, reader);
					if ((object)detailsView != null) value.detailsView = detailsView;
					break;
					}
					case 35:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					global::RewardViewMessage rewardView = value.rewardView;
					var token=ProtoReader.StartSubItem(reader); rewardView = Read(rewardView, reader); ProtoReader.EndSubItem(token, reader);
					if ((object)rewardView != null) value.rewardView = rewardView;
					break;
					}
					case 36:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// The introView field uses the same nested-merge pattern, as do rewardView,
					// expirationView and rewardCurrencyGroup.
					global::IntroViewMessage introView = value.introView;
					var token=ProtoReader.StartSubItem(reader); introView = Read(introView, reader); ProtoReader.EndSubItem(token, reader);
					if ((object)introView != null) value.introView = introView;
					break;
					}
					case 37:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					global::ExpirationViewMessage expirationView = value.expirationView;
					var token=ProtoReader.StartSubItem(reader); expirationView = Read(expirationView, reader); ProtoReader.EndSubItem(token, reader);
					if ((object)expirationView != null) value.expirationView = expirationView;
					break;
					}
					case 38:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// Illustration views follow the repeated sub-message pattern used for tasks,
					// adding new instances after any existing ones.
					global::IllustrationViewMessage[] existing = value.illustrationViews;
					System.Collections.Generic.List<global::IllustrationViewMessage> list = new System.Collections.Generic.List<global::IllustrationViewMessage>();
					num = reader.FieldNumber;
do { var token=ProtoReader.StartSubItem(reader); global::IllustrationViewMessage item = Read((global::IllustrationViewMessage)null, reader); ProtoReader.EndSubItem(token, reader);list.Add(item);
} while (reader.TryReadFieldHeader(num));
					int count = ((existing != null) ? existing.Length : 0);
					global::IllustrationViewMessage[] newArr = new global::IllustrationViewMessage[count + list.Count];
					if (count != 0) { existing.CopyTo(newArr, 0); }list.CopyTo(newArr, count);
					value.illustrationViews = newArr;
					break;
					}
					case 39:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// Child ids use the same packed or unpacked int reading and append merge as
					// parentIds.
					int[] existing = value.childIds;
					System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
					if(reader.WireType != WireType.String) {
					 num = reader.FieldNumber; do { list.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num));
					}
					else {
					var token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					 { list.Add(reader.ReadInt32()); }
					ProtoReader.EndSubItem(token, reader);
					}
					int count = ((existing != null) ? existing.Length : 0);
					int[] newArr = new int[count + list.Count];
					if (count != 0) { existing.CopyTo(newArr, 0); }list.CopyTo(newArr, count);
					value.childIds = newArr;
					break;
					}
					case 40:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.flags = reader.ReadInt32();
					break;
					case 41:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					value.mutuallyExclusiveGroupId = reader.ReadInt32();
					break;
					case 42:
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					string achievementId = reader.ReadString();
					if (achievementId != null) value.achievementId = achievementId;
					break;
					case 43:
					{
					if (value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					// Currency rewards are passed to the GameCurrencyAmountGroupMessage overload,
					// merging into any group already present.
					Belsavel.Currency.GameCurrencyAmountGroupMessage rewardCurrencyGroup = value.rewardCurrencyGroup;
					var token=ProtoReader.StartSubItem(reader); rewardCurrencyGroup = Read(rewardCurrencyGroup, reader); ProtoReader.EndSubItem(token, reader);
					if ((object)rewardCurrencyGroup != null) value.rewardCurrencyGroup = rewardCurrencyGroup;
					break;
					}
				// Unknown field numbers are skipped, but the message is still created, so input
				// made only of unrecognised fields still yields an instance.
				default:
					if(value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); }
					reader.SkipField();
					// If the input has no fields at all, a new empty QuestMessage is created here,
					// so this overload never returns null.
					break; } } if(value == null) { value = new Belsavel.Core.GameContext.QuestMessage(); ProtoReader.NoteObject(value, reader); } return value; }
	/// <summary>
	/// Only the exact QuestProgressMessage type is accepted; a subtype fails through
	/// ThrowUnexpectedSubtype, because this method writes only the base type's fields and would
	/// otherwise drop the subtype's extra data without warning.
	/// </summary>
	private static void Write(Belsavel.Core.GameContext.QuestProgressMessage message, ProtoWriter writer) {	 Type t = message.GetType(); if(t != typeof(Belsavel.Core.GameContext.QuestProgressMessage)) { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.QuestProgressMessage), t); }
	 // Repeated ints are written unpacked, with a header for field 1 before each element. A null
	 // array and an empty array both write nothing, so a reader cannot tell the two apart. A
	 // negative value sent as an Int32 varint takes ten bytes.
	 int[] taskIds = message.taskIds; if(taskIds != null) { foreach(int loc in taskIds) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(loc, writer); } }
	 // Floats use Fixed32, so each element takes four bytes after its header no matter what the
	 // value is.
	 float[] taskProgressDeprecated = message.taskProgressDeprecated; if(taskProgressDeprecated != null) { foreach(float loc in taskProgressDeprecated) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer); ProtoWriter.WriteSingle(loc, writer); } }
	 // This field is a List<int> rather than an array, but it is encoded the same way as the array
	 // fields.
	 System.Collections.Generic.List<int> skippedTaskIds = message.skippedTaskIds; if(skippedTaskIds != null) { foreach(int loc in skippedTaskIds) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt32(loc, writer); } }
	 // Target task ids and their values go into separate fields 4 and 5, which a reader pairs by
	 // position; this method does not check that the two arrays have the same length.
	 int[] customTargetTaskIds = message.customTargetTaskIds; if(customTargetTaskIds != null) { foreach(int loc in customTargetTaskIds) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt32(loc, writer); } }
	 int[] customTargetTaskValues = message.customTargetTaskValues; if(customTargetTaskValues != null) { foreach(int loc in customTargetTaskValues) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt32(loc, writer); } }
	 // Scalars are written with no default-value check, so a startTime of 0 still sends a header
	 // and a one-byte varint, and a false flag still sends its field.
	 long startTime = message.startTime; ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); ProtoWriter.WriteInt64(startTime, writer);
	 bool isComplete = message.isComplete; ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); ProtoWriter.WriteBoolean(isComplete, writer);
	 bool isExpired = message.isExpired; ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); ProtoWriter.WriteBoolean(isExpired, writer);
	 // Doubles use Fixed64, eight bytes each. This field is written last because it has the
	 // highest field number, which keeps the output in ascending field order.
	 double[] taskProgress = message.taskProgress; if(taskProgress != null) { foreach(double loc in taskProgress) { ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, writer); ProtoWriter.WriteDouble(loc, writer); } }
}
}
}
