using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// Lifts a cell's art off the ground while the player holds it in edit mode, and sets it down
    /// again when the effect is removed.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class CellLiftEffect : MonoBehaviour
    {
        public float liftHeight = 0.5f;

        private Transform _pivot;

        void Awake()
        {
            _pivot = GetComponent<Cell>().pivot;
            if (_pivot != null)
            {
                _pivot.localPosition += Vector3.up * liftHeight;
            }
        }

        void OnDestroy()
        {
            if (_pivot != null)
            {
                _pivot.localPosition -= Vector3.up * liftHeight;
            }
        }
    }
}
