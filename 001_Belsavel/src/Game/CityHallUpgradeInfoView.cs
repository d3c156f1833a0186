/*
 * Shows population and mastery progress toward the next city hall level and routes its buttons to
 * the controller. Configure reads every value from the controller once, so the text and sliders
 * change only when Configure is called again. The buttons send the player to houses in the market,
 * to the businesses, or close the dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CityHallUpgradeInfoView : MonoBehaviour, IConfigurable<CityHallUpgradeInfoViewController>
    {
        private CityHallUpgradeInfoViewController _controller;

        [SerializeField]
        private FontController _populationRequirementText;

        [SerializeField]
        private FontController _masteryRequirementText;

        [SerializeField]
        private Slider _populationRequirementSlider;

        [SerializeField]
        private Slider _masteryRequirementSlider;

        public void Configure(CityHallUpgradeInfoViewController controller)
        {
            _controller = controller;
            // Shown as current over required, for example "1,250/2,000" with the culture's
            // separators.
            _populationRequirementText.text = _controller.Population.ToString("n0") + "/" + _controller.PopulationRequirement.ToString("n0");
            // The progress value goes straight into the slider, so its meaning depends on the
            // slider's minimum and maximum set in the scene.
            _populationRequirementSlider.value = _controller.PopulationProgress;
            _masteryRequirementText.text = _controller.Mastery.ToString("n0") + "/" + _controller.MasteryRequirement.ToString("n0");
            _masteryRequirementSlider.value = _controller.MasteryProgress;
        }

        public void OnGetHousesPressed()
        {
            _controller.NavigateToHousesInMarket();
        }

        public void OnCompleteOrdersPressed()
        {
            _controller.NavigateToBusiness();
        }

        public void OnClosePressed()
        {
            _controller.Dismiss();
        }
    }
}
