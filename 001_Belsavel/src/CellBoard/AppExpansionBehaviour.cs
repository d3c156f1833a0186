/*
 * Drives one expansion area on the board. On setup it sizes a box collider from the area's
 * bounding rectangle and subscribes to the static expansion-started event. A separate overlay
 * object is created lazily on reload, and once the area is added the overlay's animation plays
 * before this object destroys itself. Sign visibility is narrowed so that, while any area is in
 * progress, only the started area shows its sign.
 */
using Belsavel.Core;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;
using EventManager = Belsavel.Events.EventManager;

namespace Belsavel.CellBoard
{
    public class AppExpansionBehaviour : ExpansionBehaviour
    {
        [SerializeField]
        private AppExpansionOverlayBehaviour _expansionOverlayWrapperPrefab = null;
        private AppExpansionOverlayBehaviour _expansionOverlayInstance;

        private const string kFloatingTextPrefab = "FloatingText";

        /// <summary>
        /// Moves the collider centre back half a unit on x and z, so the box lines up with the cell
        /// corner pivot.
        /// </summary>
        private static readonly Vector3 kPivotOffset = new Vector3(-0.5f, 0, -0.5f);

        private AppExpansionMessage AppExpansionMessage
        {
            get { return ExpansionMessage as AppExpansionMessage; }
        }

        private AppBoardExpansionFeatureModel AppFeatureModel
        {
            get { return (AppBoardExpansionFeatureModel)_model; }
        }

        #region ASetup

        /// <summary>
        /// If no overlay prefab is assigned, the area object is destroyed right after setup and the
        /// event subscription is left for OnDestroy to remove.
        /// </summary>
        public override void Setup(int expansionId, BoardExpansionFeatureModel model, IExpansionFeatureListener listener)
        {
            base.Setup(expansionId, model, listener);
            SetupCollider ();
            BoardExpansionFeatureModel.OnExpansionStarted += HandleOnExpansionStarted;
            
            if (_expansionOverlayWrapperPrefab == null)
            {
                GameObject.Destroy(this.gameObject);
                return;
            }
        }

        /// <summary>
        /// Needs a BoxCollider on this object. For example, a 4 by 3 bounding rect gives a collider
        /// size of (4, 0.3, 3) centred at (-0.5, 0, -0.5).
        /// </summary>
        public void SetupCollider ()
        {
            BoxCollider box_collider = this.gameObject.GetComponent<BoxCollider> ();
            box_collider.center = kPivotOffset;

            Rect boundingRect = AppExpansionMessage.BaseExpansion.GetBoundingRect ();			
            box_collider.size = new Vector3 (boundingRect.width, 0.3f, boundingRect.height);
        }

        protected override void OnDestroy()
        {
            // The event is static, so without this unsubscription the handler would keep firing on
            // a destroyed behaviour.
            BoardExpansionFeatureModel.OnExpansionStarted -= HandleOnExpansionStarted;
            base.OnDestroy();
        }
        #endregion

        protected override void Reload()
        {
            base.Reload();

            // The overlay is created only once. It is skipped while the user record exists and is
            // NOT_STARTED, but an area with no user record still gets one.
            if (_expansionOverlayInstance == null)
            {
                var userExpansion = _model.UserExpansion(_expansionId);
                if (userExpansion != null && userExpansion.ExpansionState == UserExpansionMessage.UserExpansionState.NOT_STARTED) { return; }

                GameObject overlayObject = GameObject.Instantiate(_expansionOverlayWrapperPrefab.gameObject);
                // Parented at local zero, so the overlay follows this area's position.
                overlayObject.transform.parent = transform;
                overlayObject.transform.localPosition = Vector3.zero;

                _expansionOverlayInstance = overlayObject.GetComponent<AppExpansionOverlayBehaviour>();
                _expansionOverlayInstance.Setup(AppExpansionMessage.BaseExpansion.expansionId, _model);
            }
        }

        protected override bool ShouldShowExpansionSign()
        {
            if (!base.ShouldShowExpansionSign()) { return false; }

            // While some area is started but unfinished, every other area hides its sign.
            if (AppFeatureModel.HasIncompleteExpansion && !AppFeatureModel.IsExpansionStarted(_expansionId))
            {
                return false;
            }

            return true;
        }

        protected override void HandleOnExpansionAdded(int expansionId)
        {
            base.HandleOnExpansionAdded(expansionId);
            // The overlay only exists for areas that got past NOT_STARTED. Its callback destroys
            // this object when the animation ends.
            if (expansionId == _expansionId && _expansionOverlayInstance != null)
            {
                _expansionOverlayInstance.PlayAnimationWithCallback(OnExpansionAnimationComplete);
            }
        }

        void HandleOnExpansionStarted (int expansionId)
        {
            // Starting a different area changes HasIncompleteExpansion, so the other areas reload
            // to refresh their sign and overlay.
            if (expansionId != _expansionId)
            {
                Reload ();
            }
        }

        private void OnObjectTapEnded(InputHandling.TappableObject tappableObject)
        {
            // Only the first aspirational reward decides the response. A POI opens the locked view
            // with a tap sound; any other item shows floating locked text; an area with no rewards
            // just clears the selection.
            if (AppExpansionMessage.AspirationalRewards.Count > 0)
            {
                int itemId = AppExpansionMessage.AspirationalRewards.GetFirst().itemId;
                var item = ItemFactory.LoadById<IAppItem>(itemId);
                if (item.IsPOI)
                {
                    POILockedViewController.Present(new POILockedViewController(item.ItemId), ViewPresentation.Immediate);
                    Singleton<Audio.AudioController>.Instance.PlaySFXForAction("buttonTap");
                }
                else
                {
                    WorldSpaceFloatingTextViewController.Present(new WorldSpaceFloatingTextViewController(kFloatingTextPrefab, base.gameObject.transform.position,
                                                                                                AppSharedStrings.ExpansionLockedPOI));
                }
            }
            else
            {
                Singleton<InputHandling.SelectionManager>.Instance.Deselect();
            }
        }

        private void OnExpansionAnimationComplete()
        {
            GameObject.Destroy(this.gameObject);
        }
    }
}
