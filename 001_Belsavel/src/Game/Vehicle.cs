using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;

namespace Belsavel.Game
{
    /// <summary>
    /// A car of the traffic. It drives from road tile to road tile in the right-hand lane, going
    /// on where the road goes on and turning back only at a dead end.
    /// </summary>
    public class Vehicle : MonoBehaviour, IVehicle, ISpawnable
    {
        public const string kTrafficLayerName = "Traffic";

        /// <summary>
        /// How far right of the road's middle the lane runs.
        /// </summary>
        public float laneOffset = 0.2f;
        public float speed = 1.5f;

        private Queue<VehicleAction> _actions = new Queue<VehicleAction>();
        private IntVector2 _previousGridPoint;

        public float CurrentSpeed
        {
            get { return speed; }
        }

        public Vector3 Right
        {
            get { return transform.right; }
        }

        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>
        /// The heading in degrees about the y axis.
        /// </summary>
        public float Rotation
        {
            get { return transform.eulerAngles.y; }
            set { transform.rotation = Quaternion.Euler(0f, value, 0f); }
        }

        /// <summary>
        /// The road tile under the vehicle.
        /// </summary>
        public IntVector2 GridPoint
        {
            get { return IntVector2.Of(Mathf.FloorToInt(transform.position.x), Mathf.FloorToInt(transform.position.z)); }
        }

        public bool CompletedActions()
        {
            return _actions.Count == 0;
        }

        public void QueueAction(VehicleAction action)
        {
            _actions.Enqueue(action);
        }

        public Vector3 GetForwardPosition(float scale = 1)
        {
            return transform.position + transform.forward * scale;
        }

        /// <summary>
        /// Swings the vehicle about the vertical line through the point, turning it with the swing.
        /// </summary>
        public void RotateAround(Vector3 point, float angle)
        {
            Quaternion turn = Quaternion.Euler(0f, angle, 0f);
            transform.position = point + turn * (transform.position - point);
            transform.rotation = turn * transform.rotation;
        }

        public bool OnRoad(Vector3 position)
        {
            return Physics.OverlapSphere(position, 0.1f, LayerMaskExtensions.NameToMask(AppCell.kRoadLayerName)).Length > 0;
        }

        void Update()
        {
            if (CompletedActions())
            {
                QueueNextTile();
            }
            if (!CompletedActions() && _actions.Peek().Perform(this, Time.deltaTime))
            {
                _actions.Dequeue();
            }
        }

        /// <summary>
        /// Picks a road tile beside this one, the one behind only when no other is left, and heads
        /// for its lane.
        /// </summary>
        private void QueueNextTile()
        {
            IntVector2 gridPoint = GridPoint;
            IntVector2[] steps = { IntVector2.Right, IntVector2.Right * -1, IntVector2.Up, IntVector2.Up * -1 };
            var choices = new List<IntVector2>();
            foreach (IntVector2 step in steps)
            {
                IntVector2 next = gridPoint + step;
                if (next != _previousGridPoint && OnRoad(TileCenter(next)))
                {
                    choices.Add(next);
                }
            }
            if (choices.Count == 0 && OnRoad(TileCenter(_previousGridPoint)))
            {
                choices.Add(_previousGridPoint);
            }
            if (choices.Count == 0)
            {
                return;
            }

            IntVector2 target = choices[Random.Range(0, choices.Count)];
            Vector3 direction = TileCenter(target) - TileCenter(gridPoint);
            Vector3 laneRight = new Vector3(direction.z, 0f, -direction.x);
            _previousGridPoint = gridPoint;
            QueueAction(new VehicleAction(TileCenter(target) + laneRight * laneOffset));
        }

        private static Vector3 TileCenter(IntVector2 tile)
        {
            return new Vector3(tile.x + 0.5f, 0f, tile.y + 0.5f);
        }

        #region ISpawnable
        public Bounds VisibilityBounds
        {
            get { return new Bounds(transform.position, Vector3.one); }
        }

        public bool ShouldReset()
        {
            return true;
        }

        public bool CanDespawn()
        {
            return true;
        }

        /// <summary>
        /// Stops the drive; the factory keeps the object for later.
        /// </summary>
        public void Despawn()
        {
            _actions.Clear();
            _previousGridPoint = GridPoint;
            gameObject.SetActive(false);
        }

        public void Destroy()
        {
            Destroy(gameObject);
        }
        #endregion
    }
}
