/*
 * Per-object handler for wall edit mode. While the mode is active it narrows the camera
 * controller's layer mask to the Walls layer, and it restores the previous mask afterward. Enter
 * and leave transitions are forwarded to other components through SendMessage, with no receiver
 * required.
 */
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.GameModes;
using UnityEngine;

namespace Belsavel.Game
{
    public class WallEditModeHandler : MonoBehaviour, IGameModeHandler, IGameModeListener<WallEditMode>
    {
        System.Diagnostics.Stopwatch _arrowWatch;
        GameObject _arrowUIObject;

        /// <summary>
        /// Computed once in Awake and shared by every instance.
        /// </summary>
        static LayerMask? _masks;
        LayerMask _prevMasks;

        void Awake()
        {
            if (_masks == null)
            {
                _masks = LayerMask.GetMask(new string[] { "Walls" } );
            }
        }

        void OnDestroy()
        {
            if (CameraController.GetLayerMask() == _prevMasks)
            {
                CameraController.SetLayerMask(_prevMasks);
            }
        }

        #region IGameModeHandler implementation
        public void WillEnterGameMode()
        {
        }

        public void DidEnterGameMode()
        {
            // The mask in use on entry is saved so DidLeaveGameMode can restore it.
            _prevMasks = CameraController.GetLayerMask();
            CameraController.SetLayerMask(_masks.Value);
            gameObject.SendMessage("DidEnterWallEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void WillReenterGameMode()
        {
        }

        public void DidReenterGameMode()
        {
        }

        public void WillLeaveGameMode()
        {
            // Before the leave messages are sent, the DraggableObjectAlongPlane component is
            // removed from this object.
            gameObject.RemoveComponent<InputHandling.DraggableObjectAlongPlane>();
            gameObject.SendMessage("WillLeaveWallEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidLeaveGameMode()
        {
            CameraController.SetLayerMask(_prevMasks);
            gameObject.SendMessage("DidLeaveWallEditMode", SendMessageOptions.DontRequireReceiver);
        }
        #endregion

        #region IGameModeEntity implementation
        public bool IsSubscribed { get; set; }

        public void AddHandler(GameObject obj)
        {
            obj.GetOrAddComponent(GetType());
        }
        #endregion
    }
}
