/*
 * In each LateUpdate, sets this transform's local Euler angles to the negation of another
 * transform's, the parent by default, to cancel that rotation after other updates.
 */
using UnityEngine;

namespace Belsavel.Core {
public class CounterRotation : MonoBehaviour 
{
    public Transform transformToCounter;
    
	// Use this for initialization
	void Start () 
    {
	    if (transformToCounter == null) 
        {
	        transformToCounter = transform.parent;
	    }
	}
	
    void LateUpdate()
    {
        transform.localEulerAngles = new Vector3(-transformToCounter.localEulerAngles.x,-transformToCounter.localEulerAngles.y,-transformToCounter.localEulerAngles.z);
    }
}

}
