/*
 * Scrolls the camera while a touch stays near a screen edge, handing the motion itself to the
 * controller's starting state. UpdateTouchPosition turns the touch into a movement vector. Each
 * fixed update first runs the starting state's own update. Once the edge has been held for
 * scrollEdgeDelay seconds, it passes the vector to MoveCameraTarget.
 */
using System;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
  public class CameraStateDragItem : CameraStateBehaviour
  {
    [HideInInspector]
    private Camera _attachedCamera;
    private Vector2 _lastTouchPosition;
    private CameraStateBehaviour _freeMotion;
    private float _scrollEdgeTime;
    
    [Range(0.001f, 1f)]
    public float edgeMovementMagnitude = 0.06f;
    
    [Range(0.001f, 1f)]
    public float scrollEdgeRatio = 0.15f;
    
    [Range(0.001f, 1f)]
    public float scrollEdgeDelay = 0.30f;

    private Vector3 _lastMovementVector = Vector3.zero;
    
    private void Awake()
    {
      _attachedCamera = GetComponent<Camera>();
      _freeMotion = _attachedCamera.GetComponent<CameraController>().GetStartingState();
    }

    public override CameraState GetStateID()
    {
      return CameraState.DragScroll;
    }

    public override void OnEnterState()
    {
      _scrollEdgeTime = 0f;
    }

    public override void OnExitState()
    {

    }

    public override void UpdateTouchPosition(Vector2 touchPosition)
    {
      // An unchanged touch keeps the previous vector, so a finger held still in a margin keeps
      // scrolling.
      if(touchPosition == _lastTouchPosition)
        return;
      
      _lastTouchPosition = touchPosition;
      // One margin, scrollEdgeRatio times the screen width, is used for all four edges. With a
      // width of 1000 and a ratio of 0.15, a touch at x = 50 is 100 inside the 150 margin, giving
      // 100 * 0.06 = 6 times Time.deltaTime along the camera's left.
      float height = scrollEdgeRatio * Screen.width;
      
      float leftEdge = height;
      float rightEdge = Screen.width - height;
      float topEdge = height;
      float bottomEdge = Screen.height - topEdge;

      _lastMovementVector = Vector3.zero;
      // do a diagonal scroll based on how far on the two sides it's at
      if (touchPosition.x < leftEdge)
      {
        float leftVelocity = Mathf.Max(0.0f, leftEdge - touchPosition.x) * edgeMovementMagnitude;
        _lastMovementVector += -_attachedCamera.transform.right * Time.deltaTime * leftVelocity;
      }   
      if (touchPosition.x > rightEdge)
      {
        float rightVelocity = Mathf.Max(0.0f, touchPosition.x - rightEdge) * edgeMovementMagnitude;
        _lastMovementVector += _attachedCamera.transform.right * Time.deltaTime * rightVelocity;
      }

      // The vertical margins move along the world diagonal of forward plus right, not along the
      // camera's axes. A low y moves toward that diagonal, and a high y moves away from it.
      if (touchPosition.y < topEdge)
      {
        float upVelocity = Mathf.Max(0.0f, topEdge - touchPosition.y) * edgeMovementMagnitude;  
        _lastMovementVector += (Vector3.forward + Vector3.right) * Time.deltaTime * upVelocity;
      }
      if (touchPosition.y > bottomEdge)
      {
        float downVelocity = Mathf.Max(0.0f, touchPosition.y - bottomEdge) * edgeMovementMagnitude;   
        _lastMovementVector += (-Vector3.forward + -Vector3.right ) * Time.deltaTime * downVelocity;
      }
    }

    public override void OnFixedUpdateState()
    {
      _freeMotion.OnFixedUpdateState();
      
      // Leaving all margins resets the delay, so each new visit to an edge waits again before
      // scrolling.
      if (_lastMovementVector == Vector3.zero)
      {
        _scrollEdgeTime = 0f;
        return;
      }

      if (_scrollEdgeTime < scrollEdgeDelay)
      {
        _scrollEdgeTime += Time.deltaTime;
        return;
      }

      _freeMotion.MoveCameraTarget(_lastMovementVector);
    }
  }
}
