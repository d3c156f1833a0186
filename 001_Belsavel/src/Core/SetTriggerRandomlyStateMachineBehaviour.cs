/*
 * While an animator state is active, fires a named trigger by chance. A stopwatch started on state
 * entry is checked on each update. Once more than triggerChanceIntervalMs has passed, one roll of
 * 0–99 fires the trigger if it is below triggerChancePercent, and the stopwatch restarts.
 */
using System.Diagnostics;
using UnityEngine;

namespace Belsavel.Core
{
    public class SetTriggerRandomlyStateMachineBehaviour : StateMachineBehaviour
    {
        public string parameterName;
        public int triggerChancePercent;
        public long triggerChanceIntervalMs = 1000;
     
        private Stopwatch _stopwatch;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_stopwatch.ElapsedMilliseconds > triggerChanceIntervalMs)
            {
                int randomLotteryInt = UnityEngine.Random.Range(0, 100);

                if (randomLotteryInt < triggerChancePercent)
                {
                    animator.SetTrigger(parameterName);
                }

                _stopwatch.Reset();
                _stopwatch.Start();
            }
        }
    }
}
