/*
 * Tweens the camera from one position to another, optionally with a rotation, using tween
 * components fetched or added on the same object when the state is entered. OnEnterState must run
 * before any play call, because both play methods write to the cached tween components. The
 * rotation overload stores its endpoints and raises a flag, then defers to the position method.
 * The position method resets rotation to the current orientation only when that flag is not set. A
 * caller's completion callback is held until the tween reports its end.
 */
using System;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.CameraTools
{
  /// <summary>
  /// Move to a specified position through a smooth motion.
  /// </summary>
  
  public class CameraStateAnimateTo : CameraStateBehaviour
  {
    /// <summary>
    /// Position and Euler rotation captured in OnEnterState and exposed read-only; later play calls
    /// do not update them.
    /// </summary>
    private Vector3 _cameraCachePosition;
    private Vector3 _cameraCacheRotation;
    
    private TweenController _cachedController;
    private TweenTranslationPoints _cachedTranslations;
    private TweenRotation _cachedRotation;
    
    private OnAnimationComplete _callback;

    /// <summary>
    /// Set by the rotation overload so the following position call keeps its rotation endpoints;
    /// every play call clears it.
    /// </summary>
    private bool _rotationTargetSet;

    public AnimationCurve TranslationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    
    public AnimationCurve RotationCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
    
    [Range(0.001f, 10f)]
    public float AnimationDuration = 1f;
    
    public Vector3 CameraCachePosition
    {
      get { return _cameraCachePosition; }
    }
    
    public Vector3 CameraCacheRotation
    {
      get { return _cameraCacheRotation; }
    }

    /// <summary>
    /// True once the tween clip time reaches 1; reads the controller cached in OnEnterState, so the
    /// state must have been entered first.
    /// </summary>
    public bool HasReachedDestination
    {
        get { return _cachedController.ClipTime >= 1.0f; }
    }
 
    public delegate void OnAnimationComplete();
    
    public override CameraState GetStateID()
    {
      return CameraState.AnimateToPosition;
    }

    public override void OnEnterState()
    {
      _cachedController = gameObject.GetOrAddComponent<TweenController>();
      _cachedTranslations = gameObject.GetOrAddComponent<TweenTranslationPoints>();
      _cachedRotation = gameObject.GetOrAddComponent<TweenRotation>();
      
      _cachedRotation.IsDisabled = false;

      // Start and target both equal the current transform, so the newly enabled tween holds the
      // camera still until a play call sets real endpoints.
      _cachedTranslations.StartLocalPosition = transform.position;
      _cachedTranslations.TargetLocalPosition = transform.position;
      _cachedRotation.StartRotation = transform.localRotation.eulerAngles;
      _cachedRotation.TargetRotation = transform.localRotation.eulerAngles;
      
      _cameraCachePosition = transform.position;
      _cameraCacheRotation = transform.localRotation.eulerAngles;
      
      _cachedController.enabled = true;
    }

    public override void OnExitState()
    {
      _cachedRotation.IsDisabled = true;
      
      _cachedController.enabled = false;
    }

    public override void OnFixedUpdateState()
    {
    }

    public void PlayAnimationToPosition(Vector3 startingPos, Vector3 targetPos)
    {
      PlayAnimationToPosition(startingPos, targetPos, null);
    }

    public void PlayAnimationToPosition(Vector3 startingPos, Vector3 targetPos, OnAnimationComplete callback)
    {
      _cachedController.DurationInSeconds = AnimationDuration;

      _cachedTranslations.TranslationCurve = TranslationCurve;
      _cachedTranslations.StartLocalPosition = startingPos;
      _cachedTranslations.TargetLocalPosition = targetPos;

      // Without a pending rotation, rotation start and target are pinned to the current
      // orientation so the tween does not turn the camera. The rotation overload sets the flag, so
      // this branch is skipped for that call. The flag is then cleared, so the next plain call
      // pins the rotation again.
      if (!_rotationTargetSet)
      {
        _cachedRotation.StartRotation = transform.localRotation.eulerAngles;
        _cachedRotation.TargetRotation = transform.localRotation.eulerAngles;
      }
      _rotationTargetSet = false;

      _callback = callback;

      // HandleAnimationEnded is passed for both tween callbacks, so the stored completion runs
      // whichever one the tween raises.
      _cachedController.PlayOneShot(HandleAnimationEnded, HandleAnimationEnded);
    }
    
    private void HandleAnimationEnded()
    {
      if (_callback != null)
      {
        OnAnimationComplete callback = _callback;
        // Cleared before the call so a second tween callback cannot invoke it again.
        _callback = null;
        callback();
      }
    }

    public void PlayAnimationToPositionAndRotation(Vector3 startPos, Vector3 targetPos, Vector3 startRot, Vector3 targetRot)
    {
      PlayAnimationToPositionAndRotation(startPos, targetPos, startRot, targetRot, null);
    }

    public void PlayAnimationToPositionAndRotation(Vector3 startPos, Vector3 targetPos, Vector3 startRot, Vector3 targetRot, OnAnimationComplete callback)
    {
      _cachedRotation.RotationCurve = RotationCurve;
      _cachedRotation.StartRotation = startRot;
      _cachedRotation.TargetRotation = targetRot;
      _rotationTargetSet = true;

      PlayAnimationToPosition(startPos, targetPos, callback);

    }
  }
}
