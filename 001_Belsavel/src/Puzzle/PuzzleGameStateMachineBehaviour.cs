/*
 * Gives Animator state behaviours a settable game controller field and a helper that casts it to a
 * concrete controller type.
 */
using UnityEngine;

namespace Belsavel.Puzzle
{
    public abstract class PuzzleGameStateMachineBehaviour : StateMachineBehaviour
    {
        public IPuzzleGameController gameController;

        public T GameControllerAsType<T>() where T : IPuzzleGameController
        {
            return (T)gameController;
        }
    }
}
