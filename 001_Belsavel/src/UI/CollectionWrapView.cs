using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
	// Collection consists of 2 parts, one is view, and one is data, the data part
	// consists of
	// 1. DataProvider, the main interface to retrieve all the needed data:
	//    how many elements we have and which element prefab will be loaded
	//
	// 2. ElementFactory, element instantiation; a default ElementFactory
	//    component is added when none is attached
	//
	// the collection wrap is based on infinite scrollable list/grid
	//
	[RequireComponent(typeof(ScrollRectWrap))]
	public class CollectionWrapView : MonoBehaviour, ICollectionView
	{
		#region Private members

        private IElementFactory _elementFactory;
		private ScrollRectWrap _scrollRectWrap;
		private ICollectionWrapViewDataProvider _wrapDataProvider;

		private ICollectionViewDataProvider _dataProvider;
        private List<ICollectionViewCallbackSubscriber> _subscribers = new List<ICollectionViewCallbackSubscriber>();

        #endregion

        #region Properties

        public RectTransform Content { get { return _scrollRectWrap.rootContent; } }

        public ICollectionWrapViewDataProvider WrapDataProvider
        {
            get
            {
                return _wrapDataProvider;
            }
            set
            {
                _wrapDataProvider = value;
            }
        }

        void Awake()
        {
            _scrollRectWrap = GetComponent<ScrollRectWrap>();
			_elementFactory = GetComponent<IElementFactory>();

			// fallback to default IElementFactory
			if(_elementFactory == null)
			{
				_elementFactory = gameObject.AddComponent<ElementFactory>();
			}
        }

		public void PageForward()
		{
			_scrollRectWrap.PageForward();
		}

		public void PageBack()
		{
			_scrollRectWrap.PageBack();
		}
		#endregion

		#region ICollectionView implementation

		public ICollectionViewDataProvider DataProvider
		{
			get
			{
				return _dataProvider;
			}
			set
			{
				_dataProvider = value;

				// can be null
				if(_elementFactory != null)
				{
					_elementFactory.DataProvider = _dataProvider;
				}
			}
		}

        public IElementSelector ElementSelector { get; private set; }

        public ICollectionElementCallbackSubscriber ElementCallbackSubscriber { get; set; }

        public void Subscribe(ICollectionViewCallbackSubscriber subscriber)
        {
            _subscribers.Add(subscriber);
        }

        public void Unsubscribe(ICollectionViewCallbackSubscriber subscriber)
        {
            _subscribers.Remove(subscriber);
        }

		public void ReloadData()
		{
            if (DataProvider == null)
            {
                Debug.LogError("CollectionView requires a data provider implementing IDataProvider interface.");
                return;
            }

            if (DataProvider.GetElementsCount() == 0)
			{
				return;
			}
			
			// The pool size can differ from the data count; extra children are destroyed and
			// missing ones loaded.
			int elementsAllocatedCount = _wrapDataProvider.GetAllocatedElementsCount();
			// NOTE. Do not call _dataProvider.GetStartingElementIndex() directly because it can
			// be dynamic
			int startingElementIndex = MathUtils.Wrap(_wrapDataProvider.GetStartingElementIndex(), 0, DataProvider.GetElementsCount());
			
			// Counts reused and loaded elements so completion fires once the whole pool is filled.
			int numHasAllocated = 0;
			for(int i = Content.childCount - 1; i >= elementsAllocatedCount; i--)
			{
				Transform child = Content.GetChild(i);
				Destroy(child.gameObject);
			}
			
			// reuse existing pool
			for(int i = 0; i < Mathf.Min(Content.childCount, elementsAllocatedCount); i++)
			{
				// Modulo repeats data items when the pool is bigger than the data count.
				int index = (startingElementIndex + i) % DataProvider.GetElementsCount();
				GameObject element = Content.GetChild(i).gameObject;
				element.name = index.ToString();
				OnElementShow(index, element);
				numHasAllocated++;
				
				// Inside the loop this fires only on the last reused element; it never fires here
				// if new elements are still to be loaded.
				if(numHasAllocated >= elementsAllocatedCount)
				{
					StartCoroutine(DelayedOnAllocationComplete());
				}
			}
			
			// create new pool
			for(int i = Content.childCount; i < elementsAllocatedCount; i++)
			{
				// Prefab name is taken by pool slot i, not by the wrapped data index.
				string elementName = DataProvider.GetElementName(i);
				int index = (startingElementIndex + i) % DataProvider.GetElementsCount();
				// Loading may finish later, so parent order follows load completion and the name
				// carries the data index.
				_elementFactory.LoadElement(elementName, (loadedElement)=>
				                                        {
					// use index as the element name
					loadedElement.name = index.ToString();
					loadedElement.transform.SetParent(Content, false);
					OnElementShow(index, loadedElement);
					numHasAllocated++;
					
					if(numHasAllocated >= elementsAllocatedCount)
					{
						StartCoroutine(DelayedOnAllocationComplete());
					}
				});
			}
		}

		public void ReloadIndex(int index)
		{
		}

		public void Cleanup()
		{
		}

		#endregion

		#region Private API

		/// <summary>
		/// Runs one frame later so the layout of the new children has been computed before
		/// ScrollRectWrap measures it.
		/// </summary>
		private IEnumerator DelayedOnAllocationComplete()
		{
			// wait one frame
			yield return null;

			// Need to call initialize first to make sure that the ScrollRectWrap is
			// ready to return an accurate state from its methods
			_scrollRectWrap.Initialize(DataProvider.GetElementsCount(), _wrapDataProvider.GetStartingElementIndex());

			for(int subscriberIndex = 0; subscriberIndex < _subscribers.Count; ++subscriberIndex)
			{
				_subscribers[subscriberIndex].OnCollectionLayoutComplete(this);
			}
		}

		#endregion

		#region IElementVisibilityDetectorCallbackSubscriber

		public void OnElementHide(int elementId, GameObject element)
		{
            // Assumes element is not null; a missing component is tolerated.
            CleanupElementComponent(element.GetComponent<ICollectionViewElement>(), elementId);
		}

		public void OnElementShow(int elementId, GameObject element)
		{
            SetupElementComponent(element.GetComponent<ICollectionViewElement>(), elementId);
		}

		#endregion

		#region Element Component booking

		private void SetupElementComponent(ICollectionViewElement element, int elementId)
		{
			if(element == null)
				return;

			// updated the properties
			element.Index = elementId;

            if(ElementSelector != null)
                ElementSelector.SetupSelectionObject(element as ISelectableElement);

            // NOTE. update DataProvider if you can have multiple CollectionView fed
            // with same DataProvider instance
			if(ElementCallbackSubscriber != null) 
					ElementCallbackSubscriber.OnSetupElement(element);
		}

		private void CleanupElementComponent(ICollectionViewElement element, int elementId)
		{
			if(element == null)
				return;

			// Cleanup runs in reverse order of setup: subscriber first, then selection.
			if(ElementCallbackSubscriber != null) 
					ElementCallbackSubscriber.OnCleanupElement(element);

            if(ElementSelector != null)
                ElementSelector.CleanupSelectionObject(element as ISelectableElement);
		}
		#endregion
	}
}
