/*
 * Switches the main camera's CameraController back to the state it reports as its starting state
 * when the action starts; ending the action changes nothing.
 */
using Belsavel.CameraTools;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionAllowCameraPan : TutorialAction
    {
        public override void OnActionStarted()
        {
            CameraController cameraController = Camera.main.GetComponent<CameraController>();
            cameraController.ChangeState(cameraController.GetStartingState().StateID);
        }

        public override void OnActionEnded() { }
    }
}
