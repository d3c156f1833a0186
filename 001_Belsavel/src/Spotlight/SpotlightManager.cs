/*
 * Renders registered spotlight objects into a small texture that is given to
 * SpotlightViewController. Configure supplies the camera, canvas, layer and color, and
 * UpdateSpotlightTexture does nothing until it has run. Each update repoints the camera and
 * canvas, renders once, then puts everything back.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI.Spotlight;
using UnityEngine;
using Belsavel.UI;

namespace Belsavel.Spotlight
{
    public class SpotlightManager : IConfigurable<SpotlightManagerConfig>, ISpotlightManager
    {
        /// <summary>
        /// Each screen side is integer-divided by 4, so 1920 by 1080 gives 480 by 270. The size is
        /// fixed at construction and the texture has no depth buffer.
        /// </summary>
        private const int kDownsizeFactor = 4;

        public SpotlightManager()
        {
            _spotlights = new List<ISpotlightObject>();

            _renderTexture = new RenderTexture(DeviceUtils.ScreenWidth() / kDownsizeFactor, DeviceUtils.ScreenHeight() / kDownsizeFactor, 0, RenderTextureFormat.ARGB32);

            _viewController = new SpotlightViewController();
            _viewController.Configure(_renderTexture);
        }

        public void Configure(SpotlightManagerConfig config)
        {
            _customLayer = config.SpotlightCustomLayer;
            _customBackgroundColor = config.SpotlightCustomBackgroundColor;

            _spotlightCamera = config.SpotlightCamera;
            _uiCanvas = config.SpotlightUICanvas;   
        }

        public ISpotlightViewController SpotlightViewController
        {
            get { return _viewController; }
        }

        public int CurrentSpotlightCount
        {
            get { return _spotlights.Count; }
        }

        /// <summary>
        /// Duplicates are kept and each copy is enabled and disabled per render. RemoveSpotlight
        /// removes only the first match.
        /// </summary>
        public void AddSpotlight(ISpotlightObject spotlight)
        {
            _spotlights.Add(spotlight);
        }

        public void RemoveSpotlight(ISpotlightObject spotlight)
        {
            _spotlights.Remove(spotlight);
        }

        public void UpdateSpotlightTexture()
        {
            CreateTexture();
        }

        /// <summary>
        /// Skips rendering when the camera is missing or inactive or the canvas is missing. The
        /// camera's mask, clear flags, color and the canvas world camera are saved. The camera is
        /// limited to the custom layer with a solid color clear, and spotlights are enabled with
        /// that layer index for one render. Afterwards they are disabled and every saved value is
        /// restored, leaving other rendering unchanged.
        /// </summary>
        private void CreateTexture()
        {
            if (_spotlightCamera == null)
            {
                return;
            }

            if (_spotlightCamera.isActiveAndEnabled == false)
            {
                return;
            }

            if (_uiCanvas == null)
            {
                return;
            }

            Camera tempCamera = _uiCanvas.worldCamera;

            int cullingMask = _spotlightCamera.cullingMask;
            Color cameraBackgroroundColor = _spotlightCamera.backgroundColor;
            CameraClearFlags cameraClearFlags = _spotlightCamera.clearFlags;

            _spotlightCamera.cullingMask = _customLayer.value;
            _spotlightCamera.clearFlags = CameraClearFlags.Color;
            _spotlightCamera.backgroundColor = _customBackgroundColor;

            _uiCanvas.worldCamera = _spotlightCamera;

            _spotlights.ForEach(EnableSpotlight);

            CameraUtils.RenderCameraToTexture(_spotlightCamera, _renderTexture);

            _spotlights.ForEach(DisableSpotlight);

            _spotlightCamera.cullingMask = cullingMask;
            _spotlightCamera.clearFlags = cameraClearFlags;
            _spotlightCamera.backgroundColor = cameraBackgroroundColor;

            _uiCanvas.worldCamera = tempCamera;
        }

        private void EnableSpotlight(ISpotlightObject spotlight)
        {
            spotlight.EnableSpotlight(_customLayer.valueIndex, _uiCanvas);
        }

        private void DisableSpotlight(ISpotlightObject spotlight)
        {
            spotlight.DisableSpotlight(_customLayer.valueIndex, _uiCanvas);
        }

        private List<ISpotlightObject> _spotlights;
        private RenderTexture _renderTexture;
        private ISpotlightViewController _viewController;
        private LayerMaskSingle _customLayer;
        private Color _customBackgroundColor;
        private Canvas _uiCanvas;
        private Camera _spotlightCamera;
    }
}
