/*
 * Builds the settings for a reward icon that flies from where the reward was earned to its
 * on-screen target, and opens a storage slider or a repair order slider for some item rewards
 * along the way. Each public MakeConfig overload turns its source (a UI rect, world bounds, or a
 * world point) into a position on the UI canvas and an optional start size. MakeConfigInternal
 * then asks the target factory for the destination and fills in the prefab, image, text, positions
 * and sizes. A null reward, a null rect, or an invalid target yields the shared
 * NullFlyingObjectConfig.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class AppFlyingObjectConfigFactory : IFlyingObjectConfigFactory
    {
        #region implemented abstract members of FlyingObjectConfigFactory

        public const string kDefaultPrefabName = "FloatingTextHUDFlyingObject";
        public const string kPartDropPrefabName = "FloatingTextPartDropHUDFlyingObject";

        public IFlyingObjectConfig MakeConfig(IReward reward, RectTransform source)
        {
            if (reward == null || source == null) {
                return NullFlyingObjectConfig.Instance;
            }

            var size = source.sizeDelta;
            var uiCamera = CameraUtils.GetCameraByName("UI");
            // When anchorMin equals anchorMax, sizeDelta is the rect's real size. When the anchors
            // differ, sizeDelta is only the offset from the anchor span, so the size is measured
            // from the rect's on-screen extent through the UI camera instead.
            if (source.anchorMax != source.anchorMin) {
                var screenRect = RectTransformExtensions.GetScreenRect(source, uiCamera);
                size = screenRect.size;
            }

            return MakeConfigInternal(reward, source.position, size);
        }

        public IFlyingObjectConfig MakeConfig(IReward reward, Vector3 worldPosition, Bounds bounds)
        {
            if (reward == null) {
                return NullFlyingObjectConfig.Instance;
            }

            var uiCanvas = ViewManagerRegistry.MainViewManager.GetComponent<Canvas>();

            // Projects the world bounds to a rectangle in screen pixels.
            var screenRect = bounds.GetScreenRect();
            var uiWorldPosition = uiCanvas.GetUIWorldPoint(worldPosition);
            // Dividing pixels by the canvas scale factor gives canvas units: a 200 by 100 pixel
            // rect on a canvas scaled by 2 gives a start size of 100 by 50.
            var screenRatio = new Vector2(screenRect.width / uiCanvas.scaleFactor, screenRect.height / uiCanvas.scaleFactor);

            return MakeConfigInternal(reward, uiWorldPosition, screenRatio);
        }

        public IFlyingObjectConfig MakeConfig(IReward reward, Vector3 worldPosition, Vector2? size = null)
        {
            if (reward == null) {
                return NullFlyingObjectConfig.Instance;
            }

            var uiCanvas = ViewManagerRegistry.MainViewManager.GetComponent<Canvas>();

            var uiWorldPosition = uiCanvas.GetUIWorldPoint(worldPosition);

            // A null size is passed through and leaves the config's start size unset.
            return MakeConfigInternal(reward, uiWorldPosition, size);
        }

        void PresentStorageSlider(int itemId)
        {
            var sliderName = "StorageSliderViewController";
            // If a slider is already registered under this name, it is kept and only its dismissal
            // is reset rather than presenting another. Otherwise a new slider is built for the
            // storage cell that matches this item's storage type.
            if (!Registry<StorageSliderViewController>.Instance.HasObject(sliderName)) {
                IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
                var storageType = BoardStorageManager.Instance.GetStorageTypeForItem(item.ItemId);

                var storageSlider = new StorageSliderViewController(BoardStorageManager.Instance.GetStorageCellForType(storageType));
                StorageSliderViewController.Present(storageSlider, ViewPresentation.Immediate);
            }
            else {
                var slider = Registry<StorageSliderViewController>.Instance.NamedObject(sliderName);
                slider.ResetDismiss();
            }
        }

        void PresentRepairOrderSetSlider(int itemId)
        {
            var sliderName = "RepairOrderSetRepeatableItemSliderViewController";
            // Same reuse rule as the storage slider, keyed by this slider's name; a new slider is
            // built from the item id.
            if (!Registry<RepairOrderSetRepeatableItemSliderViewController>.Instance.HasObject(sliderName)) {

                var slider = new RepairOrderSetRepeatableItemSliderViewController(itemId);
                RepairOrderSetRepeatableItemSliderViewController.Present(slider, ViewPresentation.Immediate);
            }
            else {
                var slider = Registry<RepairOrderSetRepeatableItemSliderViewController>.Instance.NamedObject(sliderName);
                slider.ResetDismiss();
            }
        }

        #endregion

        #region Private Methods

        IFlyingObjectConfig MakeConfigInternal(IReward reward, Vector3 uiWorldPosition, Vector2? size)
        {
            var target = FlyingObjectTargetFactoryManager.GetFactory().MakeTarget(reward);
            if (!target.IsValid()) {
                return NullFlyingObjectConfig.Instance;
            }

            IFlyingObjectConfig result = null;

            var itemReward = reward as AppItemReward;
            if (itemReward != null) {

                var itemObject = ItemFactory.LoadById<IAppItem>(itemReward.ItemId);

                // A repeatable item of a repair order set opens its slider whether or not the
                // reward was applied.
                if (itemObject.IsRepairOrderSetRepeatableItem) {
                    // Present the repair order set items slider
                    PresentRepairOrderSetSlider(itemReward.ItemId);

                    // For a reward not yet applied, the config starts and ends at the source point
                    // with a zero target size and no text, and the target's position is not used.
                    // An applied reward continues to the common setup below and is aimed at the
                    // target.
                    if (!itemReward.WasApplied()) {
                        result = new FlyingObjectConfig {
                            prefabName = GetPrefabName(reward),
                            imageUrl = reward.DisplayInteractiveSpriteName(),
                            imagePrefabName = reward.DisplayPrefabName(),
                            text = string.Empty,
                            startWorldPosition = uiWorldPosition,
                            targetWorldPosition = uiWorldPosition,
                            startSize = (size != null) ? (Vector3?)size.Value : default(Vector3?),
                            targetSize = Vector3.zero,
                        };
                        return result;
                    }

                } else if (!reward.IsWorldEventReward()) {
                    // A part reward while cameras are running gets a part-drop config that opens
                    // the storage slider only when its second animation starts. In any other case,
                    // such as a part while cameras are paused, the slider opens at once if the
                    // item is not a board item. World event rewards open no slider.
                    if (itemObject.IsPart && !MainCanvasSnapshotter.CamerasPaused) {
                        result = new PartDropFlyingUIObjectConfig {
                            OnSecondAnimationStart = () => {
                                PresentStorageSlider(itemObject.ItemId);
                            }
                        };
                    } else if (!itemObject.IsBoardItem) {
                        PresentStorageSlider(itemObject.ItemId);
                    }
                }
            }

            // Every path that reaches here without a config, including all rewards that are not
            // item rewards, uses a plain FlyingObjectConfig.
            if (result == null) {
                result = new FlyingObjectConfig();
            }
            // The fields are set after creation so that a part-drop config keeps its callback and
            // gets the same values as a plain one.
            result.prefabName = GetPrefabName(reward);
            result.imageUrl = reward.DisplayInteractiveSpriteName();
            result.imagePrefabName = reward.DisplayPrefabName();
            result.text = reward.DisplayText();
            result.startWorldPosition = uiWorldPosition;
            result.targetWorldPosition = target.Position;
            // A null size leaves startSize null; otherwise the 2D size becomes a Vector3 with zero
            // depth.
            result.startSize = (size != null) ? (Vector3?)size.Value : default(Vector3?);
            result.targetSize = target.Size;

            return result;
        }

        string GetPrefabName(IReward reward)
        {
            // only item rewards for parts use the PartDrop prefab name. all other
            // rewards use the default.

            string prefabName = kDefaultPrefabName;
            var itemReward = reward as ItemReward;
            if (itemReward != null) {
                var itemObject = ItemFactory.LoadById<IAppItem>(itemReward.ItemId);
                if (itemObject.IsPart) {
                    prefabName = kPartDropPrefabName;
                }
            }

            return prefabName;
        }
        #endregion
    }
}
