/*
 * Shows one reward as an amount label and a 3D item image, both filled by Configure from a
 * RewardViewConfig. Each outlet is optional and skipped when unassigned. Cleanup releases the
 * image, and SourceRectTransform exposes the image's rect for flying-object animations.
 */
using UnityEngine;
using System;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game {
	public class RewardView : MonoBehaviour, IConfigurable<RewardViewConfig>, ICollectionViewElement {
		[SerializeField]
		private FontController _amountLabel;

		[SerializeField]
		private UI3DImage _itemImage;

		public void Configure(RewardViewConfig config) {
			if (_amountLabel != null) {
				_amountLabel.text = config.rewardAmountText;
			}
			if (_itemImage != null) {
				_itemImage.Setup (config.rewardPrefabName, config.rewardImageURL, true);
			}
		}

		public int Index { get; set; }

		public void Cleanup() {
			if (_itemImage != null) {
				_itemImage.Cleanup();
			}
		}

		public RectTransform SourceRectTransform {
			get {
				return _itemImage != null ? _itemImage.transform as RectTransform : null;
			}
		}

	}
}
