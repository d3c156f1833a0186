/*
 * Gives Animator state behaviours access to a puzzle board through the assigned boardController
 * field. Board and both typed casts read through that field, so it must be set before any of them
 * is used.
 */
using UnityEngine;

namespace Belsavel.Puzzle
{
    public abstract class PuzzleBoardStateMachineBehaviour : StateMachineBehaviour
    {
        public IPuzzleBoardController boardController;

        public IPuzzleBoard Board
        {
            get
            {
                return boardController.Board;
            }
        }

        public T BoardControllerAsType<T>() where T : IPuzzleBoardController
        {
            return (T)boardController;
        }

        public T BoardAsType<T>() where T : IPuzzleBoard
        {
            return (T)boardController.Board;
        }
    }
}
