/*
 * Copies the app's minimum and maximum camera zoom into a CameraBoundaryChecker on the same
 * GameObject during the first Update, then removes itself.
 */
using UnityEngine;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using Belsavel.Game;
using Belsavel.Core;

public class CameraBoundaryLoader : MonoBehaviour
{
    // Use this for initialization
    void Update()
    {
        CameraBoundaryChecker component = GetComponent<CameraBoundaryChecker>();

        if(component != null)
        {
            component.cameraMinHeight = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MinCameraZoom;
            component.cameraMaxHeight = GameContextModel<AppConstantsMessage, AppConstants>.Instance.MaxCameraZoom;
        }

        // The component is destroyed even when no checker is found, so Update does not repeat
        // every frame.
        Destroy(this);
    }
}
