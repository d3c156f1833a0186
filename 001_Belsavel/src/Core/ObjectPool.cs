/*
 * Keeps GameObjects for reuse by string key. ObjectPool holds a stack per key, deactivating and
 * reparenting objects under itself when they are added and reactivating them when they are handed
 * out. ObjectPoolFactory maps pool keys to pools and creates a pool lazily, and each ObjectPool
 * registers itself there on Awake under the default key. MoveToObjectPool seeds the default pool
 * from its own children and later removes listed entries once features finish loading.
 * GameObjectRegistry and ObjectRegistry are a separate name-keyed recycler that also tracks every
 * object it created, so it can reclaim or destroy them all.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
    public static class IObjectPoolExtensions
    {
        public static void PoolOrDestroy(this IObjectPool objectPool, GameObject gameObject, string poolName, int limit)
        {
            // AddObject refuses a null object, an empty key or a pool already holding limit
            // objects for that key; a refused object that still exists is destroyed rather than
            // left in the scene.
            var add = objectPool.AddObject(gameObject, poolName, limit);
            if (!add && gameObject != null)
            {
                GameObject.Destroy(gameObject);
            }
        }
    }

// This script moves all children to the ObjectPool gameobject on Awake().
// This is useful to disable game objects that you instantiate in your scene permanently for debug.
// It's also useful to make sure that all objects reside on the ObjectPool gameobject.
public class MoveToObjectPool : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _listOfGameObjectsToCleanup;
    
    void Awake() 
    {
        // AssetManager can be null when the MoveToObject pool is on a prefab
        if (AssetManager.IsInstantiated() == false)
        {
            // Destroying here, before the event subscription, is harmless: the unsubscribe in
            // OnDestroy of a handler that was never added does nothing.
            Destroy(gameObject);
            return;
        }

      var objectPool = ObjectPoolFactory.GetObjectPool();
      var assetManager = AssetManager.Instance;
      
      // If we don't copy the transform component out, it'll be overwritten when we reparent the child while looping
      var transformArray = new Transform[gameObject.transform.childCount];
      for (int i = 0; i < gameObject.transform.childCount; i++) 
      {
          transformArray[i] = gameObject.transform.GetChild(i);
      }
        
      // Iterate all children and move each to the ObjectPool gameobject
      for (int i = 0; i < transformArray.Length; i++) 
      {
          var child = transformArray[i];
          // Pool keys drop the "(Clone)" suffix, so a child named "Coin(Clone)" is pooled under
          // "Coin".
          var key = child.name.Replace("(Clone)", "");
          // Children that AssetManager reports as server assets stay where they are.
          if (assetManager.IsServerAsset(key))
          {
            continue;
          }

          // int.MaxValue as the limit means the count check never rejects these children; with
          // ObjectPool, AddObject also reparents each child under the pool and deactivates it.
          var add = objectPool.AddObject(child.gameObject, key, int.MaxValue);
      }

      // Cleanup waits until FeaturePreloader raises AllFeaturesLoaded; OnDestroy removes this
      // subscription again.
      FeaturePreloader.AllFeaturesLoaded += HandleAllFeaturesLoaded;
    }

    void OnDestroy()
    {
        FeaturePreloader.AllFeaturesLoaded -= HandleAllFeaturesLoaded;
    }

    private void HandleAllFeaturesLoaded()
    {
        var objectPool = ObjectPoolFactory.GetObjectPool();

        if (_listOfGameObjectsToCleanup != null)
        {
            foreach (GameObject cleanupGameObject in _listOfGameObjectsToCleanup)
            {
                if (cleanupGameObject == null)
                {
                    continue;
                }

                var key = cleanupGameObject.name.Replace("(Clone)", "");
                
                if (objectPool.HasObject(key))
                {
                    // Taking one instance out of the pool and destroying it permanently removes
                    // one pooled copy per listed object, keyed by its name without "(Clone)".
                    var tempObject = objectPool.InstantiateObject(key);
                    Destroy(tempObject);  
                }
            }   
        }        
        // Destroying itself also triggers the unsubscribe in OnDestroy.
        Destroy(gameObject);
    }
}

public class ObjectPool : MonoBehaviour, IObjectPool
{  
  /// <summary>
  /// An async add that is waiting for the next frame before being pushed onto its key's stack.
  /// </summary>
  struct PendingObject {
    public string poolKey;
    public GameObject objectToPool;
  };

  /// <summary>
  /// One stack per pool key, so the most recently added object is the next one handed out; keys are
  /// added on first lookup and never removed.
  /// </summary>
  private Dictionary<string, Stack<GameObject>> _objects = new Dictionary<string, Stack<GameObject>>();
  private List<PendingObject> _pendingObjects = new List<PendingObject>();
  /// <summary>
  /// True while an AddPendingObjects coroutine is running, so a burst of async adds within one
  /// frame starts it only once.
  /// </summary>
  private bool _pendingAddScheduled = false;

  void Awake()
  {
    RegisterSelf();
  }

  void OnDestroy()
  {
    UnregisterSelf();
  }

  // Default key will be an empty string.  
    protected virtual void RegisterSelf()
    {
        // Stores this pool under the default key, replacing any pool already there; the method is
        // virtual so a subclass can register differently.
        ObjectPoolFactory.SetObjectPoolForKey(this);
    }

    protected virtual void UnregisterSelf()
    {
        // Removes whatever pool is stored under the default key, without checking that it is this
        // one.
        ObjectPoolFactory.RemoveObjectPoolForKey();
    }

  public GameObject InstantiateObject(string poolKey)
  {
    if (string.IsNullOrEmpty(poolKey))
    {
      return null;
    }
    // Calls the private Instantiate overload with no parent, so the object stays parented under
    // the pool.
    return Instantiate(null, poolKey);
  }

  public GameObject InstantiateOnObject(GameObject parent, string poolKey)
  {
    if (parent == null || string.IsNullOrEmpty(poolKey))
    {
      return null;
    }
    return Instantiate(parent, poolKey);
  }

  public bool AddObject(GameObject gameObject, string poolKey, int limit)
  {
    return AddObjectInternal(gameObject, poolKey, limit, false);
  }

  public bool AddObjectAsync(GameObject gameObject, string poolKey, int limit)
  {
    return AddObjectInternal(gameObject, poolKey, limit, true);
  }

  private bool AddObjectInternal(GameObject gameObject, string poolKey, int limit, bool addAsync)
  {
    if (gameObject == null || string.IsNullOrEmpty(poolKey))
    {
      return false;
    }
    
    // If the object porol is at or above the limit return false.
    Stack<GameObject> objects = ObjectsForKey(poolKey);
    // The limit is compared only with objects already on the stack; pending async adds for the
    // same key are not counted. A limit of 0 or less rejects every add.
    if (objects != null && objects.Count >= limit)
    {
      return false;
    }
    
    // The object is deactivated and moved under the pool at once, even when the push itself is
    // deferred.
    OnAddGameObjectToPool(gameObject);
    if (addAsync)
    {
      PendingObject pendingObject;
      pendingObject.poolKey = poolKey;
      pendingObject.objectToPool = gameObject;
      _pendingObjects.Add(pendingObject);
      if (!_pendingAddScheduled)
      {
        
        StartCoroutine(AddPendingObjects());
        _pendingAddScheduled = true;
      }
    }
    else
    {
      // objects cannot be null here, because the key was already checked to be non-empty.
      objects.Push(gameObject);
    }
    return true;
  }

  private IEnumerator AddPendingObjects()
  {
    // Waits one frame, then pushes every object queued since the coroutine started.
    yield return null;
    for(int i = 0; i < _pendingObjects.Count; i++)
    {
      Stack<GameObject> objects = ObjectsForKey( _pendingObjects[i].poolKey);
      // A queued object destroyed in the meantime is still pushed; Instantiate discards such
      // entries when it pops them.
      objects.Push(_pendingObjects[i].objectToPool);
    }
    _pendingObjects.Clear();
    _pendingAddScheduled = false;
  }

  public bool HasObject(string poolKey)
  {
    // ObjectsForKey creates an empty stack for an unknown key, so querying a new key adds an entry
    // and reports 0.
    return  ObjectCount(poolKey) > 0;
  }

  public int ObjectCount(string poolKey)
  {
    Stack<GameObject> objects = ObjectsForKey(poolKey);
    return objects != null ? objects.Count : 0;
  }
  
  public void Trim(string poolKey, int newLimit)
  {
    Stack<GameObject> objects = ObjectsForKey(poolKey);
    if (objects == null)
    {
      return;
    }
    if (newLimit < 0)
    {
      return;
    }
    if (newLimit >= objects.Count)
    {
      return;
    }
    // Destroys the most recently added objects until newLimit remain; for example, 5 pooled with
    // newLimit 2 destroys 3. Negative limits, empty keys and limits at or above the count leave
    // the pool unchanged.
    while (objects.Count > newLimit){
      GameObject gameObject = objects.Pop();
      GameObject.Destroy(gameObject);
    }
  }

  /// <summary>
  /// Destroys every pooled object in every stack and empties the stacks but keeps the keys;
  /// immediate chooses DestroyImmediate over Destroy, which Unity defers to the end of the frame.
  /// </summary>
  public void Clear(bool immediate)
  {
    foreach (var keyPair in _objects)
    {
      var objects = keyPair.Value;
      foreach (GameObject gameObject in objects)
      {
        if (immediate)
        {
          GameObject.DestroyImmediate(gameObject);
        }
        else
        {
          GameObject.Destroy(gameObject);
        }
      }
      objects.Clear();
    }
  }

  private GameObject Instantiate(GameObject parent, string prefabName)
  {
    GameObject gameObject = null;

	Stack<GameObject> objects = ObjectsForKey(prefabName);
	// Pops until a live object turns up, discarding entries whose GameObject was destroyed;
	// returns null once the stack runs out.
	while (objects != null && objects.Count > 0) {
	  gameObject = objects.Pop();
	  if (gameObject != null) {
		break;
	  }
	}

    if (gameObject != null)
    {
      OnInstantiateGameObjectFromPool(gameObject);

      if (parent != null)
      {
        // worldPositionStays false keeps the local transform values, and the local position is
        // then zeroed so the object sits at the parent's origin.
        gameObject.transform.SetParent(parent.transform, false);
        gameObject.transform.localPosition = Vector3.zero;
      }

      StartCoroutine(PlayParticleSystems(gameObject));
    }
    
    return gameObject;
  }

  private IEnumerator PlayParticleSystems( GameObject gameObject )
  {
    // One frame later, child particle systems marked playOnAwake are played, but only if the
    // object still exists and is active in the hierarchy.
    yield return null;
    if (gameObject == null) 
      yield break;
    if (!gameObject.activeInHierarchy) 
      yield break;

    var particleSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
    foreach (ParticleSystem ps in particleSystems)
    {
      if (ps != null && ps.playOnAwake)
      {
        ps.Play();
      }
    }
  }

  private Stack<GameObject> ObjectsForKey(string poolKey)
  {
    // Returns null only for a null or empty key; otherwise an empty stack is created and stored on
    // first use.
    if (string.IsNullOrEmpty(poolKey))
    {
      return null;
    }

    Stack<GameObject> objects = _objects.GetValueOrDefault(poolKey);
    if (objects == null)
    {
      objects = new Stack<GameObject>();
      _objects.Add(poolKey, objects);
    }
    return objects;
  }

  /// <summary>
  /// Override points called when an object enters or leaves the pool; by default they reparent and
  /// deactivate, or activate.
  /// </summary>
  virtual protected void OnAddGameObjectToPool(GameObject addedGameObject)
  {
    addedGameObject.transform.SetParent(transform, false);
    addedGameObject.SetActive(false);
  }

  virtual protected void OnInstantiateGameObjectFromPool(GameObject instantiatedGameObject)
  {
    instantiatedGameObject.SetActive(true);
  }
}

  /* Use ObjectPoolFactory.GetObjectPool() instead. 
   * Adding as a temp versioning iteration as we either move stuffs to own DI frameworks or move object pooling out of Core.
  */
  public static class ObjectPoolFactory
  {
    /// <summary>
    /// The key under which ObjectPool.RegisterSelf stores every pool.
    /// </summary>
    public const string kDefaultPoolKey = "";
    private static Dictionary<string, IObjectPool> _objectPools = new Dictionary<string, IObjectPool>();

    public static IObjectPool GetObjectPool(string objectPoolKey = kDefaultPoolKey)
    {
      IObjectPool objectPool = null;
      if (!_objectPools.TryGetValue(objectPoolKey, out objectPool))
      {
        // When no pool is stored under the key, a new GameObject gets an ObjectPool and a
        // DontDestroyOnLoad component; adding ObjectPool runs its Awake, which registers it under
        // the default key.
        var go = new GameObject();
        objectPool = go.AddComponent<ObjectPool>();
        go.AddComponent<DontDestroyOnLoad>();
      }
      
      return objectPool;
    }

    public static void SetObjectPoolForKey(IObjectPool objectPool, string objectPoolKey = kDefaultPoolKey)
    {
      // Overwrites any pool already stored under the key.
      _objectPools[objectPoolKey] = objectPool;
    }

    public static void RemoveObjectPoolForKey(string objectPoolKey = kDefaultPoolKey)
    {
      _objectPools.Remove(objectPoolKey);
    }

    public static IEnumerator<KeyValuePair<string, IObjectPool>> GetEnumerator()
    {
      return _objectPools.GetEnumerator();
    }

    public static void ClearAll(bool immediate)
    {
      // Calls Clear on every registered pool; the registrations themselves stay.
      var enumerator = GetEnumerator();

      while (enumerator.MoveNext())
      {
        KeyValuePair<string, IObjectPool> kvp = enumerator.Current;
        kvp.Value.Clear(immediate);
      }
    }
  }

  /// <summary>
  /// Keeps one ObjectRegistry per name, created on first use; recycled objects are parked inactive
  /// under this singleton's transform.
  /// </summary>
  public class GameObjectRegistry : Singleton<GameObjectRegistry>
  {
    private readonly Dictionary<string, ObjectRegistry<GameObject>> _registries =
      new Dictionary<string, ObjectRegistry<GameObject>>();

    private ObjectRegistry<GameObject> GetRegistry(string name)
    {
      ObjectRegistry<GameObject> result;
      if (!_registries.TryGetValue(name, out result))
      {
        // Fetched objects are renamed back to the registry name, moved to the local origin,
        // activated and stripped of their children; objects destroyed elsewhere fail checkValid
        // and are skipped.
        result = new ObjectRegistry<GameObject>
        {
          createAction = () => new GameObject(name),
          onDumpAction = gameObject =>
          {
            gameObject.transform.SetParent(transform, false);
            gameObject.SetActive(false);
          },
          onFetchAction = gameObject =>
          {
            gameObject.name = name;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.SetActive(true);
            gameObject.DestroyAllChildren(false);
          },
          checkValid = gameObject => gameObject != null,
          destroyAction = Destroy
        };
        _registries.Add(name, result);
      }
      return result;
    }

    // Use Fetch() instead of Instantiate().
    public GameObject Fetch(string name)
    {
      ObjectRegistry<GameObject> registry = GetRegistry(name);
      return registry.Fetch();
    }

    public void Dump(GameObject obj, string name = null)
    {
      // Without an explicit name, the object's current name picks the registry, so an object
      // renamed after Fetch is filed under its new name.
      ObjectRegistry<GameObject> registry = GetRegistry(name == null ? obj.name : name);
      registry.Dump(obj);
    }

    public void Reset()
    {
      // Returns every object each registry created to its reusable stack, including objects still
      // in use.
      foreach (ObjectRegistry<GameObject> registry in _registries.Values)
      {
        registry.Reset();
      }
    }

    public void ClearFromMemory()
    {
      foreach (ObjectRegistry<GameObject> registry in _registries.Values)
      {
        // Destroys every object the registries created and drops all registries; objects that were
        // only dumped in from outside are not destroyed.
        registry.ClearFromMemory();
      }
      _registries.Clear();
    }
  }

  /// <summary>
  /// Recycles objects of T through a stack of reusable objects, while _registeredObjects records
  /// every object that createAction produced; the delegate fields customise creation, validation
  /// and the fetch, dump and destroy steps, and default to new T() and no-ops.
  /// </summary>
  public class ObjectRegistry<T> where T : new()
  {
    public delegate T CreationDelegate();

    public delegate bool ValidationDelegate(T obj);

    private readonly List<T> _registeredObjects = new List<T>();

    private readonly Stack<T> _reusableObjects = new Stack<T>();
    public ValidationDelegate checkValid = obj => true;
    public Action<T> onFetchAction = a => { };
    public Action<T> onDumpAction = a => { };
    public Action<T> destroyAction = a => { };

    public CreationDelegate createAction = () => new T();

    public void Reset()
    {
      // Clearing first and then dumping every created object leaves each one exactly once in the
      // reusable stack, whether or not it was in use.
      _reusableObjects.Clear();
      for (var i = 0; i < _registeredObjects.Count; i++)
      {
        T obj = _registeredObjects[i];
        Dump(obj);
      }
    }

    public T Fetch()
    {
      while (_reusableObjects.Count > 0)
      {
        T obj = _reusableObjects.Pop();
        // Invalid entries are dropped; onFetchAction runs only for reused objects, not for newly
        // created ones.
        if (checkValid(obj))
        {
          onFetchAction(obj);
          return obj;
        }
      }

      T newObj = createAction();
      // Only objects made here are tracked for Reset and ClearFromMemory.
      _registeredObjects.Add(newObj);
      return newObj;
    }

    public void Dump(T obj)
    {
      // There is no duplicate check, so dumping the same object twice lets Fetch hand it out
      // twice; objects not created here can be dumped and reused but are never tracked.
      _reusableObjects.Push(obj);
      onDumpAction(obj);
    }

    public void ClearFromMemory()
    {
      for (var i = 0; i < _registeredObjects.Count; i++)
      {
        T obj = _registeredObjects[i];
        destroyAction(obj);
      }

      _reusableObjects.Clear();
      _registeredObjects.Clear();
    }
  }
}
