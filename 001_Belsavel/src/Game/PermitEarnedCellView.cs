/*
 * Fills a permit-earned cell from a config: it loads the image asynchronously, sets the quantity
 * label, and shows a badge only for universal permits.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class PermitEarnedCellViewConfig
	{
		public PermitEarnedCellViewController controller;
		public string imagePath;
		public int quantity;
		public bool isUniversalPermit;
	}

	public class PermitEarnedCellView : MonoBehaviour, IConfigurable<PermitEarnedCellViewConfig>
	{
		[SerializeField]
		private Image _permitImage;
		[SerializeField]
		private FontController _quantityLabel;
		[SerializeField]
		private GameObject _universalPermitContainer;
		public Image PermitImage { get { return _permitImage; } }

		public void Configure(PermitEarnedCellViewConfig config)
		{
			_permitImage.AsyncLoadSprite(config.imagePath);
			// The n0 format adds group separators for the current culture, so 1500 shows as x1,500
			// in English.
			_quantityLabel.text = "x" + config.quantity.ToString("n0");
			_universalPermitContainer.SetActive(config.isUniversalPermit);
		}
	}
}
