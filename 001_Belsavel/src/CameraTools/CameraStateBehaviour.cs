using UnityEngine;

namespace Belsavel.CameraTools
{
  /// <summary>
  /// Base class for one camera behaviour; a controller switches between states and calls the enter,
  /// exit and per-frame hooks.
  /// </summary>
  public abstract class CameraStateBehaviour : MonoBehaviour
  {
    public enum CameraState
    {
      PlaneLocomotion,
      AnimateToPosition,
      CenterPosition,
      DragScroll,
      FocusZoom,
      PlayAnimation
    }

    public CameraState StateID
    {
      get { return GetStateID(); }
    }

    public abstract CameraState GetStateID();
    
    public abstract void OnEnterState();
  
    public abstract void OnExitState();

    /// <summary>
    /// Update per frame
    /// </summary>
    public abstract void OnFixedUpdateState();

    /// <summary>
    /// Move the position of the camera, but keep the same direction. 
    /// To be implemented by derived state if needed.
    /// </summary>
    /// <param name="deltaMovementVector">Vector describing movement.</param>
    public virtual void MoveCameraTarget (Vector3 deltaMovementVector)
    {}
  
    /// <summary>
    /// Updates the touch position to be used for an auto scroll action
    /// </summary>
    /// <param name="touchPosition">Position in screen space</param>
    public virtual void UpdateTouchPosition(Vector2 touchPosition)
    {}

    /// <summary>
    /// Based on a zoom vector, calculate a new camera height. 
    /// </summary>
    /// <param name="deltaMagnitudeDiff"></param>
    /// <param name="zoomCenter"> the pinch Center.</param>
    /// <param name="touches"></param>
    public virtual void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 zoomCenter, Touch[] touches = null)
    {}
  
    /// <summary>
    ///  When scrolling ends and user takes finger off screen, the camera should stop dragging.
    /// </summary>
    public virtual void HandleEndMovment()
    {}
  }
}
