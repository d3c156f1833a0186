using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.Game.Items;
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

        static partial void RegisterCrafting()
        {
        }

        static partial void PoolCrafting(Transform pooled)
        {
            // The HUD's buttons of the crafting storage and of the raw goods (the best train slot).
            HUDView hud = pooled.GetComponentInChildren<HUDView>(true);
            Press(new GameObject("CraftingStorageButton", typeof(RectTransform)), hud.OnCraftingStorageButtonPressed).transform.SetParent(hud.transform, false);
            Press(new GameObject("BaseGoodsButton", typeof(RectTransform)), hud.OnBaseGoodsButtonPressed).transform.SetParent(hud.transform, false);

            int items = ItemFactory.GetItems<IAppItem>().Count;
            for (int i = 0; i < kCraftingCopies; i++)
            {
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
            Press(cell, view.OnItemTapped);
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
