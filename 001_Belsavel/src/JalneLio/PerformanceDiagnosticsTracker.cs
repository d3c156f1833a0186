/*
 * Turns PerformanceDiagnosticsTrackData into six integer columns under the performance diagnostics
 * category. PerformanceTracker sends this data only when AppVersions supports the diagnostics
 * feature.
 */
using UnityEngine;
using Belsavel.JalneLio;
using System.Collections.Generic;

namespace Belsavel.JalneLio
{
    public class PerformanceDiagnosticsTracker : JalneLioTracker
    {
        public static string CAT_PERF_DIAG = "com.belsavel.prod.perf_diagnostics";

        public override System.Type TrackDataClass { get { return typeof(PerformanceDiagnosticsTrackData); } }
        public override bool UseExtendedTrackId { get { return true; } }

        /// <summary>
        /// Key order must match the value order in ConstructArrayWithTrackData, since position is
        /// the only link between a key and its value.
        /// </summary>
        public override List<string> SchemaKeyArray
        {
            get {
                List<string> keys = new List<string>();
                keys.Add("GameObjects");
                keys.Add("ActiveGameObjects");
                keys.Add("VisibleRenderers");
                keys.Add("VisibleVertices");
                keys.Add("VisibleMaterials");
                keys.Add("VisibleShaders");
                return keys;
            }
        }
      
        public override List<string> ConstructArrayWithTrackData(JalneLioTrackData trackingData)
        {
            // This is a direct cast, so a different track data type throws InvalidCastException.
            PerformanceDiagnosticsTrackData trackData = (PerformanceDiagnosticsTrackData)trackingData;

            List<string> values = new List<string>();
            // Plain int ToString; for example, 1520 game objects becomes "1520".
            values.Add(trackData.gameObjects.ToString());
            values.Add(trackData.activeGameObjects.ToString());
            values.Add(trackData.visibleRenderers.ToString());
            values.Add(trackData.visibleVertices.ToString());
            values.Add(trackData.visibleMaterials.ToString());
            values.Add(trackData.visibleShaders.ToString());
            return values;
        }
    }
}
