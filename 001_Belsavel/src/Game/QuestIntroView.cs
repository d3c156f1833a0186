/*
 * Fills a quest intro dialog from a config: it starts an async load of the guide image, sets the
 * title and description text, and passes close presses back to the controller that supplied the
 * config.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	public class QuestIntroView : MonoBehaviour, IConfigurable<QuestIntroViewConfig>
	{
		private QuestIntroViewController _controller;

		[SerializeField]
		private Image _guideImage;

		[SerializeField]
		private FontController _questTitleLabel;

		[SerializeField]
		private FontController _questDescriptionLabel;

		public void Configure(QuestIntroViewConfig config)
		{
			_controller = config.controller;

			Debug.Log("config.message.image = " + config.message.image);
			_guideImage.AsyncLoadSprite(config.message.image, null, true, true);
			_questTitleLabel.text = config.title;
			_questDescriptionLabel.text = config.message.text;
		}

		/// <summary>
		/// Configure must run first, because _controller is null until then.
		/// </summary>
		public void OnClosePressed()
		{
			_controller.CloseDialog();
		}
	}
}
