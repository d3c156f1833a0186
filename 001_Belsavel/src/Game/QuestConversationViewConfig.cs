namespace Belsavel.Game
{
	/// <summary>
	/// One step of a quest conversation: the message and the two characters, one of them speaking.
	/// </summary>
	public class QuestConversationViewConfig
	{
		public QuestConversationViewController controller;
		public string messageText;
		public bool leftCharacterSpeaking;
		public string leftCharacterImagePath;
		public string rightCharacterImagePath;
	}
}
