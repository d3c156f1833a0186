/*
 * Animator state event flags; each is a distinct power of two, so StateEnter | StateExit gives 3.
 */
using System;

namespace Belsavel.UI
{
	[Flags]
	public enum AnimatorStateEventBitmask {
		None = 0,
		StateEnter = 1,
		StateExit = 2,
		StateIK = 4,
		StateMachineEnter = 8,
		StateMachineExit = 16,
		StateMove = 32,
		StateUpdate = 64,
	}
}
