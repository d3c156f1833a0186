using System.Reflection;
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Tests
{
    /// <summary>
    /// The engine's part of showing the game's views: the main canvas the game scene holds, and the
    /// views its prefabs hold, built in code and handed to the game's object pool, which PrefabLoader
    /// looks in before loading an asset. A view's serialized fields are set as the prefab sets them.
    /// </summary>
    public static class Views
    {
        /// <summary>
        /// The main canvas: a ViewManager registered under ViewManagerRegistry.MainViewManagerName with
        /// the Snapshotter child the dialogs pause the cameras through and the dialog underlay. The
        /// presentation queue starts.
        /// </summary>
        public static ViewManager MainCanvas()
        {
            var canvas = new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform));
            canvas.SetActive(false);
            var viewManager = canvas.AddComponent<ViewManager>();
            var snapshot = new GameObject("Snapshot", typeof(RectTransform));
            snapshot.transform.SetParent(canvas.transform, false);
            Set(snapshot.AddComponent<Snapshotter>(), "_excludedCameras", new Camera[0]);
            Child<DialogUnderlay>(canvas, "Dialog Underlay").gameObject.SetActive(false);
            canvas.SetActive(true);
            ViewPresentationManager.Instance.Initialize();
            return viewManager;
        }

        /// <summary>
        /// A view as its prefab holds it, pooled under the prefab's name.
        /// </summary>
        public static GameObject Prefab(string name, params System.Type[] components)
        {
            var view = new GameObject(name, typeof(RectTransform));
            view.SetActive(false);
            foreach (System.Type component in components)
            {
                view.AddComponent(component);
            }
            ObjectPoolFactory.GetObjectPool().AddObject(view, name, 1);
            return view;
        }

        public static T Child<T>(GameObject view, string name) where T : Component
        {
            var child = new GameObject(name, typeof(RectTransform));
            child.transform.SetParent(view.transform, false);
            return child.AddComponent<T>();
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static void Click(Button button)
        {
            button.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
        }

        public static void Click(Toggle toggle)
        {
            toggle.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(null));
        }
    }
}
