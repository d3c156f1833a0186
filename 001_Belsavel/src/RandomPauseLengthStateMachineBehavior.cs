/*
 * On entering an animator state, picks a random delay between the two serialized bounds. After
 * that delay, it fires the configured trigger through CoroutineHelper.DoAfterDelay, unless the
 * animator compares equal to null by then.
 */
using Belsavel.Core;
using UnityEngine;

public class RandomPauseLengthStateMachineBehavior : StateMachineBehaviour
{
    [SerializeField] private float _pauseSecondsMin;
    [SerializeField] private float _pauseSecondsMax;
    [SerializeField] private string _triggerName = string.Empty;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        float pauseTimeSeconds = Random.Range(_pauseSecondsMin, _pauseSecondsMax);
        CoroutineHelper.DoAfterDelay(pauseTimeSeconds, (manualStop) => { Unpause(animator); });
    }

    private void Unpause(Animator animator)
    {
        if (animator != null)
        {
            animator.SetTrigger(_triggerName);
        }
    }
}
