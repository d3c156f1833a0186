/*
 * Mirrors one NPC's navigation events and the global pause state into animator parameters, so
 * controller transitions can react to heading off, arriving, finding no path and pausing. Handlers
 * are added and removed at the moments chosen by startListening and stopListening. The animator
 * passed at attach time receives the triggers.
 */
using UnityEngine;
using Belsavel.CellBoard.NPCs;

namespace Belsavel.CellBoard.NPCs
{
  public class NPCNavigationListenerStateMachineBehaviour : NPCStateMachineBehaviour
  {
      public enum ListenerTiming
      {
          OnStateEnter,
          OnStateExit,
          OnStateMachineEnter,
          OnStateMachineExit,
          /// <summary>
          /// A start or stop set to Never matches no hook, so that action never runs.
          /// </summary>
          Never,
      }

      /// <summary>
      /// These strings must match parameter names defined on the Animator Controller, because
      /// SetTrigger and SetBool look parameters up by name.
      /// </summary>
      public const string kArrivedToDestinationParameter      = "ArrivedToDestination";
      public const string kHeadingToDestinationParameter      = "HeadingToDestination";
      public const string kNoPathToDestinationParameter       = "NoPathToDestination";
      public const string kFoundPathToDestinationParameter    = "FoundPathToDestination";
      public const string kNavigationPausedParamater          = "NavigationIsPaused";
      public const string kPathLentgthParameter               = "PathLength";

      /// <summary>
      /// Captured in AttachListeners, and null until the first attach.
      /// </summary>
      private Animator _animator;

      public ListenerTiming startListening                    = ListenerTiming.OnStateEnter;
      public ListenerTiming stopListening                     = ListenerTiming.OnStateExit;

      public override void OnStateMachineEnter( Animator animator, int stateMachinePathHash )
      {
          ModifyListenersIfNecessary( animator, ListenerTiming.OnStateMachineEnter );
      }

      public override void OnStateEnter( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
      {
          ModifyListenersIfNecessary( animator, ListenerTiming.OnStateEnter );
      }

      public override void OnStateExit ( Animator animator, AnimatorStateInfo stateInfo, int layerIndex )
      {
          ModifyListenersIfNecessary( animator, ListenerTiming.OnStateExit );
      }

      public override void OnStateMachineExit ( Animator animator, int stateMachinePathHash )
      {
          ModifyListenersIfNecessary( animator, ListenerTiming.OnStateMachineExit );
      }

      private void ModifyListenersIfNecessary( Animator animator, ListenerTiming state )
      {
          // Start is checked before stop, so if both use the same timing the handlers are attached
          // and removed in the same call, leaving nothing subscribed.
          if ( startListening == state )
          {
              AttachListeners( animator );
          }

          if ( stopListening == state )
          {
              RemoveListeners( animator );
          }
      }

      private void AttachListeners( Animator animator )
      {
          _animator = animator;
          // NPC must already be set by NPC.SetupStateMachine, or these subscriptions throw.
          NPC.NPCArrivedToWaypoint += HandleNPCArrivedToWaypoint;
          NPC.NPCHeadingToWaypoint += HandleNPCHeadingToWaypoint;
          NPC.NPCFoundNoPathToWaypoint += HandleNPCFoundNoPathToWaypoint;
          // Pause events are static, so every listening behaviour receives them whichever NPC it
          // belongs to.
          NPCEventManager.NPCNavigationPaused += HandleNPCNavigationPaused;
          NPCEventManager.NPCNavigationResumed += HandleNPCNavigationResumed;
      }

      private void RemoveListeners( Animator animator )
      {
          // Removing handlers that were never added leaves the events unchanged, so reaching the
          // stop timing first does no harm.
          NPC.NPCArrivedToWaypoint -= HandleNPCArrivedToWaypoint;
          NPC.NPCHeadingToWaypoint -= HandleNPCHeadingToWaypoint;
          NPC.NPCFoundNoPathToWaypoint -= HandleNPCFoundNoPathToWaypoint;
          NPCEventManager.NPCNavigationPaused -= HandleNPCNavigationPaused;
          NPCEventManager.NPCNavigationResumed -= HandleNPCNavigationResumed;
      }

      protected void HandleNPCHeadingToWaypoint( NPC sender, NPCWaypoint waypoint )
      {
          _animator.SetTrigger( kHeadingToDestinationParameter );
      }

      protected void HandleNPCFoundNoPathToWaypoint( NPC sender, NPCWaypoint waypoint )
      {
          if ( _animator == null )
          {
              return;
          }

          _animator.SetTrigger( kNoPathToDestinationParameter );
      }

      protected void HandleNPCArrivedToWaypoint( NPC sender, NPCWaypoint waypoint )
      {
          if ( _animator == null )
          {
              return;
          }

          _animator.SetTrigger( kArrivedToDestinationParameter );
      }

      protected void HandleNPCNavigationPaused()
      {
          if ( _animator == null )
          {
              return;
          }

          // A bool rather than a trigger, so the paused state persists until the resume handler
          // clears it.
          _animator.SetBool( kNavigationPausedParamater, true );
      }

      protected void HandleNPCNavigationResumed()
      {
          if ( _animator == null )
          {
              return;
          }

          _animator.SetBool( kNavigationPausedParamater, false );
      }
  }
}
