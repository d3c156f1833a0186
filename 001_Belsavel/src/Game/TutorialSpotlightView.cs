/*
 * Dims the screen around a focused UI element with four overlay panels and a spotlight panel.
 * Configure briefly parents the spotlight panel to the focused RectTransform to copy its pivot and
 * position, sets the top and bottom panels to its width, then moves the panel back under this view
 * and sets the overlay alpha. Awake must run before Configure because it caches the panels'
 * CanvasGroups.
 */
using System;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Game
{
    [Serializable]
    public class TutorialSpotlightViewConfig
    {
        /// <summary>
        /// The element to spotlight; Configure reads its pivot, position and width.
        /// </summary>
        public RectTransform spotlightView;
        public bool showOverlay;
    }

    public class TutorialSpotlightView : MonoBehaviour, IConfigurable<TutorialSpotlightViewConfig>
    {
        [SerializeField]
        RectTransform _topPanel;

        [SerializeField]
        RectTransform _bottomPanel;

        [SerializeField]
        RectTransform _leftPanel;

        [SerializeField]
        RectTransform _rightPanel;

        [SerializeField]
        RectTransform _spotlightPanel;

        CanvasGroup _topPanelCanvasGroup;
        CanvasGroup _bottomPanelCanvasGroup;
        CanvasGroup _leftPanelCanvasGroup;
        CanvasGroup _rightPanelCanvasGroup;

        /// <summary>
        /// Alpha applied to all four panels when the overlay is shown; a hidden overlay uses 0.
        /// </summary>
        [SerializeField]
        float _overlayAlpha = 0.7f;

        void Awake ()
        {
            _topPanelCanvasGroup = _topPanel.GetComponent<CanvasGroup>();
            _bottomPanelCanvasGroup = _bottomPanel.GetComponent<CanvasGroup>();
            _leftPanelCanvasGroup = _leftPanel.GetComponent<CanvasGroup>();
            _rightPanelCanvasGroup = _rightPanel.GetComponent<CanvasGroup>();            
        }

        public void Configure (TutorialSpotlightViewConfig config)
        {
            var spotlightView = config.spotlightView;
            //make the spotlight panel a child of the focused view
            _spotlightPanel.SetParent(spotlightView);

            //set spotlight pivot, position
            _spotlightPanel.pivot = spotlightView.pivot;
            _spotlightPanel.position = spotlightView.position; //should be set post pivot setting
            // A zero sizeDelta makes the panel span exactly its anchor rectangle. The one-argument
            // SetParent calls keep the world position, so the position set here survives the move
            // back under this view.
            _spotlightPanel.sizeDelta = Vector2.zero;

            //set width of UP and DOWN panels to width of spotlight
            _topPanel.sizeDelta = new Vector2(spotlightView.sizeDelta.x, _topPanel.sizeDelta.y);
            _bottomPanel.sizeDelta = new Vector2(spotlightView.sizeDelta.x, _bottomPanel.sizeDelta.y);

            //undo parenting before re-laying out
            _spotlightPanel.SetParent(transform);

            //Set overlays
            UpdateOverlay(config.showOverlay);
        }

        // ---------- Helper Methods -------------

        private void UpdateOverlay (bool showOverlay)
        {
            // With showOverlay false the alpha is 0, so the panels stay in place but are
            // invisible; with it true they use _overlayAlpha, 0.7 by default.
            float alpha = !showOverlay ? 0f : _overlayAlpha;

            _topPanelCanvasGroup.alpha = alpha;
            _bottomPanelCanvasGroup.alpha = alpha;
            _leftPanelCanvasGroup.alpha = alpha;
            _rightPanelCanvasGroup.alpha = alpha;
        }
    }
}
