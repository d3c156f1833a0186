using UnityEngine;
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The game's input parts: the pointer's raycaster on the main camera, the ground the camera is dragged over, the
    /// touches read through the platform's touch handler; in the boot scene the back key and the debug hotkeys and
    /// gestures.
    /// </summary>
    public static partial class Scenes
    {
        const string kVisualLogPanel = "Prefabs/Debug/VisualLogPanel";

        // The layers a touch can hit: the board's cells, land, decorations, bubbles, doobers and traffic, the item lifted
        // or taken from the shop (dragged to its place), and the camera's ground (where a tap deselects;
        // ContextualCellBehaviour lets it through its filter).
        static readonly string[] kPointerLayers = { "Default", "UI", "Cells", "Roads", "TrainStation", "ContainableHouses",
            "ContainableBusinesses", "OffboardItems", "Ground", "WallDeco", "CTAs", "Doobers", "Traffic", "Selection", "Camera" };

        static partial void AddInput(GameObject camera, GameObject eventSystem)
        {
            camera.AddComponent<CustomPhysicsRaycaster>().eventMask = LayerMask.GetMask(kPointerLayers);
            // Scrolls the camera while an item is dragged near the screen's edge.
            camera.AddComponent<CameraStateDragItem>();

            // The ground plane the camera's drags are measured on; a press on it clears the selection.
            var ground = new GameObject("CameraInput");
            ground.layer = LayerMask.NameToLayer("Camera");
            ground.AddComponent<BoxCollider>().size = new Vector3(10000f, 0f, 10000f);
            ground.AddComponent<CameraInputHandler>()._cameraController = camera.GetComponent<CameraController>();
            ground.AddComponent<DeselectionTrigger>();
            // The plane an item lifted into edit mode is dragged along.
            var dragPlane = new GameObject("ItemDragPlane");
            dragPlane.layer = LayerMask.NameToLayer("Pathfinder");
            dragPlane.AddComponent<BoxCollider>().size = new Vector3(10000f, 0f, 10000f);

            // Turns the touches into the game's touch events (the camera's moves), through the platform's touch handler.
            eventSystem.AddComponent<TouchInput>();
        }

        /// <summary>
        /// A cell's input parts: the box a touch hits (the cell sizes it to its footprint), the selection and the taps
        /// it passes to the cell's behaviours, and the local board mode's tap-and-hold that lifts it into edit mode.
        /// </summary>
        static void AddCellInput(GameObject wrapper)
        {
            wrapper.AddComponent<BoxCollider>();
            wrapper.AddComponent<SelectableObject>();
            wrapper.AddComponent<TappableObject>();
            wrapper.AddComponent<LocalBoardModeHandler>();
        }

        static partial void AddBootInput(GameObject root)
        {
            // The back key: the latest shown dialog or selection that listens to it.
            root.AddComponent<AndroidBackButtonManager>();
            // A development build's hotkeys, the four-finger settings dialog and the five-finger log panel.
            root.AddComponent<DebugSettings>();
            root.AddComponent<SettingsDialogQuickPresenter>();
            // The log kept for the panel, and the panel: a label the log is written to (no art).
            root.AddComponent<VisualLogger>();
            EngineResources.RegisterPrefab(kVisualLogPanel, () => new GameObject("VisualLogPanel", typeof(RectTransform), typeof(VisualLoggerLabel)));
            SetField(root.AddComponent<VisualLoggerPresenter>(), "_logPanelPrefab", Resources.Load<GameObject>(kVisualLogPanel));
        }
    }
}
