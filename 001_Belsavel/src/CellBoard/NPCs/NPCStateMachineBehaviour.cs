/*
 * Base for animator behaviours that act on the NPC assigned to them by NPC.SetupStateMachine.
 */
using UnityEngine;

namespace Belsavel.CellBoard.NPCs
{
  public abstract class NPCStateMachineBehaviour : StateMachineBehaviour
  {
      public NPC NPC
      {
          get;
          set;
      }
  }
}
