using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	/// <summary>
	/// Fills the quest complete dialog: the quest's title, its reward text and image; the
	/// controller puts the reward views under RewardContainer.
	/// </summary>
	public class QuestCompleteView : MonoBehaviour, IConfigurable<QuestCompleteViewConfig>
	{
		private QuestCompleteViewController _controller;

		[SerializeField]
		private Image _rewardImage;

		[SerializeField]
		private FontController _questTitleLabel;

		[SerializeField]
		private FontController _rewardTextLabel;

		[SerializeField]
		private RectTransform _rewardContainer;

		public GameObject RewardContainer
		{
			get { return _rewardContainer.gameObject; }
		}

		public void Configure(QuestCompleteViewConfig config)
		{
			_controller = config.controller;

			_questTitleLabel.text = config.title;
			if (config.message != null)
			{
				_rewardTextLabel.text = config.message.text;
				_rewardImage.AsyncLoadSprite(config.message.image);
			}
		}

		public void OnCollectPressed()
		{
			_controller.Collect();
		}
	}
}
