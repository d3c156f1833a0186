/*
 * A component that keeps views as its direct children. A child's active state means "attached",
 * and its sibling order gives depth, with the last child counted as top. ManageView parents a view
 * here inactive. AttachView activates it, DetachView adds a DelayedDeactivate component, and
 * UnmanageView unparents it. Overloads taking a name find the child through GetChildInstance and
 * forward to the GameObject overloads. Awake and OnDestroy register and unregister the manager
 * with ViewManagerRegistry.
 */
namespace Belsavel.UI
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class ViewManager : MonoBehaviour
	{
		/// <summary>
		/// Looks only at the immediate parent, not further ancestors. When that parent has no
		/// ViewManager it logs a warning and returns null.
		/// </summary>
		public static ViewManager GetParentViewManager(UnityEngine.Transform childTransform)
		{
			Transform parent = childTransform.parent;
			ViewManager parentViewManager = parent.GetComponent<ViewManager>();
			
			if(parentViewManager == null)
			{
				Debug.LogWarning("No View Manager attached to parent.");
			}
			
			return parentViewManager;
		}
		
		public void ManageView(GameObject viewInstance)
		{
			ManageView(viewInstance, viewInstance.name);
		}
		
		public void ManageView(GameObject viewInstance, String instanceName)
		{
			viewInstance.name = instanceName;
			// A managed view starts inactive, that is detached, until AttachView is called.
			viewInstance.SetActive(false);
			
			// SetParent with worldPositionStays false keeps the local transform values and appends
			// the view as the last child. A view already here is moved last instead, so both paths
			// leave it on top.
			if(viewInstance.transform.parent != transform)
			{
				viewInstance.transform.SetParent(transform, false);
			}
			else
			{
				viewInstance.transform.SetAsLastSibling();
			}
		}
		
		public void AttachView(String instanceName)
		{
			GameObject attachView = GetChildInstance(instanceName);
			
			AttachView(attachView);
		}
		
		public void AttachView(GameObject viewObjectInstance)
		{
			if(viewObjectInstance != null)
			{
				DelayedDeactivate delayedDeactivate = viewObjectInstance.GetComponent<DelayedDeactivate>();
				// Unity's bool conversion is false for a missing or destroyed component. Any
				// DelayedDeactivate left by an earlier DetachView gets Remove called before the
				// view is activated again.
				if(delayedDeactivate)
				{
					delayedDeactivate.Remove();
				}
				
				viewObjectInstance.SetActive(true);
			}
		}
		
		public void DetachView(String instanceName)
		{
			GameObject detachView = GetChildInstance(instanceName);
			
			DetachView(detachView);
		}
		
		public void DetachView(GameObject viewObjectInstance)
		{
			if(viewObjectInstance != null)
			{
				// Nothing is deactivated here; the view is still active when DetachView returns.
				viewObjectInstance.AddComponent<DelayedDeactivate>();
			}
		}
		
		public void UnmanageView(string instanceName)
		{
			GameObject viewObject = GetChildInstance(instanceName);
			UnmanageView(viewObject);
		}
		
		public void UnmanageView(GameObject viewObjectInstance)
		{
			if(viewObjectInstance != null)
			{
				// Moving to the scene root does not change the view's active state.
				viewObjectInstance.transform.SetParent(null, false);
			}
		}
		
		//depth editor
		public void MoveAboveView(String viewToMoveInstanceName, GameObject referenceView)
		{
			GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
			MoveAboveView(viewToMove, referenceView);
		}
		
		public void MoveBelowView(String viewToMoveInstanceName, GameObject referenceView)
		{
			GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
			MoveBelowView(viewToMove, referenceView);
		}
		
		public void MoveToBottom(String viewToMoveInstanceName)
		{
			GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
			MoveToBottom(viewToMove);
		}
		
		public void MoveToTop(String viewToMoveInstanceName)
		{
			GameObject viewToMove = GetChildInstance(viewToMoveInstanceName);
			MoveToTop(viewToMove);
		}
		
		public void MoveAboveView(GameObject viewToMove, GameObject referenceView)
		{
			// Both views must share a parent; otherwise nothing moves.
			if(viewToMove != null && referenceView != null 
				&& viewToMove.transform.parent == referenceView.transform.parent)
			{
				// Moving the view last first means refIndex is read after it has left its old
				// slot. With children A,B,C,D, moving A above C gives B,C,D,A, then C is at index
				// 1 and A goes to 2: B,C,A,D.
				viewToMove.transform.SetAsLastSibling();
				
				int refIndex = referenceView.transform.GetSiblingIndex();
				viewToMove.transform.SetSiblingIndex(refIndex + 1);
			}
		}
		
		public void MoveBelowView(GameObject viewToMove, GameObject referenceView)
		{
			if (viewToMove != null && referenceView != null
			    && viewToMove.transform.parent == referenceView.transform.parent)
			{
				viewToMove.transform.SetAsLastSibling();
				
				int refIndex = referenceView.transform.GetSiblingIndex();
				// Same approach: with A,B,C,D, moving A below C gives B,C,D,A, then A takes C's
				// index 1: B,A,C,D.
				viewToMove.transform.SetSiblingIndex(refIndex);
			}
		}
		
		public void MoveToBottom(GameObject viewToMove)
		{
			// The first child is the bottom, matching IsBottomView.
			viewToMove.transform.SetAsFirstSibling();
		}
		
		public void MoveToTop(GameObject viewToMove)
		{
			viewToMove.transform.SetAsLastSibling();
		}

		public T[] GetViewComponents<T>()
		{
			List<T> viewComponents = this.GetViewComponentsList<T>();
			return(viewComponents.ToArray());
		}

		public List<T> GetViewComponentsList<T>()
		{
			List<T> viewComponents = new List<T>();

			foreach (Transform childTransform in transform)
			{
                T component = childTransform.gameObject.GetComponent<T>();
				// Only direct children are checked, one component each. activeInHierarchy also
				// needs this manager's own object to be active, so an inactive manager yields an
				// empty list.
				if (component != null && (component as MonoBehaviour).gameObject.activeInHierarchy)
				{
					viewComponents.Add(component);
				}
			}

			return viewComponents;
		}

		public GameObject[] GetAttachedViews()
		{
			List<GameObject> attachedViews = new List<GameObject>();

			foreach(Transform childTransform in transform)
			{
				// Like GetViewComponentsList, this returns nothing while the manager itself is
				// inactive.
				if (childTransform.gameObject.activeInHierarchy)
				{
					attachedViews.Add(childTransform.gameObject);
				}
			}

			return(attachedViews.ToArray());
		}

		public bool IsViewAttached(GameObject viewObjectInstance)
		{
			// activeSelf ignores parents. A view can count as attached here yet be missing from
			// GetAttachedViews when the manager is inactive.
			return(viewObjectInstance.activeSelf);
		}

        public bool IsTopView(GameObject view)
        {
            int viewCount = transform.childCount;
            if (viewCount == 0)
            {
                return false;
            }

            // Compares Transform references, so a view under another parent gives false.
            return (transform.GetChild(viewCount - 1) == view.transform);
        }

        public bool IsBottomView(GameObject view)
        {
            int viewCount = transform.childCount;
            if (viewCount == 0)
            {
                return (false);
            }

            return (transform.GetChild(0) == view.transform);
        }

		// Unity messages

		private void Awake()
		{
			ViewManagerRegistry.Register(this);
		}

		private void OnDestroy()
		{
			ViewManagerRegistry.Unregister(this);
		}
		
		/// <summary>
		/// Returns the first direct child whose name matches exactly, or null. With duplicate
		/// names, the later children cannot be reached by name.
		/// </summary>
		public GameObject GetChildInstance(String instanceName)
		{
			foreach (Transform childTransform in transform)
			{	
				if (childTransform.name == instanceName)
                {
                    return childTransform.gameObject;
                }
			}
			
			return null;
		}
	}
}
