/*
 * Fills an on-board tooltip from a config that names its controller and the kind of item.
 * Configure hides the optional sections and writes the name. It then shows population and mastery
 * counts for houses, civic buildings, landmarks and decorations, and adds the personalized name
 * only for houses. isHouse is checked first, so it wins when several flags are set.
 */
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Game {
	public class OnBoardItemTooltipViewConfig {
		public OnBoardItemTooltipViewController controller;
		public bool isHouse;
		public bool isCivicBuilding;
		public bool isLandmark;
		public bool isDecoration;
	}
	
	public class OnBoardItemTooltipView : MonoBehaviour, Belsavel.Core.IConfigurable<OnBoardItemTooltipViewConfig> {
		[SerializeField]
		private float _displayOffsetDistance = 3;
		
		#region IBM
		[SerializeField]
		private FontController _nameLabel;
		[SerializeField]
		private RectTransform _populationMasteryStarHolder;
		[SerializeField]
		private RectTransform _populationHolder;
		[SerializeField]
		private FontController _populationCountLabel;
		[SerializeField]
		private RectTransform _masteryStarHolder;
		[SerializeField]
		private FontController _masteryStarCountLabel;
		[SerializeField]
		private FontController _flavorLabel;
		[SerializeField]
		private FontController _personalizedNameLabel;
		#endregion
		
		private OnBoardItemTooltipViewController _controller;
		private OnBoardItemTooltipViewConfig _config;
		
		public float DisplayOffsetDistance {
			get {
				return _displayOffsetDistance;
			}
		}
		
		public void Configure(OnBoardItemTooltipViewConfig config) {
			_controller = config.controller;
			_config = config;
			
			// Resetting first clears any sections left visible by an earlier Configure call on the
			// same view.
			this.ResetState();
			
			this.DisplayDefaultViews();
			
			if(_config.isHouse) {
				this.DisplayHouseViews();
			}
			else if(_config.isCivicBuilding || _config.isLandmark || _config.isDecoration) {
				this.DisplayPopulationMasteryStarViews();
			}
		}
		
		private void ResetState() {
			_populationMasteryStarHolder.gameObject.SetActive(false);
			_personalizedNameLabel.gameObject.SetActive(false);
		}
		
		private void DisplayDefaultViews() {
			_nameLabel.text = _controller.ItemName;
		}
		
		private void DisplayHouseViews() {
			// This call must come before the personalized name is turned on, because
			// DisplayPopulationMasteryStarViews hides that label at its end.
			this.DisplayPopulationMasteryStarViews();
			
			_personalizedNameLabel.gameObject.SetActive(true);
			_personalizedNameLabel.text = _controller.PersonalizedName;
		}
		
		private void DisplayPopulationMasteryStarViews() {
			_populationMasteryStarHolder.gameObject.SetActive(true);
			
			// Each count's holder is shown only when the count is positive. "n0" formats with
			// group separators and no decimals in the current culture, so 12345 shows as 12,345
			// under English settings.
			bool hasPopulation = _controller.PopulationCount > 0;
			_populationHolder.gameObject.SetActive(hasPopulation);
			if(hasPopulation) {
				_populationCountLabel.text = _controller.PopulationCount.ToString("n0");
			}
			
			bool hasMastery = _controller.MasteryBonus > 0;
			_masteryStarHolder.gameObject.SetActive(hasMastery);
			if(hasMastery) {
				_masteryStarCountLabel.text = _controller.MasteryBonus.ToString("n0");
			}
			
			_flavorLabel.text = _controller.FlavorText;
			
			_personalizedNameLabel.gameObject.SetActive(false);
		}
	}
}
