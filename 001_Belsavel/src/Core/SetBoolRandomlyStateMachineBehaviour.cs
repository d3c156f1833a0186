/*
 * While an animator state is active, gives a named bool a repeated chance to become true. Entering
 * the state clears the bool and starts a stopwatch. Each update after more than
 * boolChanceIntervalMs has passed rolls once and restarts the timer.
 */
using System.Diagnostics;
using UnityEngine;

namespace Belsavel.Core
{
    public class SetBoolRandomlyStateMachineBehaviour : StateMachineBehaviour
    {
        public string parameterName;
        public int boolChancePercent;
        public long boolChanceIntervalMs = 1000;

        private Stopwatch _stopwatch;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            _stopwatch = new Stopwatch();
            _stopwatch.Start();
            animator.SetBool(parameterName, false);
        }

        public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (_stopwatch.ElapsedMilliseconds > boolChanceIntervalMs)
            {
                // Rolls 0–99, so boolChancePercent 30 succeeds on 30 of 100 values; a success is
                // not undone until the state is entered again.
                int randomLotteryInt = UnityEngine.Random.Range(0, 100);

                if (randomLotteryInt < boolChancePercent)
                {
                    animator.SetBool(parameterName, true);
                }

                _stopwatch.Reset();
                _stopwatch.Start();
            }
        }
    }
}
