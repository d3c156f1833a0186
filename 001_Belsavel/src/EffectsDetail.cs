 /*
  * Lets a scene object take part in effect thinning: it registers with the shared
  * EffectsDetailManager on Start and unregisters when destroyed.
  */
 using UnityEngine;

public class EffectsDetail : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    Singleton<EffectsDetailManager>.Instance.Register(this);
	}
	
	void OnDestroy () {
	    Singleton<EffectsDetailManager>.Instance.Unregister(this);
	}
}
