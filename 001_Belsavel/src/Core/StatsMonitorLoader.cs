/*
 * Loads a stats monitor prefab under this singleton for testing users or any debug build, then
 * applies whichever alignment, style and mode defaults are set.
 */
using UnityEngine;
using StatsMonitoring;
namespace Belsavel.Core{
    public class StatsMonitorLoader : Singleton<StatsMonitorLoader>
    {

        private StatsMonitor _statsMonitor;
        private bool _shouldActivate;
        public void Initialize() {
            if (UserInfo.IsAvailable())
            {
                _shouldActivate = GameContextModel<GameContext.IUserInfoMessage,UserInfo>.Instance.IsTestingUser;
            }
            // This check comes after the user flag, so a debug build turns the monitor on even for
            // a non-testing user.
            if (Debug.isDebugBuild)
            {
                _shouldActivate = true;
            }

            if (_shouldActivate) {
               LoadStatsMonitor();
            }
        }

        /// <summary>
        /// Each lookup returns silently when it finds nothing, so _statsMonitor may stay null.
        /// </summary>
        private void LoadStatsMonitor () {
            var _statsObject = (GameObject)Resources.Load ("StatsMonitor");
            if(_statsObject == null) {
                return;
            }

            var instantiatedStatsObject = _statsObject.FindOrInstantiate();

            if(instantiatedStatsObject == null) {
                return;
            }

            _statsMonitor = instantiatedStatsObject.GetComponentInChildren<StatsMonitor> (true);

            if(_statsMonitor == null) {
                return;
            }
            
            // As a child of this object's transform, the monitor is destroyed along with it.
            instantiatedStatsObject.transform.SetParent (transform);
            
            // A null default leaves the monitor's own value unchanged.
            var alignment = StatsMonitorDefaults.GetAlignment ();
            if (alignment != null) {
                _statsMonitor.Alignment = alignment.Value;
            }
            
            var style = StatsMonitorDefaults.GetStyle ();
            if (style != null) {
                _statsMonitor.Style = style.Value;
            }

            var mode = StatsMonitorDefaults.GetMode ();
            if (mode != null) {
                _statsMonitor.Mode = mode.Value;
            }
        }
    }
}
