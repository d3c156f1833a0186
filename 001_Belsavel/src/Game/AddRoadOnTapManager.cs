/*
 * Turns a short tap on the ground into a new road cell while road edit mode is active. Touch begin
 * arms a tap flag, and a move larger than the drag threshold disarms it. On touch end, if the flag
 * is still armed, the touch is raycast onto the ground and the hit is converted to a board point.
 * The cell factory then builds a road there if the grid accepts the placement. A separate flag,
 * set by any board cell removal, swallows the next armed tap end, so a tap that removed a cell
 * does not also place a road.
 */
using UnityEngine;
using Belsavel.GameModes;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class AddRoadOnTapManager : MonoBehaviour
    {
        [SerializeField]
        private AppBoardManager _boardManager;

        /// <summary>
        /// Largest per-axis TouchDelta that a move event may report before the touch counts as a
        /// drag. For example, a delta of (3, -5) exceeds it on y and cancels the tap.
        /// </summary>
        private const float kDragAllowedDelta = 4.0f;

        /// <summary>
        /// Set by every cell removal, whether or not road edit mode is active, and stays set until
        /// an armed tap end in road edit mode consumes it.
        /// </summary>
        bool _didRemoveCell;
        bool _didTapInAddRoadMode;
     
        void Awake()
        {
            // Without a board manager there is no grid to validate placement against. The
            // component removes itself and returns before subscribing to any event, so it never
            // places roads.
            if (_boardManager == null)
            {
                Destroy(this);
                return;
            }

            BoardManager.OnCellRemovedFromBoard += HandleOnCellRemovedFromBoard;
            TouchInput.TouchBegin += HandleTouchBegin;
            TouchInput.TouchMove += HandleTouchMove;
            TouchInput.TouchEnd += HandleTouchEnd;
        }

        void OnDestroy()
        {
            BoardManager.OnCellRemovedFromBoard -= HandleOnCellRemovedFromBoard;
            TouchInput.TouchBegin -= HandleTouchBegin;
            TouchInput.TouchMove -= HandleTouchMove;
            TouchInput.TouchEnd -= HandleTouchEnd;
        }
            
        void HandleOnCellRemovedFromBoard (Cell cell)
        {
            _didRemoveCell = true;
        }

        void HandleTouchBegin(TouchInput.TouchEventData data)
        {
            if (!GameMode.IsActive(typeof(RoadEditMode)))
            {
                return;
            }

            _didTapInAddRoadMode = true;
        }

        void HandleTouchMove(TouchInput.TouchEventData data)
        {
            if (!GameMode.IsActive(typeof(RoadEditMode)) || !_didTapInAddRoadMode)
            {
                return;
            }

            var touchDelta = data.TouchDelta;
            if ((Mathf.Abs(touchDelta.x) > kDragAllowedDelta) || (Mathf.Abs(data.TouchDelta.y) > kDragAllowedDelta))
            {
                _didTapInAddRoadMode = false;
            }
        }

        void HandleTouchEnd(TouchInput.TouchEventData data)
        {
            if (!GameMode.IsActive( typeof(RoadEditMode) ))
            {
                return;
            }

            if (!_didTapInAddRoadMode)
            {
                return;
            }
            // The flag is disarmed before any further check, so every path below, including the
            // early returns, leaves the next touch to re-arm it from scratch.
            _didTapInAddRoadMode = false;
         
            if (_didRemoveCell)
            {
                _didRemoveCell = false;
                return;
            }

            LayerMask gameLayerMask = LayerMaskExtensions.NameToMask("Ground");

            RaycastHit hit = new RaycastHit();
            // A screen point with z 0 gives a ray from the main camera. Only colliders on the
            // layer named "Ground" within 1000 units can stop it.
            Ray pointToScreen = Camera.main.ScreenPointToRay( new Vector3(data.TouchPosition.x, data.TouchPosition.y, 0) );
            // When the ray misses the ground layer, no road is placed.
            if (!Physics.Raycast(pointToScreen, out hit, (float)1000, gameLayerMask))
            {
                return;
            }
         
            // The hit point becomes integer board coordinates. The world position below maps board
            // x to world x and board y to world z, at height 0.
            IntVector2 boardPoint = BoardManager.Instance.GetBoardPoint(hit.point);
         
            GridObject cellToPlace = new GridObject(boardPoint, 0, IntVector2.One);
            bool isValidPlacement = _boardManager.Grid.IsObjectPlacementValid(cellToPlace);
         
            Vector3 worldPosition = new Vector3( cellToPlace.GridPosition.x, 0.0f, cellToPlace.GridPosition.y );

            // Nothing is created when the grid rejects the placement or no factory instance
            // exists. The board only receives the new cell inside the callback handed to
            // CreateCellAtPosition.
            if (isValidPlacement && BoardCellFactory.Instance != null)
            {
                BoardCellFactory.Instance.CreateCellAtPosition(GameContextModel<AppConstantsMessage, AppConstants>.Instance.RoadItemId, 
                                                               32768, 
                                                               worldPosition,
                                                               (cell) => {
                                                                  _boardManager.AddCell(cell);
                                                               });
            }
        }
    }
}
