/*
 * Eases the camera toward a target position that drag and pinch input shift, keeps it within the
 * boundary checker's limits, and tilts it with height. Each fixed update moves the camera a
 * fraction of the remaining gap toward its target. When the camera is out of bounds, it moves
 * toward a corrected point instead. The pitch is then set from the height curve. The input flag
 * decides which out-of-bounds path runs and is cleared when movement ends.
 */
using System;
using UnityEngine;

namespace Belsavel.CameraTools
{
  [RequireComponent(typeof(Camera))]
  public class CameraStateFreeMotion : CameraStateBehaviour
  {
	  private const float SNAPPING_THRESHOLD = 0.01f; 
    [HideInInspector]
    private Camera attachedCamera;
    public CameraBoundaryChecker boundaryChecker;
    /// <summary>
    /// True while drag or zoom input drives the target. HandleEndMovment clears it, so an
    /// out-of-bounds camera then rebounds at edgeReboundSpeed.
    /// </summary>
    private bool _cameraExternallyMoved;
    private Vector3 _cameraTargetPosition;
    private Vector3 _correctedTargetPosition;
    private float _zoomMin;
    private float _zoomMax;

    [Range(0.001f, 1f)]
    public float cameraMoveSpeed = 0.3f;
    
    [Range(0.001f, 1f)]
    public float edgeReboundSpeed = 0.9f;
    
    [Range(0.001f, 1f)]
    public float zoomMulitplier = 1f;

    [Range(20f, 50f)]
    public float angleZoomMin = 40f;
    
    [Range(30f, 90f)]
    public float angleZoomMax = 80f;
    
    public AnimationCurve angleTranslationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    
    private void Awake()
    {
      attachedCamera = gameObject.GetComponent<Camera>();
    }

    private void Start()
    {
      _cameraTargetPosition = attachedCamera.transform.position;
      _zoomMin = boundaryChecker.cameraMinHeight;
      _zoomMax = boundaryChecker.cameraMaxHeight;
    }

    public override CameraState GetStateID()
    {
      return CameraState.PlaneLocomotion;
    }

    public override void OnEnterState()
    {
      _cameraTargetPosition = attachedCamera.transform.position;
      _cameraExternallyMoved = false;
    }

    public override void OnExitState()
    {
    
    }

    public override void OnFixedUpdateState()
    {
      if (boundaryChecker.IsOutOfBounds(transform.position, out _correctedTargetPosition))
      {
        // While input is active, the target itself is clamped and the camera eases toward it at
        // cameraMoveSpeed.
        if (_cameraExternallyMoved)
        {
          boundaryChecker.IsOutOfBounds(_cameraTargetPosition, out _cameraTargetPosition);
          Vector3 delta = _cameraTargetPosition - transform.position;
          _correctedTargetPosition = _cameraTargetPosition;
          transform.position += delta * cameraMoveSpeed;
        }
        else
        {
          // boundary edge scrolling
          Vector3 delta = _correctedTargetPosition - transform.position;
          if (delta.sqrMagnitude < SNAPPING_THRESHOLD)
          {
            transform.position = _correctedTargetPosition;
          }
          transform.position += delta * edgeReboundSpeed;
          _cameraTargetPosition = _correctedTargetPosition;
        }

      }
      else
      {
        // Easing by a fixed fraction per step: at speed 0.3, a gap of 10 shrinks to 7, then 4.9,
        // approaching without overshoot.
        Vector3 delta = _cameraTargetPosition - transform.position;
        _correctedTargetPosition = transform.position;
        transform.position += delta * cameraMoveSpeed;
      }
      
      Vector3 euler = transform.localEulerAngles;
      euler.x = CameraAngle(boundaryChecker.CameraHeight);
      transform.localEulerAngles = euler;
    }

    public override void MoveCameraTarget(Vector3 deltaMovementVector)
    {
      _cameraTargetPosition += deltaMovementVector;
      _cameraExternallyMoved = true;
    }

    public override void ZoomCameraTarget(float deltaMagnitudeDiff, Vector2 pinchCenter, Touch[] touches=null)
    {
      // zooming is always a forward projection along the world's center axis, adjusting only for ortho size
      Vector3 oldHitRaycastCoord = boundaryChecker.GroundPositionFromScreenPoint(pinchCenter);

      float curCameraHeight = boundaryChecker.CameraHeight;
      float nextCameraHeight = curCameraHeight - zoomMulitplier*deltaMagnitudeDiff;

      Vector3 euler = transform.localEulerAngles;
      Vector3 oldPos = transform.position;
      
      // The camera is moved along its forward axis by the height change and pitched for the new
      // height, but only briefly. This lets the ground point under the pinch be sampled again.
      // Subtracting that point's shift keeps the pinched spot fixed on screen. If the projected
      // position is out of bounds, the target stays at the checker's corrected position.
      Vector3 projectedPos = transform.position + transform.forward * (nextCameraHeight - curCameraHeight);
      transform.position = projectedPos;
      transform.localEulerAngles = new Vector3(CameraAngle(nextCameraHeight), euler.y, euler.z);
      Vector3 newHitRaycastCoord = boundaryChecker.GroundPositionFromScreenPoint(pinchCenter);
      
      if (!boundaryChecker.IsOutOfBounds(transform.position, out _cameraTargetPosition))
      {
        Vector3 diff = newHitRaycastCoord - oldHitRaycastCoord;
        _cameraTargetPosition = projectedPos - diff;
      }

      // reset to original transform, just to be safe
      transform.position = oldPos;
      transform.localEulerAngles = euler;
      
      _cameraExternallyMoved = true;
    }

    public override void HandleEndMovment()
    {
      // On release, an out-of-bounds camera takes the corrected position as its target.
      if (boundaryChecker.IsOutOfBounds(transform.position, out _correctedTargetPosition))
      {
        _cameraTargetPosition = _correctedTargetPosition;
      }
      _cameraExternallyMoved = false;
    }
    
    private float CameraAngle(float cameraHeight)
    {
      // the higher you go, the lower the angle
      float angleRatio = angleTranslationCurve.Evaluate((boundaryChecker.CameraHeight - _zoomMin) / (_zoomMax - _zoomMin));
      // Linear blend between the two limit angles by the curve value: with 40 and 80, a curve
      // result of 0.5 gives 60 degrees.
      return angleZoomMin + (angleZoomMax - angleZoomMin) * angleRatio;
    }
  }
}
