/*
 * Fills a fixed set of info rows from the controller's map of part images to customer images, and
 * hides the rows it does not use.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Game
{
	public class PartsInfoView : MonoBehaviour, IConfigurable<PartsInfoViewController>
	{
		private PartsInfoViewController _controller;

		[SerializeField] private List<GameObject> _infoViews;
		[SerializeField] private List<Image> _partImages;
		[SerializeField] private List<Image> _customerImages;

		public void Configure(PartsInfoViewController controller)
		{
			_controller = controller;
			Dictionary<string, string> partImageViews = _controller.GetPartImageViews();
			int index = 0;
			// Each entry fills the next row: the key loads the part image and the value loads the
			// customer image. Entries beyond the row count are dropped, so with 2 entries and 4
			// rows, rows 0 and 1 show and rows 2 and 3 are hidden. The two image lists are indexed
			// like _infoViews.
			foreach (KeyValuePair<string, string> value in partImageViews)
			{
				if (_infoViews.Count > index)
				{
					_infoViews[index].SetActive(true);
					_partImages[index].AsyncLoadSprite(value.Key);
					_customerImages[index].AsyncLoadSprite(value.Value);
					index += 1;
				}
				else
				{
					break;
				}
			}
			for (; index < _infoViews.Count; ++index)
			{
				_infoViews[index].SetActive(false);
			}
		}

		public void OnClosePressed()
		{
			_controller.CloseDialog();
		}
	}
}
