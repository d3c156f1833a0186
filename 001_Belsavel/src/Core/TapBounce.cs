/*
 * Plays a decaying squash-and-stretch. StartJiggle sets the fade value to 1 and enables the
 * component; Update lowers it each frame and scales around the rest scale; at zero, StopJiggle
 * disables the component. The cell's mesh merging is off while this runs.
 */
using UnityEngine;
using Belsavel.CellBoard;    

namespace Belsavel.Core {
public class TapBounce : MonoBehaviour
{
    public float jiggleFadeSpeed = 0.08f;
    public float jiggleAmount;
    public float jiggleFrequency  = Mathf.PI * 4.0f;
    public float timeDelta = 0.01666f;
    public float scaleX = 1.0f;
    public float scaleY = 1.0f;
    public float scaleZ = 1.0f;
    
    private float _proceduralJiggle;
    private Vector3 startScale;
    private Cell _cell;
  
    void Start() {
        startScale = transform.localScale;
        _cell = gameObject.GetComponent<Cell>();
        // The component stays off until a jiggle starts, after the rest scale is recorded.
        enabled = false;
    }

    void Update() {
     
        
        if(_proceduralJiggle == 0)  {
            StopJiggle();
            return;
        }
        
        // With the default fade speed of 0.08, the value runs 1, 0.92, … 0.04, then 0: 13 scaled
        // frames before the stop. The amplitude shrinks along with it.
        _proceduralJiggle = Mathf.Max(_proceduralJiggle - jiggleFadeSpeed, 0);
        
        // y amount
        float amount = Mathf.Cos(_proceduralJiggle*jiggleFrequency)*timeDelta*jiggleAmount;
        amount *= _proceduralJiggle;
        // Height changes opposite to width and depth, so the object squashes as it widens.
        transform.localScale = new Vector3(startScale.x + (amount * scaleX),
                                           startScale.y - (amount * scaleY),
                                           startScale.z + (amount * scaleZ));
   
       
    }
    
    void OnObjectTapEnded() 
    {
        StartJiggle();                
    }
    
    public void StartJiggle() 
    {
        _proceduralJiggle = 1.0f;
        enabled = true;
        if (_cell!= null && _cell.MeshMergeController != null)
            _cell.MeshMergeController.DisableMerge();
    }
    
    public void StopJiggle()
    {
        enabled = false;
        if (_cell != null && _cell.MeshMergeController != null)
            _cell.MeshMergeController.ReenableMerge();
    }
}

}
