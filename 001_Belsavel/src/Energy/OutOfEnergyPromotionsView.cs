/*
 * Fills the out-of-energy promotion dialog and forwards its install-or-play button. Configure
 * takes the controller's promotion and loads the title and icon images from the promotion's image
 * path. It formats the controller's description with the game name and labels the button play or
 * install, depending on whether the launcher finds the app installed.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotionsView : MonoBehaviour, IConfigurable<OutOfEnergyPromotionsViewController>
	{
		private OutOfEnergyPromotionsViewController _controller;
		
		[SerializeField] private Image _titleImage;
		[SerializeField] private Image _iconImage;
		[SerializeField] private FontController _installButtonText;
		[SerializeField] private FontController _descriptionText;
		
		[SerializeField] PromotionAdsLauncher _launcher;
		
		public void Configure(OutOfEnergyPromotionsViewController controller)
		{
			_controller = controller;
			OutOfEnergyPromotionMessage outOfEnergyPromotionMessage = _controller.Promotion;
			_titleImage.AsyncLoadSpriteFromURL(outOfEnergyPromotionMessage.imagePath + "/" + outOfEnergyPromotionMessage.titleImage);
			_iconImage.AsyncLoadSpriteFromURL(outOfEnergyPromotionMessage.imagePath + "/" + outOfEnergyPromotionMessage.iconImage);
			// descriptionText is a format string whose {0} placeholder receives the game name.
			_descriptionText.text = string.Format(_controller.descriptionText, outOfEnergyPromotionMessage.gameName);
			
			if (_launcher.CheckAppInstalled(outOfEnergyPromotionMessage.appHandler, false))
			{
				_installButtonText.text = _controller.playText;
			}
			else
			{
				_installButtonText.text = _controller.installText;
			}
		}
		
		public void InstallOrPlayPressed()
		{
			_controller.InstallOrPlay(_launcher);
		}
	}
}
