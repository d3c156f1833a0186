/*
 * Decides when a dialog step may advance. Steps that do not require dismissal advance at once.
 * Otherwise the step waits either for the data source to report the view dismissed or, when a
 * positive dismissAfterMs is set and StartAutoAdvanceTimer has been called, for the stopwatch to
 * pass that time.
 */
using System.Diagnostics;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionDialogInfo : ITutorialActionInfo
    {
        private ITutorialActionDialogDataSource _datasource;
        
        // advancement properties
        private bool _requireDismiss;
        private int _dismissAfterMs;
        
        private Stopwatch _stopwatch;
        
        public TutorialActionDialogInfo(TutorialActionMessage message, ITutorialActionDialogDataSource datasource)
        {
            _datasource = datasource;
            LoadFromMessage(message);
        }
        
        public void LoadFromMessage(TutorialActionMessage message)
        {
            _requireDismiss = message.dialogInfo.requireDismiss;
            _dismissAfterMs = message.dialogInfo.dismissAfterMs;
            _stopwatch = new Stopwatch();
        }
        
        public void StartAutoAdvanceTimer()
        {
            // A zero or negative limit leaves the stopwatch stopped, so only a dismissal can end
            // the step.
            if (_dismissAfterMs <= 0)
            {
                return;
            }

            _stopwatch.Start();
        }
        
        public bool IsExitConditionMet()
        {
            if (!_requireDismiss)
            {
                return true;
            }

            if (_datasource.IsViewDismissed)
            {
                return true;
            }

            // The test is strict: with 3000 ms the step advances after 3001 ms have passed, not at
            // exactly 3000.
            if (_dismissAfterMs > 0 && _stopwatch.ElapsedMilliseconds > _dismissAfterMs)
            {
                return true;
            }
            
            return false;
        }
    }
}
