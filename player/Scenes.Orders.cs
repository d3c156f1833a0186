using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// Orders and businesses, the city hall, repairs and timed order sets: their views, the cells of their lists and
    /// the city hall's animator controller (no art).
    /// </summary>
    public static partial class Scenes
    {
        // Loaded by this name by the city hall's cell behaviour.
        const string kCityHallStateMachine = "CityHallStateMachine";
        static readonly string[] kOrdersCTAStates = { "BusinessOrderReadyToDeliver", "CityHallReadyToCollectStateMachineBehaviour",
            "CityHallUpgradeReadyStateMachineBehaviour", "CityHallUpgradeCompleteStateMachineBehaviour", "RawGoodsUpgradeAvailable",
            "RepairOrderSetIdle", "RepairOrderSetReadyToDeliver", "RepairOrderSetReadyToDeliverPartial" };

        static partial void RegisterOrders()
        {
            // The city hall's animator controller: idle, and from there ready to collect its revenue, ready to upgrade
            // or its upgrade complete while the state's flag is set.
            EngineResources.Register(kCityHallStateMachine, () =>
            {
                var cityHall = new RuntimeAnimatorController();
                cityHall.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<CityHallIdleStateMachineBehaviour>());
                var states = new[]
                {
                    new { Name = "ReadyToCollect", Behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance<CityHallReadyToCollectStateMachineBehaviour>() },
                    new { Name = "UpgradeReady", Behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance<CityHallUpgradeReadyStateMachineBehaviour>() },
                    new { Name = "UpgradeComplete", Behaviour = (StateMachineBehaviour)ScriptableObject.CreateInstance<CityHallUpgradeCompleteStateMachineBehaviour>() },
                };
                foreach (var state in states)
                {
                    cityHall.AddParameter(state.Name, AnimatorControllerParameterType.Bool);
                    cityHall.AddPath("Base Layer." + state.Name, state.Behaviour);
                    cityHall.AddTransition("Base Layer.Idle", "Base Layer." + state.Name, state.Name);
                    cityHall.AddTransition("Base Layer." + state.Name, "Base Layer.Idle", state.Name, 0f);
                }
                return cityHall;
            });
        }

        static partial void PoolOrders(Transform pooled)
        {
            // The HUD's city hall button.
            HUDView hud = pooled.GetComponentInChildren<HUDView>(true);
            OrdersButton(hud, "CityHallButton", hud.OnCityHallButtonPressed);

            CityHallDialog().transform.SetParent(pooled, false);
            // The bubbles over the businesses, the city hall and the repairs, by the names the content gives their
            // states (no art), each with the collider it is tapped by: each shown bubble is taken from the pool and goes once hidden.
            foreach (string state in kOrdersCTAStates)
            {
                for (int i = 0; i < 3; i++)
                {
                    new GameObject("CTA" + state, typeof(BoxCollider)).transform.SetParent(pooled, false);
                }
            }
        }

        /// <summary>
        /// The city hall: its details, the next level's requirements and unlocked items, the upgrade's buttons.
        /// </summary>
        static GameObject CityHallDialog()
        {
            var view = OrdersView<CityHallView>("CityHallDialog", typeof(ReusableDialog));
            OrdersButton(view, "_buyUpgradeButton", view.OnBuyUpgradePressed);
            OrdersButton(view, "_upgradeUnavailableButton", view.OnUpgradeInfoPressed);
            OrdersButton(view, "SpeedupButton", view.OnSpeedupPressed);
            OrdersButton(view, "CloseButton", view.OnClosePressed);
            // The next level's items: a list that scrolls to its first.
            SetChildFields(view.UnlockedItemsView, "_collectionView");
            view.UnlockedItemsView.transform.Find("_collectionView").gameObject.AddComponent<ScrollSpatialHandler>();
            return view.gameObject;
        }

        /// <summary>
        /// A view of this part: its wrapper, and each serialized field of the view that holds an object pointing at a
        /// bare child of the field's type.
        /// </summary>
        static T OrdersView<T>(string name, Type wrapper) where T : Component
        {
            var root = new GameObject(name, typeof(RectTransform));
            if (wrapper != null)
            {
                root.AddComponent(wrapper);
            }
            var view = root.AddComponent<T>();
            SetChildFields(view, typeof(T).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(field => field.IsDefined(typeof(SerializeField), false) &&
                                (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType)))
                .Select(field => field.Name).ToArray());
            return view;
        }

        /// <summary>
        /// The view's button of that name (a bare child, made if the view has none), pressed into the handler.
        /// </summary>
        static Button OrdersButton(Component view, string name, UnityAction handler)
        {
            Transform child = view.transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(view.transform, false);
            }
            Button button = child.GetComponent<Button>() ?? child.gameObject.AddComponent<Button>();
            button.onClick.AddPersistentListener(handler);
            return button;
        }
    }
}
