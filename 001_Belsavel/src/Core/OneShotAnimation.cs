/*
 * Adds its own Animator, plays a controller loaded from Resources by path, and removes itself when
 * the animation's state exits. Play assigns a copy of the controller, finds the single
 * OneShotAnimationStateMachineBehaviour in it and hands it this component. When that behaviour's
 * OnStateExit fires, AnimationFinished destroys the component, and OnDestroy then removes the
 * Animator it added. Any failed step in Play destroys the component at once.
 */
using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Core {
public class OneShotAnimation : MonoBehaviour
{
    public string animationControllerPath;
    private Animator _animator;
    
    void Awake()
    {
        _animator = gameObject.AddComponent<Animator>();
    }
    
    void OnDestroy()
    {
        if (_animator != null) {
            Destroy(_animator);
        }
    }
    
    public void Play()
    {
        if (_animator == null) {
            Destroy(this);
            return;
        }
        
        if (this.animationControllerPath == null) {
            Destroy(this);
            return;
        }
        
        RuntimeAnimatorController controller = Resources.Load<RuntimeAnimatorController>(this.animationControllerPath);
        if (controller == null) {
            Destroy(this);
            return;
        }
        
        _animator.runtimeAnimatorController = (RuntimeAnimatorController)Instantiate(controller);
        
        OneShotAnimationStateMachineBehaviour[] behaviours = _animator.GetBehaviours<OneShotAnimationStateMachineBehaviour>();
        
        // Zero or several such behaviours make Play give up, because only one is given the
        // callback.
        if (behaviours.Length != 1)
        {
            Destroy(this);
            return;
        }
        
        behaviours[0].controller = this;
    }
    
    public void AnimationFinished()
    {
        Destroy(this);
    }
}

public class OneShotAnimationStateMachineBehaviour : StateMachineBehaviour 
{
    public OneShotAnimation controller;
    
    override public void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) 
    {
        if (controller != null) {
            controller.AnimationFinished();
        }
    }
}
}
