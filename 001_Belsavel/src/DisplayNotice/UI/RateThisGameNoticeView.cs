/*
 * Fills the rate-this-game dialog from a notice message and forwards its two button presses to the
 * controller. Configure keeps the controller for Rate and Decline. It then copies each text and
 * starts each sprite load only when both the message field is non-empty and the matching
 * serialized reference is set, so a missing field keeps whatever the prefab already shows.
 */
using Belsavel.Core;
using UnityEngine;
using Belsavel.UI;
using UnityEngine.UI;

namespace Belsavel.DisplayNotice.UI
{
	public class RateThisGameNoticeViewConfig
	{
		public RateThisGameNoticeViewController controller;
		public RateThisGameNoticeMessage message;
	}

	public class RateThisGameNoticeView : MonoBehaviour, IConfigurable<RateThisGameNoticeViewConfig>
	{
		[SerializeField] private FontController headerText;
		[SerializeField] private FontController bodyText;
		[SerializeField] private FontController buttonText;		
		[SerializeField] private Image characterImage;
		[SerializeField] private Image backgroundImage;
		
		private RateThisGameNoticeViewController _controller;
		
		public void Configure(RateThisGameNoticeViewConfig config)
		{
			RateThisGameNoticeMessage notice = config.message;
			// Rate and Decline call through this reference, so Configure must run before either
			// button is pressed.
			_controller = config.controller;
			
			if (!string.IsNullOrEmpty(notice.headerText) && headerText != null)
			{
				headerText.text = notice.headerText;
			}
			
			if (!string.IsNullOrEmpty(notice.text) && bodyText != null)
			{
				bodyText.text = notice.text;
			}
			
			if (!string.IsNullOrEmpty(notice.buttonText) && buttonText != null)
			{
				buttonText.text = notice.buttonText;
			}

			if (!string.IsNullOrEmpty(notice.image) && characterImage != null)
			{
				characterImage.AsyncLoadSprite(notice.image);
			}
			
			if (!string.IsNullOrEmpty(notice.backgroundImage) && backgroundImage != null)
			{
				backgroundImage.AsyncLoadSprite(notice.backgroundImage);
			}
		}
		
		public void Rate()
		{
			_controller.RateThisGame();
		}
		
		public void Decline()
		{
			_controller.Decline();
		}
	}
}
