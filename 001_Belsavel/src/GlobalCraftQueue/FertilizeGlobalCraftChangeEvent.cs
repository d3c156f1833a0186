using Belsavel.Core.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.GlobalCraftQueue
{
	/// <summary>
	/// Wraps a FertilizeGlobalCraftChangeEventMessage when it is queued, so loot conditions can read its
	/// craft queue; it is sent as the message itself.
	/// </summary>
	public class FertilizeGlobalCraftChangeEvent : IChangeEvent, IGlobalCraftQueueIdLootConditionChangeEvent
	{
		private FertilizeGlobalCraftChangeEventMessage _message;

		public void SetChangeEvent(FertilizeGlobalCraftChangeEventMessage message)
		{
			_message = message;
		}

		public ChangeEventMessage ChangeEventMessage
		{
			get { return _message.ChangeEventMessage; }
		}

		public int GlobalCraftQueueId
		{
			get { return _message.craftQueueId; }
		}

		public byte[] Serialize()
		{
			return _message.Serialize();
		}

		public void Deserialize(byte[] message)
		{
			_message.Deserialize(message);
		}

		public string GetSerializationKey()
		{
			return _message.GetSerializationKey();
		}
	}
}
