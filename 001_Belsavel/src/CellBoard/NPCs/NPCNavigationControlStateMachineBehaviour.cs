/*
 * Lets an animator state pause, resume, restart or stop its NPC's navigation at one chosen moment:
 * entering or leaving the state, or entering or leaving its state machine. Each of the four hooks
 * passes its own timing, and only the hook that matches the configured timing acts.
 */
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
  public class NPCNavigationControlStateMachineBehaviour : NPCStateMachineBehaviour
  {
      public ActionTiming timing;

      public NavigationInterruptMode selectedFunction;
      public override void OnStateMachineEnter( Animator animator, int stateMachinePathHash )
      {
          ModifyNavigationIfNecessary( ActionTiming.OnStateMachineEnter );
      }

      public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
      {
          ModifyNavigationIfNecessary( ActionTiming.OnStateEnter );
      }

      public override void OnStateExit ( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
      {
          ModifyNavigationIfNecessary( ActionTiming.OnStateExit );
      }

      public override void OnStateMachineExit ( Animator animator, int stateMachinePathHash )
      {
          ModifyNavigationIfNecessary( ActionTiming.OnStateMachineExit );
      }

      private void ModifyNavigationIfNecessary( ActionTiming timing )
      {
          // Compares the inspector field this.timing with the hook's argument, so every other hook
          // does nothing.
          if ( this.timing != timing )
          {
              return;
          }

          // Each case calls the NPC method of the same name. Any other selectedFunction value
          // falls through with no action.
          switch ( selectedFunction )
          {
          case NavigationInterruptMode.Pause:
              NPC.PauseNavigation();
              break;
          case NavigationInterruptMode.Resume:
              NPC.ResumeNavigation();
              break;
          case NavigationInterruptMode.Restart:
              NPC.RestartNavigation();
              break;
          case NavigationInterruptMode.Stop:
              NPC.StopNavigation();
              break;
          }
      }
  }
}
