/*
 * Configure copies the controller, the message text and both character image paths from its
 * config. The images load asynchronously, so they can appear after the text. RefreshAnimationState
 * sets a single animator bool, and the two button handlers only forward to the stored controller,
 * so Configure must run before either button is pressed.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// Shows one step of a quest conversation: the message between two characters. The animator
	/// brings forward the character that speaks.
	/// </summary>
	public class QuestConversationView : MonoBehaviour, IConfigurable<QuestConversationViewConfig>
	{
		/// <summary>
		/// Must match the name of a bool parameter defined on the animator.
		/// </summary>
		private const string kLeftCharacterSpeakingParameter = "LeftCharacterSpeaking";

		private QuestConversationViewController _controller;

		[SerializeField]
		private Image _leftCharacterImage;

		[SerializeField]
		private Image _rightCharacterImage;

		[SerializeField]
		private FontController _messageLabel;

		[SerializeField]
		private Animator _animator;

		public void Configure(QuestConversationViewConfig config)
		{
			_controller = config.controller;

			_messageLabel.text = config.messageText;
			_leftCharacterImage.AsyncLoadSprite(config.leftCharacterImagePath);
			_rightCharacterImage.AsyncLoadSprite(config.rightCharacterImagePath);
		}

		public void RefreshAnimationState(bool leftCharacterSpeaking)
		{
			_animator.SetBool(kLeftCharacterSpeakingParameter, leftCharacterSpeaking);
		}

		public void OnNextPressed()
		{
			_controller.MoveToNextStep();
		}

		public void OnSkipPressed()
		{
			_controller.SkipTapped();
		}
	}
}
