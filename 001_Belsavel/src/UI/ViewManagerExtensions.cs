/*
 * Creates, reuses and positions UI views under a ViewManager's canvas, returning a ViewLoadRequest
 * for each request. New views are loaded through PrefabLoader.InstantiateOnObject. When an
 * instance arrives, ManageInstantiation registers it with the manager and runs the caller's
 * callback 0.1 seconds later; it also stores a cancel step that detaches, unmanages and destroys
 * the view. Reused views come from a lazily created per-manager recycler or from an existing
 * child, and are managed and handed to the callback at once with no delay. The positioning
 * variants wrap the callback so the view is placed at a world or screen point just before the
 * caller receives it.
 */
using System;
using System.Collections;
using System.Text;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public static class ViewManagerExtensions
	{
		#region GameObject Creation and Destruction

		/// <summary>
		/// Receives the ComponentType found on the view, or the view GameObject itself in the
		/// non-generic overloads.
		/// </summary>
		public delegate void PostViewCreationCallback<ComponentType>(ComponentType component);

		/// <summary>
		/// PrefabLoadRequest is taken from InstantiateOnObject. ViewManagementRequest is filled in
		/// by the completion lambda when the instance arrives.
		/// </summary>
		public static ViewLoadRequest Create<ComponentType>(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				// The lambda captures viewLoadRequest, so the management request lands on the same
				// object returned to the caller.
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
			});
			return viewLoadRequest;
		}

		/// <summary>
		/// Same flow as the generic overload, but the callback receives the view GameObject.
		/// </summary>
		public static ViewLoadRequest Create(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, callback);
			});
			return viewLoadRequest;
		}

		public static ViewLoadRequest CreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				// Positioning runs inside the delayed callback. The view sits at its prefab
				// position through the 0.1-second delay and is moved just before callback runs.
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, new ViewManagerExtensions.PostViewCreationCallback<ComponentType>((ComponentType component) =>
				{
					ViewManagerExtensions.SetWorldPoint(viewManager.transform as RectTransform, viewInstance, worldPoint);
					callback(component);
				}));
			});
			return viewLoadRequest;
		}

		public static ViewLoadRequest CreateAtWorldPoint(this ViewManager viewManager, string prefabName, Vector3 worldPoint, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, new ViewManagerExtensions.PostViewCreationCallback<GameObject>((GameObject instance) =>
				{
					// Same delayed positioning as the generic overload, applied to the instance
					// passed to the wrapper.
					ViewManagerExtensions.SetWorldPoint(viewManager.transform as RectTransform, instance, worldPoint);
					callback(instance);
				}));
			});
			return viewLoadRequest;
		}

		public static ViewLoadRequest CreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, new ViewManagerExtensions.PostViewCreationCallback<ComponentType>((ComponentType component) =>
				{
					// screenPoint is used as given, in screen pixels; unlike the world-point path,
					// there is no Camera.main projection.
					ViewManagerExtensions.SetScreenPoint(viewManager.transform as RectTransform, viewInstance, screenPoint);
					callback(component);
				}));
			});
			return viewLoadRequest;
		}

		public static ViewLoadRequest CreateAtScreenPoint(this ViewManager viewManager, string prefabName, Vector3 screenPoint, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			ViewLoadRequest viewLoadRequest = ViewManagerExtensions.MakeViewLoadRequest(prefabName);
			viewLoadRequest.PrefabLoadRequest = PrefabLoader.InstantiateOnObject(viewManager.gameObject,
				prefabName,
				viewInstance =>
			{
				viewLoadRequest.ViewManagementRequest = viewManager.ManageInstantiation(viewInstance, prefabName, new ViewManagerExtensions.PostViewCreationCallback<GameObject>((GameObject instance) =>
				{
					ViewManagerExtensions.SetScreenPoint(viewManager.transform as RectTransform, instance, screenPoint);
					callback(instance);
				}));
			});
			return viewLoadRequest;
		}

		public static ViewLoadRequest ReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			// Uses the prefab name as the reuse identifier, so views stored under that name are
			// picked up.
			return viewManager.ReuseOrCreate<ComponentType>(prefabName, prefabName, callback);
		}

		public static ViewLoadRequest ReuseOrCreate(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			// If the recycler holds an element under prefabName, it is managed and the callback
			// runs before this returns. Otherwise creation is asynchronous, and the callback comes
			// after loading plus the 0.1-second delay.
			var localElementRecycler = viewManager.GetRecycler();
			GameObject reusableElement = localElementRecycler.GetReusableElement(prefabName);
			ViewLoadRequest result;
			if (reusableElement == null)
			{
				result = viewManager.Create(prefabName, callback);
			}
			else
			{
				result = viewManager.ManageReuse(reusableElement, prefabName, callback);
			}
			return result;
		}

		public static ViewLoadRequest ReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, string reuseIdentifier, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			var localElementRecycler = viewManager.GetRecycler();
			// reuseIdentifier selects the pool entry. prefabName is still what gets loaded and the
			// name the view is managed under.
			GameObject reusableElement = localElementRecycler.GetReusableElement(reuseIdentifier);
			ViewLoadRequest result;
			if (reusableElement == null)
			{
				result = viewManager.Create(prefabName, callback);
			}
			else
			{
				result = viewManager.ManageReuse(reusableElement, prefabName, callback);
			}
			return result;
		}

		public static ViewLoadRequest ReuseOrCreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			return viewManager.ReuseOrCreateAtWorldPoint<ComponentType>(prefabName, worldPoint, prefabName, callback);
		}

		public static ViewLoadRequest ReuseOrCreateAtWorldPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 worldPoint, string reuseIdentifier, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			var localElementRecycler = viewManager.GetRecycler();
			GameObject reusedView = localElementRecycler.GetReusableElement(reuseIdentifier);
			ViewLoadRequest result;
			if (reusedView == null)
			{
				ViewLoadRequest viewLoadRequest = viewManager.CreateAtWorldPoint(prefabName, worldPoint, callback);
				result = viewLoadRequest;
			}
			else
			{
				// A reused view is positioned and handed to the callback before this method
				// returns.
				ViewLoadRequest viewLoadRequest2 = viewManager.ManageReuse(reusedView, prefabName, new ViewManagerExtensions.PostViewCreationCallback<ComponentType>((ComponentType component) =>
				{
					ViewManagerExtensions.SetWorldPoint(viewManager.transform as RectTransform, reusedView, worldPoint);
					callback(component);
				}));
				result = viewLoadRequest2;
			}
			return result;
		}

		public static ViewLoadRequest ReuseOrCreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			return viewManager.ReuseOrCreateAtScreenPoint<ComponentType>(prefabName, screenPoint, prefabName, callback);
		}

		public static ViewLoadRequest ReuseOrCreateAtScreenPoint<ComponentType>(this ViewManager viewManager, string prefabName, Vector3 screenPoint, string reuseIdentifier, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			var localElementRecycler = viewManager.GetRecycler();
			GameObject reusedView = localElementRecycler.GetReusableElement(reuseIdentifier);
			ViewLoadRequest result;
			if (reusedView == null)
			{
				ViewLoadRequest viewLoadRequest = viewManager.CreateAtScreenPoint(prefabName, screenPoint, callback);
				result = viewLoadRequest;
			}
			else
			{
				ViewLoadRequest viewLoadRequest2 = viewManager.ManageReuse(reusedView, prefabName, new ViewManagerExtensions.PostViewCreationCallback<ComponentType>((ComponentType component) =>
				{
					// As in the world-point variant, the reused view is placed synchronously
					// before the callback runs.
					ViewManagerExtensions.SetScreenPoint(viewManager.transform as RectTransform, reusedView, screenPoint);
					callback(component);
				}));
				result = viewLoadRequest2;
			}
			return result;
		}

		public static void StoreForReuse(this ViewManager viewManager, GameObject viewForReuse, string reuseIdentifier)
		{
			var localElementRecycler = viewManager.GetRecycler();
			// The recycler is created on first use, so storing works on a manager that never had
			// one.
			localElementRecycler.StoreElementForReuse(viewForReuse, reuseIdentifier);
		}

		public static ViewLoadRequest FindOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			// Looks for an instance already under the manager by prefab name and re-manages it
			// instead of loading a second copy.
			GameObject childInstance = viewManager.GetChildInstance(prefabName);
			ViewLoadRequest result;
			if (childInstance == null)
			{
				result = viewManager.Create(prefabName, callback);
			}
			else
			{
				result = viewManager.ManageReuse(childInstance, prefabName, callback);
			}
			return result;
		}

		public static ViewLoadRequest FindReuseOrCreate<ComponentType>(this ViewManager viewManager, string prefabName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			// Order of preference: an existing child, then a recycled element under prefabName,
			// then a new load. Only the last path is asynchronous.
			GameObject gameObject = viewManager.GetChildInstance(prefabName);
            IElementRecycler recycler;
			if (gameObject == null)
			{
				recycler = viewManager.GetRecycler();
				gameObject = recycler.GetReusableElement(prefabName);
				if (gameObject == null)
				{
					return viewManager.Create(prefabName, callback);
				}
			}
			return viewManager.ManageReuse(gameObject, prefabName, callback);
		}

		public static void ClearReusableViewPool(this ViewManager viewManager)
		{
			// A null manager does nothing.
			if (viewManager == null)
			{
				return;
			}
			// GetRecycler adds a recycler and its container when none exists, so this call can
			// create an empty pool just to clear it.
			var localElementRecycler = viewManager.GetRecycler();
			if (localElementRecycler != null)
			{
				localElementRecycler.ClearAllReusableElements();
			}
		}

		public static string GetAllActiveViewNames(this ViewManager viewManager)
		{
			if (viewManager == null)
			{
				return null;
			}
			var attachedViews = viewManager.GetAttachedViews();
			// Returns null, not an empty string, when there is no manager or no attached view.
			if (attachedViews == null || attachedViews.Length <= 0)
			{
				return null;
			}
			StringBuilder result = new StringBuilder();
			for (int i = 0; i < attachedViews.Length; i++)
			{
				if (i > 0)
				{
					result.Append(", ");
				}
				// Names are joined with a comma and a space: views named Shop and Bag give "Shop,
				// Bag".
				result.Append(attachedViews[i].name);
			}
			return result.ToString();
		}

		/// <summary>
		/// Projects targetPoint to screen space through Camera.main, then back onto the canvas
		/// plane through the canvas's worldCamera. canvasRect must carry a Canvas component.
		/// </summary>
		static Vector3 GetWorldPoint(RectTransform canvasRect, Vector3 targetPoint) {
			Canvas canvas = canvasRect.GetComponent<Canvas>();
		
			// target point in screen space
			Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, targetPoint);
		
			// convert to canvas view point
			Vector3 result;
			RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, screenPoint, canvas.worldCamera, out result);
			return result;
		}

		static void SetWorldPoint(RectTransform canvasRect, GameObject viewInstance, Vector3 worldPoint)
		{
			Canvas canvas = canvasRect.GetComponent<Canvas>();

			// target point in screen space
			Vector2 screenPoint = RectTransformUtility.WorldToScreenPoint(Camera.main, worldPoint);
			RectTransform instanceTransform = viewInstance.GetComponent<RectTransform>();

			// set world position
			Vector3 result;
			// The position is written only when the screen point maps onto the canvas plane;
			// otherwise the view keeps its current position.
			if(RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, screenPoint, canvas.worldCamera, out result))
			{
				instanceTransform.position = result;
			}
		}

		/// <summary>
		/// Returns the point on the manager's canvas that lies over worldPoint as seen by
		/// Camera.main.
		/// </summary>
		public static Vector3 ViewPositionFromWorldPosition(this ViewManager viewManager, Vector3 worldPoint) {
			return GetWorldPoint(viewManager.transform as RectTransform, worldPoint);
		}

		/// <summary>
		/// Needs a Canvas on the manager's GameObject. Its worldCamera is passed to the
		/// RectTransform ScreenRectMax extension.
		/// </summary>
		public static Vector2 ScreenRectMax(this ViewManager viewManager, RectTransform rectTransform) {
			Canvas canvas = viewManager.GetComponent<Canvas>();
			return rectTransform.ScreenRectMax(canvas.worldCamera);
		}

		public static Vector2 ScreenRectMin(this ViewManager viewManager, RectTransform rectTransform) {
			Canvas canvas = viewManager.GetComponent<Canvas>();
			return rectTransform.ScreenRectMin(canvas.worldCamera);
		}

		/// <summary>
		/// The Vector3 screenPoint is converted to Vector2 for the call, which drops z.
		/// </summary>
		static void SetScreenPoint(RectTransform canvasRect, GameObject viewInstance, Vector3 screenPoint)
		{
			Canvas canvas = canvasRect.GetComponent<Canvas>();
			RectTransform instanceTransform = viewInstance.GetComponent<RectTransform>();

			Vector3 result;
			if(RectTransformUtility.ScreenPointToWorldPointInRectangle(canvasRect, screenPoint, canvas.worldCamera, out result))
			{
				instanceTransform.position = result;
			}
		}

		static ViewLoadRequest MakeViewLoadRequest(string prefabName)
		{
			// Every request, reuse included, is reported to UITrackingManager by prefab name
			// before anything is loaded.
			Singleton<UITrackingManager>.Instance.OnViewLoadRequested (prefabName);
			return new ViewLoadRequest();
		}

		static IElementRecycler GetRecycler(this ViewManager viewManager)
		{
			// Created lazily: an ElementRecycler component is added to the manager and given a new
			// child RectTransform named ReusableElements as its container.
			IElementRecycler elementRecycler = viewManager.GetComponent<IElementRecycler>();
			if (elementRecycler == null)
			{
				elementRecycler = viewManager.gameObject.AddComponent<ElementRecycler>();
				RectTransform componentRecycleContainerTransform = new GameObject("ReusableElements", new Type[]
				{
					typeof (RectTransform)
				}).GetComponent<RectTransform>();
				// The container is inactive, so anything placed under it is inactive in the
				// hierarchy whatever its own active flag.
				componentRecycleContainerTransform.gameObject.SetActive(false);
				// With worldPositionStays false, the container keeps its local position, rotation
				// and scale under the manager.
				componentRecycleContainerTransform.transform.SetParent(viewManager.transform, false);
				elementRecycler.ReusableElementsContainer = componentRecycleContainerTransform;
			}
			return elementRecycler;
		}

		static DelayCallbackRequest ManageInstantiation<ComponentType>(this ViewManager viewManager, GameObject viewInstance, string instanceName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			DelayCallbackRequest delayCallbackRequest = new DelayCallbackRequest();
			// A null instance yields a request with neither a delay coroutine nor a cancel
			// callback.
			if (viewInstance != null)
			{
				viewManager.ManageView(viewInstance, instanceName);
				Singleton<UITrackingManager>.Instance.OnManagedInstantiation (viewInstance);
				delayCallbackRequest.DelayCallback = CoroutineHelper.StartCoroutine(ViewManagerExtensions.DelayCallback(delegate
				{
					// Unity's == null is also true for a destroyed object, so a view destroyed
					// during the delay skips the callback.
					if (viewInstance == null)
					{
						return;
					}
					// GetComponent returns null if the view has no ComponentType, and the callback
					// then receives null.
					ComponentType component = viewInstance.GetComponent<ComponentType>();
					callback(component);
				}), null, false);
				// Cancelling undoes the steps above: the view is detached, unmanaged and
				// destroyed. A view that is already destroyed is left alone.
				delayCallbackRequest.OnCancelCallback = delegate
				{
					if (viewInstance == null)
					{
						return;
					}
					viewManager.DetachView(viewInstance);
					viewManager.UnmanageView(viewInstance);
					UnityEngine.GameObject.Destroy(viewInstance);
				};
			}
			return delayCallbackRequest;
		}

		static DelayCallbackRequest ManageInstantiation(this ViewManager viewManager, GameObject viewInstance, string instanceName, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			DelayCallbackRequest delayCallbackRequest = new DelayCallbackRequest();
			if (viewInstance != null)
			{
				viewManager.ManageView(viewInstance, instanceName);
				Singleton<UITrackingManager>.Instance.OnManagedInstantiation (viewInstance);
				delayCallbackRequest.DelayCallback = CoroutineHelper.StartCoroutine(ViewManagerExtensions.DelayCallback(delegate
				{
					if (viewInstance == null)
					{
						return;
					}
					callback(viewInstance);
				}), null, false);
				delayCallbackRequest.OnCancelCallback = delegate
				{
					if (viewInstance == null)
					{
						return;
					}
					viewManager.DetachView(viewInstance);
					viewManager.UnmanageView(viewInstance);
					UnityEngine.GameObject.Destroy(viewInstance);

				};
			}
			return delayCallbackRequest;
		}

		static IEnumerator DelayCallback(Action delayedAction)
		{
			// WaitForSeconds uses scaled time, so with Time.timeScale at 0 the callback waits
			// until time resumes.
			yield return new WaitForSeconds(0.1f);
			delayedAction();
			yield break;
		}

		static ViewLoadRequest ManageReuse<ComponentType>(this ViewManager viewManager, GameObject viewInstance, string instanceName, ViewManagerExtensions.PostViewCreationCallback<ComponentType> callback)
			where ComponentType : MonoBehaviour
		{
			// Reuse still creates and reports a ViewLoadRequest, but it assigns neither
			// PrefabLoadRequest nor ViewManagementRequest.
			ViewLoadRequest result = ViewManagerExtensions.MakeViewLoadRequest(instanceName);
			viewManager.ManageView(viewInstance, instanceName);
			ComponentType component = viewInstance.GetComponent<ComponentType>();
			// The callback runs synchronously here, without the 0.1-second delay and without the
			// destroyed-view check the delayed path makes.
			callback(component);
			return result;
		}

		static ViewLoadRequest ManageReuse(this ViewManager viewManager, GameObject viewInstance, string instanceName, ViewManagerExtensions.PostViewCreationCallback<GameObject> callback)
		{
			ViewLoadRequest result = ViewManagerExtensions.MakeViewLoadRequest(instanceName);
			viewManager.ManageView(viewInstance, instanceName);
			callback(viewInstance);
			return result;
		}

		#endregion
	}
}
