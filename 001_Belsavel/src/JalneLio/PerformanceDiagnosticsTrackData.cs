/*
 * Scene statistics snapshot: counts of all and active game objects, and of visible renderers,
 * vertices, materials and shaders.
 */
using UnityEngine;
using Belsavel.JalneLio;

namespace Belsavel.JalneLio
{
    public class PerformanceDiagnosticsTrackData : JalneLioTrackData
    {
        public int gameObjects;
        public int activeGameObjects;
        public int visibleRenderers;
        public int visibleVertices;
        public int visibleMaterials;
        public int visibleShaders;
    }
}
