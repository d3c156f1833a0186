using UnityEngine;

/// <summary>
/// One shared instance of a component type. Instance hands out the component already in the loaded
/// scenes, or makes one on a new GameObject that is kept across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null)
                {
                    var singletonObject = new GameObject(typeof(T).Name);
                    _instance = singletonObject.AddComponent<T>();
                    DontDestroyOnLoad(singletonObject);
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Only looks for an instance: never makes one.
    /// </summary>
    public static bool IsInstantiated()
    {
        if (_instance == null)
        {
            _instance = (T)FindObjectOfType(typeof(T));
        }
        return _instance != null;
    }

    protected virtual void Awake()
    {
        if (_instance == null)
        {
            _instance = this as T;
        }
    }

    /// <summary>
    /// Clears the shared reference when the instance itself goes, so the next Instance looks again.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }
}
