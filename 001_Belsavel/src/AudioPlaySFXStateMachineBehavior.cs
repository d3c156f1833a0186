/*
 * Plays clipName through PlaySFX when the animator state carrying this behaviour is entered. It
 * does nothing when clipName is empty, and nothing on state exit.
 */
using UnityEngine;

public class AudioPlaySFXStateMachineBehavior : StateMachineBehaviour {

    public string clipName;
    public string ActionForAudio;

    override public void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (!string.IsNullOrEmpty(clipName))
        {
            Belsavel.Audio.AudioController.Instance.PlaySFX(clipName, 1.0f, 0.0f);
        }
    }
    
    override public void OnStateExit( Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }

}
