/*
 * Moves the camera so that a given board point lands at the screen center, then switches back to
 * the state the caller names. OnEnterState fetches or adds the tween components and pins both
 * endpoints at the current position. CenterBoardPosition reuses those components, so the state
 * must be entered first. The camera is shifted by the offset between the target's floor point and
 * the floor point currently under the screen center.
 */
using System;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CameraTools
{
  [RequireComponent(typeof(Camera))]
  public class CameraStateCenter : CameraStateBehaviour
  {
    private Camera _attachedCamera;
    private CameraStateBehaviour.CameraState _previousCameraState;
    private TweenController _cachedController;
    private TweenTranslationPoints _cachedTranslations;
    
    [SerializeField]
    private CameraInputHandler _cameraInputHandler;
    
    [SerializeField]
    private AnimationCurve _translationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

    [SerializeField] 
    [Range(0.001f, 10f)]
    private float _animationDuration = 0.3f;  // seconds
    
    private void Start()
    {
      _attachedCamera = gameObject.GetComponent<Camera>();
      if (_cameraInputHandler == null )
        return;
    }

    public override CameraState GetStateID()
    {
      return CameraState.CenterPosition;
    }

    public override void OnEnterState()
    {
      _cachedController = this.GetOrAddComponent<TweenController>();
      _cachedTranslations = this.GetOrAddComponent<TweenTranslationPoints>();
      
      _cachedTranslations.StartLocalPosition = transform.position;
      _cachedTranslations.TargetLocalPosition = transform.position;
      _cachedController.enabled = true;
    }

    public override void OnExitState()
    {
      _cachedController.enabled = false;
    }

    public override void OnFixedUpdateState()
    {
    }

    public void CenterBoardPosition(Vector3 targetPositionOnBoard, CameraState previousState, Action OnAnimationComplete = null)
    {
      // map position at screen center to position in world space
      Ray pixelCenterRay = _attachedCamera.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
      Vector3 pixelCenterPositionInSpace;
      _cameraInputHandler.Raycast(pixelCenterRay, out pixelCenterPositionInSpace);

      // A point at 0.01 or higher is cast along the center ray's direction to the floor, so the
      // camera aims at where that point meets the floor in this view. A lower point is simply
      // flattened to y = 0.
      Vector3 targetPositionInBoard = targetPositionOnBoard;
      // if target is not at floor height, re-do raycast to find its true position wrt 
      // floor height.
      if(targetPositionOnBoard.y >= 0.01f)
      {
        Ray positionOnBoardAtFloorHeightRay = new Ray(targetPositionOnBoard, pixelCenterRay.direction);
        _cameraInputHandler.Raycast(positionOnBoardAtFloorHeightRay, out targetPositionInBoard);
      }else{
        targetPositionInBoard.y = 0f;
      }
      
      // The camera moves by the floor offset and keeps its orientation. For example, if the center
      // hits (2,0,5) and the target is (4,0,8), the camera moves by (2,0,3).
      Vector3 distanceBetweenPixelCenterAndBoard = (targetPositionInBoard - pixelCenterPositionInSpace);
      Vector3 translatedCameraPosition = transform.position + distanceBetweenPixelCenterAndBoard;
      
      _cachedController.DurationInSeconds = _animationDuration;
      
      _cachedTranslations.TranslationCurve = _translationCurve;
      _cachedTranslations.StartLocalPosition = transform.position;
      _cachedTranslations.TargetLocalPosition = translatedCameraPosition;

      // On completion, the main camera's CameraController is switched back to previousState before
      // the caller's callback runs.
      _cachedController.PlayOneShot(() =>
                                    {
                                      Camera.main.GetComponent<CameraController>().ChangeState(previousState);
                                      if (OnAnimationComplete != null)
                                        OnAnimationComplete();
                                    }, null);
    }
  }
}
