/*
 * Plays a sound effect when an animator state carrying this behaviour is entered, and another when
 * it is exited. On each side the action name is tried first, then the clip name; when both are
 * empty, nothing plays.
 */
using UnityEngine;

public class AudioPlaySFXOnStateChange : StateMachineBehaviour {

    public string enterStateClipName;
    public string exitStateClipName;
    public string enterStateClipAction;
    public string exitStateClipAction;


    /// <summary>
    /// With enterStateClipAction empty, a set enterStateClipName plays through PlaySFX with
    /// arguments 1.0 and 0.0.
    /// </summary>
    override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!string.IsNullOrEmpty(enterStateClipAction))
        {
            Belsavel.Audio.AudioController.Instance.PlaySFXForAction(enterStateClipAction);
        }
        else if (!string.IsNullOrEmpty(enterStateClipName))
        {
            Belsavel.Audio.AudioController.Instance.PlaySFX(enterStateClipName, 1.0f, 0.0f);
        }
    }

    override public void OnStateExit( Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!string.IsNullOrEmpty(exitStateClipAction))
        {
            Belsavel.Audio.AudioController.Instance.PlaySFXForAction(exitStateClipAction);
        }
        else if (!string.IsNullOrEmpty(exitStateClipName))
        {
            Belsavel.Audio.AudioController.Instance.PlaySFX(exitStateClipName, 1.0f, 0.0f);
        }
    }
}
