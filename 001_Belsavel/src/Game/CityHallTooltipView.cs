/*
 * Shows a tooltip above a parent RectTransform with either the population section or the mastery
 * section visible. The controller asks the main view manager to create the "CityHallTooltip" view
 * through a callback, configures the view in that callback, and keeps the load request. Dismiss
 * uses the request to cancel a pending load, and hides and forgets a tooltip that is already
 * shown.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CityHallInfoTooltipView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _masteryView;
        [SerializeField]
        private GameObject _populationView;

        public void Configure(bool showPopulation)
        {
            // Exactly one of the two sections is active.
            _masteryView.SetActive(!showPopulation);
            _populationView.SetActive(showPopulation);
        }
    }

    public class CityHallInfoTooltipViewController
    {
        private CityHallInfoTooltipView _view;
        private RectTransform _parentTransform;
        private bool _isPopulationView;
        /// <summary>
        /// Starts as an empty request, so Dismiss can call Cancel even if ShowView never ran.
        /// </summary>
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public CityHallInfoTooltipViewController(RectTransform inParent, bool isPopulation)
        {
            _parentTransform = inParent;
            _isPopulationView = isPopulation;
        }

        public bool IsShowing()
        {
            // False until the load callback has run, and again after Dismiss.
            return _view != null;
        }

        public static void Present(CityHallInfoTooltipViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            _viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("CityHallTooltip", delegate(Tooltip tooltip)
            {
                _view = tooltip.GetComponent<CityHallInfoTooltipView>();
                _view.Configure(_isPopulationView);

                tooltip.AddIgnoreTouchArea(_parentTransform);
                tooltip.ShowOnView(_parentTransform, Direction.UP);
            });
        }

        public void Dismiss()
        {
            // Cancel is called even if the view already loaded, before any shown tooltip is
            // hidden.
            _viewLoadRequest.Cancel();

            if(_view != null)
            {
                _view.GetComponent<Tooltip>().Hide();
                _view = null;
            }
        }
    }
}
