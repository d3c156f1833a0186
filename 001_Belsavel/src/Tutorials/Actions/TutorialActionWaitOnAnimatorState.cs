/*
 * Waits until the first Animator found through the message's game-object info is in the state
 * named by TutorialActionStateInfo on layer 0. The Animator is looked up once, at start, and the
 * end hook has nothing to undo.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnAnimatorState : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionStateInfo _stateMachineInfo;

        private Animator _animator;

        public override void OnActionStarted()
        {
            var animatorList = _gameObjectInfo.GetComponentList<Animator>();
            _animator = animatorList.GetFirst() as Animator;
        }

        public override void OnActionEnded()
        {

        }

        public override bool IsExitConditionMet()
        {
            // With no Animator or no state name, the exit condition is met at once rather than
            // waiting.
            if (_animator == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(_stateMachineInfo.StateName))
            {
                return true;
            }

            // Only layer 0 is checked; IsName matches either the short state name or its
            // layer-qualified path.
            return _animator.GetCurrentAnimatorStateInfo(0).IsName(_stateMachineInfo.StateName);
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            _stateMachineInfo = new TutorialActionStateInfo(message);

            base.LoadFromMessage(message);
        }
    }
}
