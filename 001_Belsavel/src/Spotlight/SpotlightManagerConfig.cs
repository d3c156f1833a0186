/*
 * Serializable settings read by SpotlightManager.Configure; the background defaults to mid grey at
 * half alpha.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.Spotlight
{
    [System.Serializable]
    public class SpotlightManagerConfig
    {
        public LayerMaskSingle SpotlightCustomLayer;
        public Color SpotlightCustomBackgroundColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Camera SpotlightCamera;
        public Canvas SpotlightUICanvas;
    }
}
