/*
 * Highlights each UI object named in the message. For every non-null object it creates and
 * executes one GameActionHighlightTransform, using the direction and position from the message's
 * position info. It keeps those actions so the end hook can undo each one. Both info objects are
 * built in LoadFromMessage, which must run first.
 */
using System.Collections.Generic;
using Belsavel.Actions;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHighlightUIElements : TutorialAction
    {
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionPositionInfo _positionInfo;
        /// <summary>
        /// The list is rebuilt on each start and holds only actions that were executed, so Undo is
        /// called only on actions that ran.
        /// </summary>
        private List<GameActionHighlightTransform> _highlightTransformActions;

        public override void OnActionStarted()
        {
            _highlightTransformActions = new List<GameActionHighlightTransform>();
            foreach (var gameObject in _gameObjectInfo.GetObjectList())
            {
                if (gameObject == null)
                {
                    continue;
                }
                // The bool, float and Vector3 arguments are literals or defaults; their meaning is
                // defined by GameActionHighlightTransform.
                var action = new GameActionHighlightTransform(
                    gameObject.transform,
                    false,
                    default(float),
                    _positionInfo.Direction,
                    _positionInfo.Position,
                    false,
                    true,
                    default(UnityEngine.Vector3));
                action.Execute();
                _highlightTransformActions.Add(action);
            }
        }

        public override void OnActionEnded()
        {
            foreach (var highlightTransformAction in _highlightTransformActions)
            {
                // The start hook never adds nulls, so this check only guards the loop.
                if (highlightTransformAction == null)
                {
                    continue;
                }
                highlightTransformAction.Undo();
            }
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _gameObjectInfo = new TutorialActionGameObjectInfo(message);
            _positionInfo = new TutorialActionPositionInfo(message);

            base.LoadFromMessage(message);
        }
    }
}
