using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI
{
	// A collection that holds one element per data index, in index order, under its elements
	// container (the scroll rect's content when none is set). The parts it uses:
	// 1. DataProvider: how many elements there are, the prefab of each and its size
	// 2. ElementFactory: element instantiation; a default ElementFactory component is added when
	//    none is attached; its stand-in holds an element's place while the element loads
	// 3. optional components beside it: an IElementSelector and an ICollectionSpatialHandler
	public class CollectionView : MonoBehaviour, ICollectionView
	{
		#region Private members

		[SerializeField] private RectTransform _elementsContainer;

		private IElementFactory _elementFactory;
		private ICollectionViewDataProvider _dataProvider;
		private List<ICollectionViewCallbackSubscriber> _subscribers = new List<ICollectionViewCallbackSubscriber>();

		// The element or stand-in of each index, and which load each index waits for; a load that
		// is not the one waited for any more (the data was reloaded since) is thrown away.
		private GameObject[] _elements = new GameObject[0];
		private int[] _loadTokens = new int[0];
		private int _lastLoadToken;
		private HashSet<int> _pendingIndices = new HashSet<int>();
		// Asked for while the collection was inactive, where no element can load (a loader on an
		// inactive object fails at once): loaded once it is enabled.
		private List<int> _deferredIndices = new List<int>();

		#endregion

		#region Properties

		private RectTransform ElementsContainer
		{
			get
			{
				if(_elementsContainer == null)
				{
					ScrollRect scrollRect = GetComponent<ScrollRect>();
					_elementsContainer = (scrollRect != null && scrollRect.content != null) ? scrollRect.content : transform as RectTransform;
				}
				return _elementsContainer;
			}
		}

		public ICollectionSpatialHandler SpatialHandler { get; private set; }

		#endregion

		void Awake()
		{
			_elementFactory = GetComponent<IElementFactory>();

			// fallback to default IElementFactory
			if(_elementFactory == null)
			{
				_elementFactory = gameObject.AddComponent<ElementFactory>();
			}

			ElementSelector = GetComponent<IElementSelector>();
			if(ElementSelector != null)
			{
				ElementSelector.ElementsContainer = ElementsContainer;
			}

			SpatialHandler = GetComponent<ICollectionSpatialHandler>();
		}

		void OnEnable()
		{
			List<int> deferred = _deferredIndices;
			_deferredIndices = new List<int>();
			foreach(int index in deferred)
			{
				LoadElement(index);
			}
		}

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

				if(_elementFactory != null)
				{
					_elementFactory.DataProvider = _dataProvider;
				}
			}
		}

		public ICollectionElementCallbackSubscriber ElementCallbackSubscriber { get; set; }

		public IElementSelector ElementSelector { get; private set; }

		public void Subscribe(ICollectionViewCallbackSubscriber subscriber)
		{
			_subscribers.Add(subscriber);
		}

		public void Unsubscribe(ICollectionViewCallbackSubscriber subscriber)
		{
			_subscribers.Remove(subscriber);
		}

		/// <summary>
		/// Throws the elements away and loads one for each index the data provider has; once all
		/// are in place the subscribers hear, a frame later, that the layout is complete.
		/// </summary>
		public void ReloadData()
		{
			if(DataProvider == null)
			{
				Debug.LogError("CollectionView requires a data provider implementing IDataProvider interface.");
				return;
			}

			CleanupElements();
			for(int i = ElementsContainer.childCount - 1; i >= 0; i--)
			{
				Destroy(ElementsContainer.GetChild(i).gameObject);
			}

			int count = DataProvider.GetElementsCount();
			_elements = new GameObject[count];
			_loadTokens = new int[count];
			_pendingIndices.Clear();
			_deferredIndices.Clear();

			if(count == 0)
			{
				StartCoroutine(DelayedOnLayoutComplete());
				return;
			}

			// All are waited for before the first load starts, since a pooled element arrives at
			// once.
			for(int index = 0; index < count; index++)
			{
				_pendingIndices.Add(index);
			}
			for(int index = 0; index < count; index++)
			{
				LoadElement(index);
			}
		}

		/// <summary>
		/// Loads the element of one index again, in its place.
		/// </summary>
		public void ReloadIndex(int index)
		{
			if(DataProvider == null || index < 0 || index >= _elements.Length)
				return;

			GameObject element = _elements[index];
			if(element != null)
			{
				CleanupElementComponent(element.GetComponent<ICollectionViewElement>());
				Destroy(element);
				_elements[index] = null;
			}

			LoadElement(index);
		}

		/// <summary>
		/// Cleans up the elements shown and lets go of the data provider and all subscribers.
		/// </summary>
		public void Cleanup()
		{
			CleanupElements();
			_elements = new GameObject[0];
			_loadTokens = new int[0];
			_pendingIndices.Clear();
			_deferredIndices.Clear();

			DataProvider = null;
			ElementCallbackSubscriber = null;
			_subscribers.Clear();
		}

		#endregion

		#region Private API

		private void LoadElement(int index)
		{
			if(!isActiveAndEnabled)
			{
				_pendingIndices.Add(index);
				_deferredIndices.Add(index);
				return;
			}

			int loadToken = ++_lastLoadToken;
			_loadTokens[index] = loadToken;
			_pendingIndices.Add(index);

			GameObject standin = _elementFactory.GetStandin(index);
			if(standin != null)
			{
				PlaceAt(index, standin);
			}

			_elementFactory.LoadElement(DataProvider.GetElementName(index), (loadedElement) =>
			{
				OnElementLoaded(index, loadToken, loadedElement);
			});
		}

		private void OnElementLoaded(int index, int loadToken, GameObject loadedElement)
		{
			if(index >= _loadTokens.Length || _loadTokens[index] != loadToken)
			{
				Destroy(loadedElement);
				return;
			}

			if(_elements[index] != null)
			{
				Destroy(_elements[index]);
			}

			// use index as the element name
			loadedElement.name = index.ToString();
			PlaceAt(index, loadedElement);

			RectTransform elementTransform = loadedElement.transform as RectTransform;
			if(elementTransform != null)
			{
				Size size = DataProvider.GetElementSize(index);
				elementTransform.sizeDelta = new Vector2(size.width, size.height);
			}

			SetupElementComponent(loadedElement.GetComponent<ICollectionViewElement>(), index);

			_pendingIndices.Remove(index);
			if(_pendingIndices.Count == 0)
			{
				StartCoroutine(DelayedOnLayoutComplete());
			}
		}

		// Children stay in index order, so the selector and the spatial handler find an index's
		// element at the same child index.
		private void PlaceAt(int index, GameObject element)
		{
			_elements[index] = element;
			element.transform.SetParent(ElementsContainer, false);

			int siblingIndex = 0;
			for(int i = 0; i < _elements.Length; i++)
			{
				if(_elements[i] != null)
				{
					_elements[i].transform.SetSiblingIndex(siblingIndex++);
				}
			}
		}

		private void CleanupElements()
		{
			for(int i = 0; i < _elements.Length; i++)
			{
				if(_elements[i] != null)
				{
					CleanupElementComponent(_elements[i].GetComponent<ICollectionViewElement>());
				}
			}
		}

		/// <summary>
		/// Runs one frame later so the layout of the new children has been computed.
		/// </summary>
		private IEnumerator DelayedOnLayoutComplete()
		{
			yield return null;

			// Copied: a subscriber may unsubscribe during its callback.
			foreach(ICollectionViewCallbackSubscriber subscriber in _subscribers.ToArray())
			{
				subscriber.OnCollectionLayoutComplete(this);
			}
		}

		private void SetupElementComponent(ICollectionViewElement element, int index)
		{
			if(element == null)
				return;

			element.Index = index;

			if(ElementSelector != null)
				ElementSelector.SetupSelectionObject(element as ISelectableElement);

			if(ElementCallbackSubscriber != null)
				ElementCallbackSubscriber.OnSetupElement(element);
		}

		private void CleanupElementComponent(ICollectionViewElement element)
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
