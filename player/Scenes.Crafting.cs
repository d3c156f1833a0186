using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.InputHandling;
using Belsavel.Items;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The views of crafting, raw goods by train, storage and land expansion (no art): the dialogs and sliders these
    /// jobs open, their list cells, and the HUD's storage and raw goods buttons.
    /// </summary>
    public static partial class Scenes
    {
        // A dialog made with Create is destroyed when it closes, and a list cell when its list reloads: the pool holds
        // this many of each for every time one is shown.
        const int kCraftingCopies = 5;

        // The content's tracks of the train station, each a queue of raw goods, by the names the station loads them by;
        // each stands beside the one before.
        static readonly string[] kTracks = { "entity_2", "TrainTrack2", "TrainTrack3" };

        static partial void RegisterCrafting()
        {
            // A track's animator controller: idle, locked (ready to unlock once it can be), a train on its way, ready to
            // collect.
            EngineResources.Register("RawGoodsEntityStateMachine", () =>
            {
                var track = new RuntimeAnimatorController();
                foreach (string parameter in new[] { "ReadyToCollect", "Locked", "UnlockReady", "Queued" })
                {
                    track.AddParameter(parameter, AnimatorControllerParameterType.Bool);
                }
                track.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<RawGoodsEntityIdleStateMachineBehaviour>());
                track.AddPath("Base Layer.Locked", ScriptableObject.CreateInstance<RawGoodsEntityLockedStateMachineBehaviour>());
                track.AddPath("Base Layer.UnlockReady", ScriptableObject.CreateInstance<RawGoodsEntityUnlockReadyStateMachineBehaviour>());
                track.AddPath("Base Layer.Queued", ScriptableObject.CreateInstance<RawGoodsEntityQueuedStateMachineBehaviour>());
                track.AddPath("Base Layer.ReadyToCollect", ScriptableObject.CreateInstance<RawGoodsEntityReadyStateMachineBehaviour>());
                track.AddTransition("Base Layer.Idle", "Base Layer.UnlockReady", "UnlockReady");
                track.AddTransition("Base Layer.Idle", "Base Layer.Locked", "Locked");
                track.AddTransition("Base Layer.Idle", "Base Layer.Queued", "Queued");
                track.AddTransition("Base Layer.Idle", "Base Layer.ReadyToCollect", "ReadyToCollect");
                track.AddTransition("Base Layer.Locked", "Base Layer.UnlockReady", "UnlockReady");
                track.AddTransition("Base Layer.Locked", "Base Layer.Idle", "Locked", 0f);
                track.AddTransition("Base Layer.UnlockReady", "Base Layer.Idle", "Locked", 0f);
                track.AddTransition("Base Layer.UnlockReady", "Base Layer.Locked", "UnlockReady", 0f);
                track.AddTransition("Base Layer.Queued", "Base Layer.ReadyToCollect", "ReadyToCollect");
                track.AddTransition("Base Layer.Queued", "Base Layer.Idle", "Queued", 0f);
                track.AddTransition("Base Layer.ReadyToCollect", "Base Layer.Idle", "ReadyToCollect", 0f);
                return track;
            });
        }

        static partial void PoolCrafting(Transform pooled)
        {
            // The HUD's buttons of the crafting storage and of the raw goods (the best train slot).
            HUDView hud = pooled.GetComponentInChildren<HUDView>(true);
            Press(new GameObject("CraftingStorageButton", typeof(RectTransform)), hud.OnCraftingStorageButtonPressed).transform.SetParent(hud.transform, false);
            Press(new GameObject("BaseGoodsButton", typeof(RectTransform)), hud.OnBaseGoodsButtonPressed).transform.SetParent(hud.transform, false);

            // The station's tracks, and what choosing raw goods for one opens: its list of trains, their cells and
            // tooltip, the slider of a train on its way.
            for (int i = 0; i < kTracks.Length; i++)
            {
                Track(kTracks[i], i).transform.SetParent(pooled, false);
                // A track's bubbles (ready to unlock, waiting for a train), tapped on their colliders.
                Bubble("CTARawGoodsUnlock").transform.SetParent(pooled, false);
                Bubble("CTARawGoodsEmpty").transform.SetParent(pooled, false);
            }
            RawGoodsDialog().transform.SetParent(pooled, false);
            RawGoodsActiveSlider().transform.SetParent(pooled, false);
            for (int i = 0; i < 5; i++)
            {
                RawGoodsCell().transform.SetParent(pooled, false);
            }

            int items = ItemFactory.GetItems<IAppItem>().Count;
            for (int i = 0; i < kCraftingCopies; i++)
            {
                RawGoodsTooltip().transform.SetParent(pooled, false);
                StorageDialog().transform.SetParent(pooled, false);
                StorageConfirmDiscardDialog().transform.SetParent(pooled, false);
                for (int item = 0; item < items; item++)
                {
                    StorageItemCell().transform.SetParent(pooled, false);
                }
            }
            for (int i = 0; i < 2; i++)
            {
                PartsNeededItemCell("PartsNeededItemNoButtonsCell").transform.SetParent(pooled, false);
            }
        }

        /// <summary>
        /// A track of the train station, the given number of tiles along it: the box it is tapped and selected on, over
        /// the station's, and where its art and its pickups go.
        /// </summary>
        static GameObject Track(string name, int place)
        {
            var track = new GameObject(name);
            track.SetActive(false);
            track.transform.localPosition = new Vector3(place + 0.5f, 0f, 1f);
            track.layer = LayerMask.NameToLayer("TrainStation");
            track.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
            track.AddComponent<SelectableObject>();
            track.AddComponent<RawGoodsProducerEntityBehaviour>();
            Child(track, "Pivot");
            Child(track, CraftingEntityBehaviour.kDooberContainerName);
            return track;
        }

        /// <summary>
        /// The trains a track can take: the rows of their cells (one for an odd, one for an even number of trains), the
        /// track a train is dropped on and its name (no art).
        /// </summary>
        static GameObject RawGoodsDialog()
        {
            GameObject root = Inactive("RawGoodsDialog");
            root.AddComponent<ReusableView>();
            var view = root.AddComponent<RawGoodsView>();
            SetChildFields(view, "_oddPackagesParent", "_evenPackagesParent", "_dropTargetView", "_handDropTarget", "_nameText");
            SetField(view, "_oddPackages", Cells(root.transform.Find("_oddPackagesParent").gameObject, 5));
            SetField(view, "_evenPackages", Cells(root.transform.Find("_evenPackagesParent").gameObject, 4));
            ((RectTransform)root.transform.Find("_dropTargetView")).sizeDelta = new Vector2(400f, 200f);
            return root;
        }

        /// <summary>
        /// A train of raw goods: its picture, backgrounds, amount and time, and the part of it that is dragged (no art).
        /// </summary>
        static GameObject RawGoodsCell()
        {
            GameObject cell = Inactive("RawGoodsCell");
            cell.AddComponent<Animator>();
            SetChildFields(cell.AddComponent<RawGoodsPackageView>(), "_packageImage", "_normalBackgroundImage", "_lockedBackgroundImage",
                "_dragView", "_infoView", "_amountText", "_timeText", "_packageTweenController", "_scalingTweenController",
                "_translationTweenController", "_tweenRectTranslationPoints", "_tweenScale");
            return cell;
        }

        /// <summary>
        /// A train's tooltip: its name, and why it is locked (no art).
        /// </summary>
        static GameObject RawGoodsTooltip()
        {
            GameObject root = Inactive("RawGoodsTooltip");
            root.AddComponent<Tooltip>();
            SetChildFields(root.AddComponent<RawGoodsTooltipView>(), "_itemName", "_lockedText");
            return root;
        }

        /// <summary>
        /// A train on its way: its name, amount, picture, progress and time, and the speed-up's cost (no art).
        /// </summary>
        static GameObject RawGoodsActiveSlider()
        {
            GameObject root = Inactive("RawGoodsActiveSlider");
            root.AddComponent<ReusableView>();
            var view = root.AddComponent<RawGoodsActiveSliderView>();
            SetChildFields(view, "_nameText", "_speedUpCostText", "_quantityText", "_image", "_progressBar", "_progressTimer");
            Press(Child(root, "SpeedUpButton"), view.OnSpeedUpPressed);
            return root;
        }

        /// <summary>
        /// A bubble (CTA) over a cell: the collider it is tapped on (no art).
        /// </summary>
        static GameObject Bubble(string name)
        {
            var bubble = new GameObject(name);
            bubble.SetActive(false);
            bubble.layer = LayerMask.NameToLayer("CTAs");
            BoxCollider box = bubble.AddComponent<BoxCollider>();
            box.size = Vector3.one * 0.4f;
            box.center = Vector3.up * 1.4f;
            return bubble;
        }

        /// <summary>
        /// The given number of places for a list's cells, under the list's object.
        /// </summary>
        static GameObject[] Cells(GameObject list, int count)
        {
            var cells = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                cells[i] = Child(list, "Cell" + i);
            }
            return cells;
        }

        /// <summary>
        /// The crafted goods' storage: its counts, its list of goods, the parts of its next level and the buttons that
        /// buy them, upgrade it and close it (no art). It shows and hides, and plays its upgrade, through its animator.
        /// </summary>
        static GameObject StorageDialog()
        {
            GameObject root = Inactive("StorageDialog");
            root.AddComponent<Dialog>();
            var adapter = ShowHideAnimator(root, "AnimateUpgrade");
            var view = root.AddComponent<StorageView>();
            SetChildFields(view, "_storageTitleText", "_buyAllText", "_upgradeAmountText", "_upgradeAmountIncreaseText", "_collectionView",
                "_buyAllButton", "_upgradeButton", "_upgradeDescriptionContainer", "_partsInfoView", "_partsContainer", "_buttonsGroup");
            SetField(view, "_animatorAdapter", adapter);
            Transform list = root.transform.Find("_collectionView");
            list.gameObject.AddComponent<CollectionView>();
            SetChildFields(list.GetComponent<StorageCollectionView>(), "_layout");
            Press(root.transform.Find("_buyAllButton").gameObject, view.OnBuyAllTapped);
            Press(root.transform.Find("_upgradeButton").gameObject, view.OnUpgradeStorageTapped);
            Press(root.transform.Find("_partsInfoView").gameObject, view.OnPartInfoClicked);
            Press(Child(root, "CloseButton"), view.OnCloseTapped);
            return root;
        }

        /// <summary>
        /// A good of the storage's list: its picture, count and badges, and its discard button (no art).
        /// </summary>
        static GameObject StorageItemCell()
        {
            GameObject cell = Inactive("StorageItemCell");
            var view = cell.AddComponent<StorageCollectionItemView>();
            SetChildFields(view, "_itemImage", "_amountLabel", "_removeButton", "_questBadge", "_orderBadge", "_timedOrderBadge",
                "_worldEventBadge", "_badgeContainer", "_worldEventBadgeImage");
            Press(cell.transform.Find("_removeButton").gameObject, view.OnRemoveItemTapped);
            return cell;
        }

        /// <summary>
        /// The question before goods are thrown away: the good's picture, name and count, discard and close (no art).
        /// </summary>
        static GameObject StorageConfirmDiscardDialog()
        {
            GameObject root = Inactive("StorageConfirmDiscardDialog");
            root.AddComponent<Dialog>();
            var view = root.AddComponent<StorageDiscardView>();
            SetChildFields(view, "_itemImage", "_titeLabel", "_amountLabel");
            Press(Child(root, "DiscardButton"), view.OnDiscardTapped);
            Press(Child(root, "CloseButton"), view.OnClosedTapped);
            return root;
        }

        /// <summary>
        /// A part an upgrade or a craft needs: its picture, count and states (no art).
        /// </summary>
        static GameObject PartsNeededItemCell(string name)
        {
            GameObject cell = Inactive(name);
            SetChildFields(cell.AddComponent<PartsNeededItemView>(), "_itemImage", "_quantityLabel", "_lockedLabel", "_completedImage",
                "_getMoreView", "_craftView", "_lockedContainer", "_normalContainer", "_timeLabel", "_hasIngredientBackground",
                "_needsIngredientBackground", "_timeContainer");
            return cell;
        }

        /// <summary>
        /// A view's root, kept inactive while its fields are set: its components wake once the pool hands it out.
        /// </summary>
        static GameObject Inactive(string name)
        {
            var root = new GameObject(name, typeof(RectTransform));
            root.SetActive(false);
            return root;
        }

        static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(parent.transform, false);
            return child;
        }

        /// <summary>
        /// A button on the object, calling the handler its view names.
        /// </summary>
        static GameObject Press(GameObject target, UnityAction handler)
        {
            (target.GetComponent<Button>() ?? target.AddComponent<Button>()).onClick.AddPersistentListener(handler);
            return target;
        }

        /// <summary>
        /// The animator a view shows and hides by (AnimatorShowHideDelegate): shown once its show trigger is taken,
        /// hidden once its hide trigger is; each of the view's own triggers plays a state of that name and returns to
        /// idle.
        /// </summary>
        static AnimatorStateMachineAdapter ShowHideAnimator(GameObject root, params string[] triggers)
        {
            var states = new RuntimeAnimatorController();
            states.AddPath("Base Layer.Hidden");
            states.AddPath("Base Layer.Show");
            states.AddPath("Base Layer.Idle");
            states.AddPath("Base Layer.Hide");
            foreach (string trigger in new[] { "ViewShouldShow", "ViewShouldHide" })
            {
                states.AddParameter(trigger, AnimatorControllerParameterType.Trigger);
            }
            states.AddTransition(null, "Base Layer.Show", "ViewShouldShow");
            states.AddTransition("Base Layer.Show", "Base Layer.Idle", "ViewShouldShow", 0f);
            states.AddTransition(null, "Base Layer.Hide", "ViewShouldHide");
            states.AddTransition("Base Layer.Hide", "Base Layer.Hidden", "ViewShouldHide", 0f);
            foreach (string trigger in triggers)
            {
                states.AddParameter(trigger, AnimatorControllerParameterType.Trigger);
                states.AddPath("Base Layer." + trigger);
                states.AddTransition(null, "Base Layer." + trigger, trigger);
                states.AddTransition("Base Layer." + trigger, "Base Layer.Idle", trigger, 0f);
            }
            var adapter = root.AddComponent<AnimatorStateMachineAdapter>();
            root.GetComponent<Animator>().runtimeAnimatorController = states;
            return adapter;
        }
    }
}
