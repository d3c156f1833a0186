/*
 * Checks whether a target's UI rect, placed at the target's current position, collides with the
 * HUD contextual cell bounds, and centers the camera on the target if it does. The rect's size
 * comes from the shared Rect registry under the object's key. The first call stores the object's
 * own rect value there, and later calls reuse the stored one. Undo and Stop forward to the camera
 * action only when a collision started one.
 */
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class GameActionConstrainUIToBounds : IGameAction
    {
        private Transform _targetTransform;
        private IRectRegistryObject _rectRegistryObject;

        private GameActionCenterCameraOnTransform _cameraCenter;

        public GameActionConstrainUIToBounds(Transform targetTransform, IRectRegistryObject rectRegistryObject)
        {
            _targetTransform = targetTransform;
            _rectRegistryObject = rectRegistryObject;
        }

        public void Execute()
        {
            var contextBoundsTransform = Belsavel.Core.Registry<RectTransform>.Instance.NamedObject("HUD_CONTEXTUAL_CELL_BOUNDS");
            // contextBounds is a world-space rect. The target position is converted through the
            // same transform's parent canvas below, so both sides of the test are measured from
            // that canvas.
            var contextBounds = contextBoundsTransform.GetWorldRect();

            Rect targetRect;

            if (Registry<Rect>.Instance.HasObject(_rectRegistryObject.GetRectRegistryKey()))
            {
                targetRect = Registry<Rect>.Instance.NamedObject(_rectRegistryObject.GetRectRegistryKey());
            }
            else
            {
                targetRect = _rectRegistryObject.GetRectRegistryValue();

                Registry<Rect>.Instance.Register(_rectRegistryObject.GetRectRegistryKey(), targetRect);
            }

            var canvas = contextBoundsTransform.GetComponentInParent<Canvas>();
            var targetWorldPosition = canvas.GetUIWorldPoint(_targetTransform.position);

            // Only the center moves. The cached width and height are kept, so the test checks the
            // registered size at the target's current spot.
            targetRect.center = targetWorldPosition;

            Vector2 overlapVector = Vector2.zero;

            targetRect.TestCollision(contextBounds, ref overlapVector);

            // A zero overlap vector means TestCollision reported no collision, so the camera is
            // left where it is and _cameraCenter stays null.
            if (overlapVector != Vector2.zero)
            {
                _cameraCenter = new GameActionCenterCameraOnTransform(_targetTransform);
                _cameraCenter.Execute();
            }
        }

        public void Undo()
        {
            if (_cameraCenter != null)
            {
                _cameraCenter.Undo();
            }
        }

        public void Stop()
        {
            if (_cameraCenter != null)
            {
                _cameraCenter.Stop();
            }
        }
    }
}
