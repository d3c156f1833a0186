#pragma warning disable 1591				// ignore "missing doc comments" warning

using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

#if MONOTOUCH
#endif

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
	{

		private static Belsavel.Core.GameContext.QuestTaskMessage Read(Belsavel.Core.GameContext.QuestTaskMessage obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.questId = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 2)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt16();
					obj.taskIndex = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 3)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.text = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 4)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.hint = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 5)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.image = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 6)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.taskType = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 7)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var oldValue = obj.criteria;
					Belsavel.Core.GameContext.QuestCriterionMessage[] newValue;
					List<Belsavel.Core.GameContext.QuestCriterionMessage> list = new List<Belsavel.Core.GameContext.QuestCriterionMessage>();
					int field = reader.FieldNumber;
					do
					{
						var tmpToken = ProtoReader.StartSubItem(reader); var tmpValue = Read((Belsavel.Core.GameContext.QuestCriterionMessage)null, reader); ProtoReader.EndSubItem(tmpToken, reader);
						list.Add(tmpValue);
					} while (reader.TryReadFieldHeader(field));
					var oldValue0 = oldValue;
					int count0 = ((oldValue0 == null) ? (0) : (oldValue0.Length));
					fieldNumber = count0;
					newValue = new Belsavel.Core.GameContext.QuestCriterionMessage[count0 + (list.Count)];
					if ((fieldNumber != 0)) oldValue.CopyTo(newValue, 0);
					list.CopyTo(newValue, fieldNumber);
					if (newValue != null) obj.criteria = newValue;
					continue; // attribute loop
				}
				if (fieldNumber == 8)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadBoolean();
					obj.consumed = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 9)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadBoolean();
					obj.canAskFriends = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 10)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.delta = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 11)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.value = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 12)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.skipCost = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 13)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.action = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 14)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.actionButtonText = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 15)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.skipRewardItemId = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 16)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.skipRewardItemQuantity = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 17)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.appHandler = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 18)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.engagementUrl = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 19)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.prefabName = (string) tmpValue;
					continue; // attribute loop
				}
				if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
				reader.SkipField();
			} // end loop
			if (obj == null) { var newObj = new Belsavel.Core.GameContext.QuestTaskMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
			return obj;
		}

		private static void Write(Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage obj, ProtoWriter writer)
		{
			if ((obj.GetType() != (typeof(Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage)))) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage), obj.GetType());
			var tmpValue = obj.ChangeEventMessage;
			if (tmpValue != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var tmpToken = ProtoWriter.StartSubItem(tmpValue, writer); Write(tmpValue, writer); ProtoWriter.EndSubItem(tmpToken, writer);
			}
		}

		private static Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage Read(Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var oldValue = obj.ChangeEventMessage;
					var tmpToken = ProtoReader.StartSubItem(reader); var tmpValue = Read(oldValue, reader); ProtoReader.EndSubItem(tmpToken, reader);
					var newValue = (Belsavel.Core.ChangeEvents.ChangeEventMessage) (tmpValue);
					if (newValue != null) obj.ChangeEventMessage = newValue;
					continue; // attribute loop
				}
				if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
				reader.SkipField();
			} // end loop
			if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
			return obj;
		}

		private static void Write(Belsavel.DisplayNotice.RateThisGameNoticeMessage obj, ProtoWriter writer)
		{
			if ((obj.GetType() != (typeof(Belsavel.DisplayNotice.RateThisGameNoticeMessage)))) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.RateThisGameNoticeMessage), obj.GetType());
			var tmpValue = obj.displayNotice;
			if (tmpValue != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var tmpToken = ProtoWriter.StartSubItem(tmpValue, writer); Write(tmpValue, writer); ProtoWriter.EndSubItem(tmpToken, writer);
			}
			var tmpValue0 = obj.headerText;
			if (tmpValue0 != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue0, writer);
			}
			var tmpValue1 = obj.text;
			if (tmpValue1 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue1, writer);
			}
			var tmpValue2 = obj.buttonText;
			if (tmpValue2 != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue2, writer);
			}
			var tmpValue3 = obj.image;
			if (tmpValue3 != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue3, writer);
			}
			var tmpValue4 = obj.buttonImage;
			if (tmpValue4 != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue4, writer);
			}
			var tmpValue5 = obj.backgroundImage;
			if (tmpValue5 != null)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue5, writer);
			}
			var tmpValue6 = obj.url;
			if (tmpValue6 != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue6, writer);
			}
		}

		private static Belsavel.DisplayNotice.RateThisGameNoticeMessage Read(Belsavel.DisplayNotice.RateThisGameNoticeMessage obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var oldValue = obj.displayNotice;
					var tmpToken = ProtoReader.StartSubItem(reader); var tmpValue = Read(oldValue, reader); ProtoReader.EndSubItem(tmpToken, reader);
					var newValue = (Belsavel.DisplayNotice.DisplayNoticeMessage) (tmpValue);
					if (newValue != null) obj.displayNotice = newValue;
					continue; // attribute loop
				}
				if (fieldNumber == 2)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.headerText = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 3)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.text = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 4)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.buttonText = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 5)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.image = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 6)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.buttonImage = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 7)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.backgroundImage = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 8)
				{
					if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.url = (string) tmpValue;
					continue; // attribute loop
				}
				if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
				reader.SkipField();
			} // end loop
			if (obj == null) { var newObj = new Belsavel.DisplayNotice.RateThisGameNoticeMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
			return obj;
		}

		private static void Write(Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage obj, ProtoWriter writer)
		{
			if ((obj.GetType() != (typeof(Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage)))) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage), obj.GetType());
			var tmpValue = obj.ChangeEventMessage;
			if (tmpValue != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				var tmpToken = ProtoWriter.StartSubItem(tmpValue, writer); Write(tmpValue, writer); ProtoWriter.EndSubItem(tmpToken, writer);
			}
			var tmpValue0 = obj.sourceId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmpValue0, writer);
		}

		private static Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage Read(Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (obj == null) { var newObj = new Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var oldValue = obj.ChangeEventMessage;
					var tmpToken = ProtoReader.StartSubItem(reader); var tmpValue = Read(oldValue, reader); ProtoReader.EndSubItem(tmpToken, reader);
					var newValue = (Belsavel.Core.ChangeEvents.ChangeEventMessage) (tmpValue);
					if (newValue != null) obj.ChangeEventMessage = newValue;
					continue; // attribute loop
				}
				if (fieldNumber == 2)
				{
					if (obj == null) { var newObj = new Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.sourceId = tmpValue;
					continue; // attribute loop
				}
				if (obj == null) { var newObj = new Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
				reader.SkipField();
			} // end loop
			if (obj == null) { var newObj = new Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
			return obj;
		}

		private static void Write(Belsavel.Core.GameContext.ReceivedRequestMessage obj, ProtoWriter writer)
		{
			if ((obj.GetType() != (typeof(Belsavel.Core.GameContext.ReceivedRequestMessage)))) TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.ReceivedRequestMessage), obj.GetType());
			var tmpValue = obj.requestId;
			if (tmpValue != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue, writer);
			}
			var tmpValue0 = obj.hasAcceptedRequest;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(tmpValue0, writer);
			var tmpValue1 = obj.senderAccountId;
			if (tmpValue1 != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue1, writer);
			}
			var tmpValue2 = obj.senderProfileId;
			if (tmpValue2 != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue2, writer);
			}
			var tmpValue3 = obj.senderName;
			if (tmpValue3 != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue3, writer);
			}
			var tmpValue4 = obj.itemId;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmpValue4, writer);
			var tmpValue5 = obj.itemQuantity;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmpValue5, writer);
			var tmpValue6 = obj.receivedTime;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmpValue6, writer);
			var tmpValue7 = obj.senderFbuid;
			if (tmpValue7 != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue7, writer);
			}
			var tmpValue8 = obj.facebookName;
			if (tmpValue8 != null)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
				ProtoWriter.WriteString(tmpValue8, writer);
			}
			var tmpValue9 = obj.senderLevel;
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmpValue9, writer);
		}

		private static Belsavel.Core.GameContext.ReceivedRequestMessage Read(Belsavel.Core.GameContext.ReceivedRequestMessage obj, ProtoReader reader)
		{
			int fieldNumber;
			while ((fieldNumber = reader.ReadFieldHeader()) > 0)
			{
				if (fieldNumber == 1)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.requestId = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 2)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadBoolean();
					obj.hasAcceptedRequest = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 3)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.senderAccountId = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 4)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.senderProfileId = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 5)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.senderName = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 6)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.itemId = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 7)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.itemQuantity = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 8)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.receivedTime = tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 9)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.senderFbuid = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 10)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadString();
					if (tmpValue != null) obj.facebookName = (string) tmpValue;
					continue; // attribute loop
				}
				if (fieldNumber == 11)
				{
					if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
					var tmpValue = reader.ReadInt32();
					obj.senderLevel = tmpValue;
					continue; // attribute loop
				}
				if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
				reader.SkipField();
			} // end loop
			if (obj == null) { var newObj = new Belsavel.Core.GameContext.ReceivedRequestMessage(); ProtoReader.NoteObject(newObj, reader); obj = newObj; }
			return obj;
		}
	}
}
