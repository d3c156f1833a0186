using Belsavel.UI;
using UnityEngine;

namespace Belsavel.CameraTools
{
  /// <summary>
  /// Plays the camera animation set up on this camera (a tween controller driving the camera's
  /// tweens) once, on entering the state. IsDoneAnimating turns true when it ends, or at once when
  /// the camera has no animation. Leaving the state stops it where it is.
  /// </summary>
  public class CameraStatePlayAnimation : CameraStateBehaviour
  {
    [SerializeField]
    private TweenControllerBase _animationController;

    private bool _isDoneAnimating;

    public bool IsDoneAnimating
    {
      get { return _isDoneAnimating; }
    }

    public override CameraState GetStateID()
    {
      return CameraState.PlayAnimation;
    }

    public override void OnEnterState()
    {
      _isDoneAnimating = _animationController == null;
      if (_isDoneAnimating)
        return;

      _animationController.enabled = true;
      _animationController.PlayOneShot(() => { _isDoneAnimating = true; });
    }

    public override void OnExitState()
    {
      if (_animationController != null)
        _animationController.Stop();
    }

    public override void OnFixedUpdateState()
    {
    }
  }
}
