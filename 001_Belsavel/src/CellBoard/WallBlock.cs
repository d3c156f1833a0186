using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// One tile of the board's wall, facing along the x or the z axis, holding at most one
    /// decoration as its child.
    /// </summary>
    public class WallBlock : MonoBehaviour
    {
        [SerializeField]
        private WallOrientation _orientation = WallOrientation.X;

        private WallDecoBlock _decoration;

        public WallOrientation Orientation
        {
            get { return _orientation; }
        }

        /// <summary>
        /// The decoration becomes the block's child at its origin; one held before is let go
        /// first. The decoration's IWallDecoration components hear of it.
        /// </summary>
        public void AddDecoration(WallDecoBlock decoration)
        {
            if (_decoration != null && _decoration != decoration)
            {
                RemoveDecoration(false);
            }

            _decoration = decoration;
            decoration.SetWall(this);
            decoration.transform.SetParent(transform, false);
            decoration.transform.localPosition = Vector3.zero;
            decoration.transform.localRotation = Quaternion.identity;

            foreach (IWallDecoration wallDecoration in decoration.GetComponents<IWallDecoration>())
            {
                wallDecoration.OnParentDecoration(this);
            }
        }

        /// <summary>
        /// Lets the decoration go, destroying it when asked.
        /// </summary>
        public void RemoveDecoration(bool destroyDecoration)
        {
            if (_decoration == null)
            {
                return;
            }

            WallDecoBlock decoration = _decoration;
            _decoration = null;
            foreach (IWallDecoration wallDecoration in decoration.GetComponents<IWallDecoration>())
            {
                wallDecoration.OnDeparentDecoration(this);
            }
            decoration.transform.SetParent(null, true);

            if (destroyDecoration)
            {
                decoration.DestroyBlock();
            }
        }
    }
}
