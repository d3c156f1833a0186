/*
 * Fills a gift notice dialog's labels and reward image from a delegate, and passes its close and
 * action button presses back to that delegate. Configure must run before either button handler,
 * because those handlers call the delegate it stores.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game.DisplayNotice
{
	public class AppDynamicSingleGiftNoticeView : MonoBehaviour, IConfigurable<IAppDynamicSingleGiftNotiveViewDelegate>
	{
		[SerializeField]
		UI3DImage _rewardImage;
		
		[SerializeField]
		FontController _headerLabel;
		
		[SerializeField]
		FontController _bodyLabel;
		
		[SerializeField]
		FontController _actionLabel;
		
		[SerializeField]
		FontController _quantityLabel;
		
		[SerializeField]
		FontController _populationLabel;

		private IAppDynamicSingleGiftNotiveViewDelegate _delegate;

		public void Configure (IAppDynamicSingleGiftNotiveViewDelegate config)
		{
			_delegate = config;
			
			// A label missing from the prefab, or an empty text, is skipped, so the prefab's own
			// text stays.
			SetStringToLabel(_headerLabel, config.HeaderText);
			SetStringToLabel(_bodyLabel, config.BodyText);
			SetStringToLabel(_actionLabel, config.ActionText);
			
			if (_quantityLabel != null)
			{
				int quantity = config.Quantity;
				// A quantity of 3 shows "x3"; zero or less hides the label.
				if (quantity > 0)
				{
					_quantityLabel.gameObject.SetActive(true);
					_quantityLabel.text = "x" + quantity.ToString();
				}
				else
				{
					_quantityLabel.gameObject.SetActive(false);
				}
			}
			
			if (_populationLabel != null)
			{
				int population = config.Population;
				// A population of 5 shows "+5"; zero or less hides the label.
				if (population > 0)
				{
					_populationLabel.gameObject.SetActive(true);
					_populationLabel.text = "+" + population.ToString();
				}
				else
				{
					_populationLabel.gameObject.SetActive(false);
				}
			}
			
			// The image is made active here, which undoes any earlier HideReward.
			_rewardImage.gameObject.SetActive(true);		
			_rewardImage.Setup(config.ImagePrefab, config.ImageName);
		}
		
		public void SetStringToLabel(FontController label, string text)
		{
			if (label != null && !string.IsNullOrEmpty(text))
			{
				label.text = text;
			}
		}

		/// <summary>
		/// The controller uses this as the start rectangle of the flying reward animation.
		/// </summary>
		public RectTransform GetPrizeRect()
		{
			return _rewardImage.gameObject.GetComponent<RectTransform>();
		}

		public void OnCloseButtonTriggered()
		{
			_delegate.CloseButtonTriggered();
		}

		public void OnActionButtonTriggered()
		{
			_delegate.ActionButtonTriggered();
		}

		public void HideReward()
		{
			_rewardImage.gameObject.SetActive(false);
		}
	}
}
