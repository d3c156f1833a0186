/*
 * Plays the camera's introductory animation through a GameActionPlayCameraAnimation and stops it
 * when the action ends. Loading and exit are both done when the main camera has no
 * CameraController, when the camera is no longer in its play-animation state, or when that state
 * reports IsDoneAnimating.
 */
using Belsavel.Actions;
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionIntroductionCameraMovement : TutorialAction
    {
        private GameActionPlayCameraAnimation _playCameraAnimation;

        public override void OnActionStarted()
        {
            _playCameraAnimation = new GameActionPlayCameraAnimation();
            _playCameraAnimation.Execute();
        }

        public override void OnActionEnded()
        {
            _playCameraAnimation.Stop();
        }

        public override bool IsExitConditionMet()
        {
            return IsFinishedLoading();
        }

        public override bool IsFinishedLoading()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            // A missing controller counts as done, so the tutorial does not wait here forever.
            if (cameraController == null)
            {
                return true;
            }

            CameraStatePlayAnimation currentState = cameraController.GetCurrentState() as CameraStatePlayAnimation;
            if (currentState == null)
            {
                return true;
            }

            return currentState.IsDoneAnimating;
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            base.LoadFromMessage(message);
        }
    }
}
