/*
 * Per-object handler for ground edit mode. While the mode is active it narrows the camera
 * controller's layer mask to the Ground layer, and it restores the earlier mask on leaving. Enter,
 * will-leave and did-leave transitions are forwarded to other components on the same object
 * through SendMessage, with no receiver required.
 */
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.GameModes;
using UnityEngine;

namespace Belsavel.Game
{
    public class GroundEditModeHandler : MonoBehaviour, IGameModeHandler, IGameModeListener<GroundEditMode>
    {
        System.Diagnostics.Stopwatch _arrowWatch;
        GameObject _arrowUIObject;

        /// <summary>
        /// Built once and shared by every instance, since the Ground mask is the same for each.
        /// </summary>
        static LayerMask? _masks;
        LayerMask _prevMasks;

        void Awake()
        {
            if (_masks == null)
            {
                _masks = LayerMask.GetMask(new string[] { "Ground" } );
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
            // The mask in use on entry is kept so DidLeaveGameMode can put it back.
            _prevMasks = CameraController.GetLayerMask();
            CameraController.SetLayerMask(_masks.Value);
            gameObject.SendMessage("DidEnterGroundEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void WillReenterGameMode()
        {
        }

        public void DidReenterGameMode()
        {
        }

        public void WillLeaveGameMode()
        {
            gameObject.SendMessage("WillLeaveGroundEditMode", SendMessageOptions.DontRequireReceiver);
        }

        public void DidLeaveGameMode()
        {
            CameraController.SetLayerMask(_prevMasks);
            gameObject.SendMessage("DidLeaveGroundEditMode", SendMessageOptions.DontRequireReceiver);
        }
        #endregion

        #region IGameModeEntity implementation
        public bool IsSubscribed { get; set; }

        public void AddHandler(GameObject obj)
        {
            // Adds this handler type to the given object unless the object already has one.
            obj.GetOrAddComponent(GetType());
        }
        #endregion
    }
}
