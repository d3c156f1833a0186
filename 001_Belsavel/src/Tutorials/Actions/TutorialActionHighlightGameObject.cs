/*
 * Highlights the first GameObject named by the message's object info, placing the highlight with
 * the direction and position from its position info. LoadFromMessage must run before
 * OnActionStarted to fill both info objects, and OnActionEnded undoes the highlight through the
 * same game action.
 */
using Belsavel.Actions;
using Belsavel.Core;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionHighlightGameObject : TutorialAction
    {
        private GameActionHighlightTransform _highlightTransformAction;
        private TutorialActionGameObjectInfo _gameObjectInfo;
        private TutorialActionPositionInfo _positionInfo;

        public override void OnActionStarted()
        {
            UnityEngine.GameObject gameObject = _gameObjectInfo.GetObjectList().GetFirst();
            // A null object leaves _highlightTransformAction null, which the null check in
            // OnActionEnded relies on.
            if (gameObject != null)
            {
                _highlightTransformAction = new GameActionHighlightTransform(gameObject.transform, false,
                    0.0f, _positionInfo.Direction, _positionInfo.Position, true);
                _highlightTransformAction.Execute();
            }
        }

        public override void OnActionEnded()
        {
            if (_highlightTransformAction != null)
            {
                _highlightTransformAction.Undo();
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
