/*
 * Shows a 3D model in the UI as a packed rectangle rendered on the camera named "UI3D". Setup
 * registers the model with that camera's controller, scales it to fit the delegate's
 * ImageWorldSize, and moves it to the UI3D layer. The packer sizes the model by Size and assigns
 * its Position. OnRepackingComplete turns that corner-based position into a centered local
 * position, adds an alignment offset, refreshes the cached world bounding points and center, and
 * only then notifies the delegate. Cleanup unregisters the model and refreshes the controller when
 * it was registered.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Prefabs;
using Belsavel.UI.RectanglePacking;

namespace Belsavel.UI
{
    public class UI3DModel : MonoBehaviour, IPackedRectangle
    {
        IUI3DModelDelegate _delegate;
        IUI3DBounder _bounder;

        UI3DCameraController _cameraController;

        IntVector2 _position;

        private UI3DCameraController CameraController
        {
            get
            {
                if (_cameraController == null)
                {
                    _cameraController = CameraUtils.GetCameraByName("UI3D").GetComponent<UI3DCameraController>();
                }
                return _cameraController;
            }
        }

        private Bounds CachedLocalBounds { get; set; }

        public Vector2[] CachedBoundingPoints { get; private set; }

        public Vector3 CachedWorldCenter { get; private set; }

        /// <summary>
        /// Reads the delegate, so Setup must have been called first.
        /// </summary>
        public bool ShouldAnimate { get { return _delegate.ShouldAnimate; } }

        // Interface IPackedRectange Begin
        public IntVector2 Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        public IntVector2 Size
        {
            get
            {
                Vector2 imageWorldSize = _delegate.ImageWorldSize;
                // Rounds each axis up. An image world size of (10.2, 4.0) packs as (11, 4).
                return IntVector2.Of((int)Mathf.CeilToInt(imageWorldSize.x), (int) Mathf.CeilToInt(imageWorldSize.y));
            }
        }

        public IPackingCanvas Canvas { get; set; }

        public void OnRepackingComplete()
        {
            // Refreshed before the delegate is told, so the delegate reads up-to-date cached
            // points and center.
            RefreshPosition();

            _delegate.OnRepackingComplete(this);
        }
        // Interface IPackedRectange End

        /// <summary>
        /// Setup the specified del and bounder.
        /// </summary>
        /// <param name="del">Del.</param>
        /// <param name="bounder">Bounder.</param>
        public void Setup(IUI3DModelDelegate del, IUI3DBounder bounder)
        {
            _delegate = del;
            _bounder = bounder;
            CameraController.AddObject(this);

            // Resetting scale before measuring bounds keeps repeated Setup calls from compounding,
            // because AdjustScaleToFit multiplies the current scale.
            transform.localScale = Vector3.one;
            CachedLocalBounds = _bounder.LocalBounds;

            AdjustScaleToFit(_delegate.ImageWorldSize);
            gameObject.SetLayerRecursively("UI3D", null);

            // DontRequireReceiver means no error is raised if nothing handles the message.
            gameObject.BroadcastMessage("UpdateMeshBakerManagerKey", "UI3D", SendMessageOptions.DontRequireReceiver);
            CameraController.Refresh();
        }

        public void Cleanup()
        {
            bool removed = CameraController.RemoveObject(this);

            if (removed)
            {
                // Refreshes only when the model was actually registered.
                CameraController.Refresh();
            }
        }

        /// <summary>
        /// Refreshs the position of the UI3D object.
        /// </summary>
        private void RefreshPosition()
        {
            var alignmentOffset = GetAlignmentOffset();
            // Converts the packer's corner-based position to the canvas center. Canvas 512x512,
            // position (0,0), size (100,50) gives (-206,-231), and z comes from the main view
            // manager's world position.
            Vector3 centeredPosition = new Vector3(_position.x - Canvas.Width / 2f + (float)this.Size.x / 2f,
                _position.y - Canvas.Height / 2f + (float)this.Size.y / 2f, ViewManagerRegistry.MainViewManager.transform.position.z);
            centeredPosition.x +=  alignmentOffset.x;
            centeredPosition.y +=  alignmentOffset.y;
            transform.localPosition = centeredPosition;
            // GetAlignmentOffset reads these extents in the order top-left, bottom-right,
            // top-right, bottom-left.
            CachedBoundingPoints = CachedLocalBounds.GetWorld2DExtents(transform);
            CachedWorldCenter = transform.TransformPoint(CachedLocalBounds.center);
        }

        /// <summary>
        /// Gets the offset of the local bounds to the world.
        /// </summary>
        /// <returns>The center offset.</returns>
        private Vector3 GetCenterOffset()
        {
            Vector3 worldCenter = transform.TransformPoint(CachedLocalBounds.center);
            // The vector that moves the bounds' world center onto the pivot. Pivot (0,0,0) with
            // center (2,1,0) gives (-2,-1,0).
            return -(worldCenter - (Vector3)transform.position);
        }

        /// <summary>
        /// Gets the alignment offset.
        /// </summary>
        /// <returns>The alignment offset.</returns>
        private Vector2 GetAlignmentOffset()
        {
            // Starts from the center offset; the alignment checks below adjust it, and the return
            // drops z.
            var axisAlignedLocalBounds = GetCenterOffset();
            Vector2[] bounds = CachedLocalBounds.GetWorld2DExtents(transform);

            // Subtracting the negated center offset gives back the bounds' world center.
            var originalWorldPos = transform.position - (Vector3)axisAlignedLocalBounds;
            var topLeft = bounds[0];
            var bottomRight = bounds[1];
            var topRight = bounds[2];
            var bottomLeft = bounds[3];

            {
                // The Min is our boundary for the bottom and left side, the Max for the right and top.
                // NOTE: Anchoring on the right side is the same as left and the bottom same as the top.
                if (_delegate.SpriteAlignment.IsTopAligned())
                {
                    // Example: center y 0, Size.y 10 and topRight.y 3 add 3 - (-5) = 8. Each
                    // alignment check is independent, so several can apply together.
                    axisAlignedLocalBounds.y += (topRight.y - (originalWorldPos.y - (Size.y / 2f)));
                }
                if (_delegate.SpriteAlignment.IsRightAligned())
                {
                    axisAlignedLocalBounds.x += (bottomRight.x - (originalWorldPos.x - (Size.x / 2f)));
                }
                if (_delegate.SpriteAlignment.IsBottomAligned())
                {
                    axisAlignedLocalBounds.y -= ((originalWorldPos.y + (Size.y / 2f)) - bottomLeft.y);
                }
                if (_delegate.SpriteAlignment.IsLeftAligned())
                {
                    // Example: center x 0, Size.x 10 and topLeft.x -3 subtract 5 - (-3) = 8.
                    axisAlignedLocalBounds.x -= (originalWorldPos.x + (Size.x / 2f) - topLeft.x);
                    
                }
            }

            return axisAlignedLocalBounds;
        }

        /// <summary>
        /// Adjusts the scale of the ui3d object to fit within the rect while keeping the bounds specified intact.
        /// </summary>
        /// <param name="imageSize">Image size.</param>
        private void AdjustScaleToFit(Vector2 imageSize)
        {
            Bounds axisAlignedWorldBounds = CachedLocalBounds.Get2DAxisAlignedWorldBounds(transform);
            Vector2 boundsSize = axisAlignedWorldBounds.size;

            // A zero-width or zero-height bounds leaves the scale unchanged, which also prevents
            // division by zero.
            if (boundsSize.x != 0 && boundsSize.y != 0)
            {
                var desiredWidth = imageSize.x;
                var desiredHeight = imageSize.y;
                var desiredRatioWidth = desiredWidth / boundsSize.x;
                var desiredRatioHeight = desiredHeight / boundsSize.y;
                // The smaller ratio makes both axes fit. Bounds 4x2 with an image of 8x8 give
                // ratios 2 and 4, so the scale doubles and the bounds become 8x4.
                var desiredRatio = Mathf.Min(desiredRatioHeight, desiredRatioWidth);

                transform.localScale *=  desiredRatio;
            }
        }
    }
}
