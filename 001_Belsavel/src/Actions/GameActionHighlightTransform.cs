using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Points an arrow at a transform: after the delay, the arrow prefab (the UI one for a UI
    /// element) is put on the transform at the target offset plus the offset, taken in world space
    /// or in the transform's own space, turned to point from the direction, and popped in when
    /// asked. Stop drops an arrow not yet shown; Undo takes the
    /// arrow away.
    /// </summary>
    public class GameActionHighlightTransform : IGameAction
    {
        private const string kWorldArrowPrefabName = "HighlightArrow";
        private const string kUIArrowPrefabName = "HighlightArrowUI";
        private const float kPopInDuration = 0.25f;

        private Transform _target;
        private bool _shouldPopIn;
        private float _delay;
        private Direction _direction;
        private Vector3 _offset;
        private bool _isWorldSpace;
        private bool _isUIElement;
        private Vector3 _targetOffset;

        private CoroutineHelper _delayHelper;
        private IPrefabLoadRequest _loadRequest;
        private GameObject _arrow;

        public GameActionHighlightTransform(Transform target, bool shouldPopIn = false, float delay = 0f, Direction direction = Direction.Down,
                                            Vector3 offset = default(Vector3), bool isWorldSpace = true, bool isUIElement = false,
                                            Vector3 targetOffset = default(Vector3))
        {
            _target = target;
            _shouldPopIn = shouldPopIn;
            _delay = delay;
            _direction = direction;
            _offset = offset;
            _isWorldSpace = isWorldSpace;
            _isUIElement = isUIElement;
            _targetOffset = targetOffset;
        }

        public void Execute()
        {
            _delayHelper = CoroutineHelper.DoAfterDelay(_delay, finished =>
            {
                if (finished && _target != null)
                {
                    ShowArrow();
                }
            });
        }

        private void ShowArrow()
        {
            string prefabName = _isUIElement ? kUIArrowPrefabName : kWorldArrowPrefabName;
            _loadRequest = PrefabLoader.InstantiateOnObject(_target.gameObject, prefabName, arrow =>
            {
                _arrow = arrow;
                arrow.transform.SetParent(_target, false);
                if (_isWorldSpace)
                {
                    arrow.transform.position = _target.position + _targetOffset + _offset;
                }
                else
                {
                    arrow.transform.localPosition = _targetOffset + _offset;
                }
                arrow.transform.localRotation = Quaternion.Euler(0f, 0f, ArrowAngle(_direction));

                if (_shouldPopIn)
                {
                    arrow.transform.localScale = Vector3.zero;
                    arrow.GetOrAddComponent<TweenScale>();
                    TweenController tweenController = arrow.GetOrAddComponent<TweenController>();
                    tweenController.DurationInSeconds = kPopInDuration;
                    tweenController.PlayOneShot(null, null);
                }
            });
        }

        /// <summary>
        /// The arrow's turn, in degrees, to point at the target from the side given: from above it
        /// points down.
        /// </summary>
        private static float ArrowAngle(Direction direction)
        {
            switch (direction)
            {
                case Direction.North: return 0f;
                case Direction.West: return 90f;
                case Direction.Right: return -90f;
                case Direction.UpRight: return -45f;
                default: return 180f;
            }
        }

        public void Stop()
        {
            if (_delayHelper != null)
            {
                _delayHelper.Stop();
            }
            if (_loadRequest != null)
            {
                _loadRequest.Cancel();
            }
        }

        public void Undo()
        {
            Stop();
            if (_arrow != null)
            {
                Object.Destroy(_arrow);
                _arrow = null;
            }
        }
    }
}
