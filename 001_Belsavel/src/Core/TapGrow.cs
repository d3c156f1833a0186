/*
 * Grows a cell when it is selected and shrinks it back on deselection, through the selection
 * subscriber callbacks. Each start records a time window of growTime or shrinkTime and runs a
 * coroutine that samples an eased curve over that window every frame. If the component is not
 * active and enabled, the end scale is applied at once instead. Height grows by the curve value
 * times growAmount, while width and depth grow by a quarter of that. Mesh merging on the cell is
 * disabled when either animation begins and is re-enabled only when a shrink completes.
 */
using UnityEngine;
using System.Collections;

using Belsavel.CellBoard;

namespace Belsavel.Core {

public class TapGrow : MonoBehaviour, Belsavel.InputHandling.ISelectionSubscriber
{
    public AnimationCurve growScaleCurve;
    private Keyframe[] growScaleCurveKs = new Keyframe[2];
    
    public AnimationCurve shrinkScaleCurve;
    private Keyframe[] shrinkScaleCurveKs = new Keyframe[2];
    
    private float kTangentAngle = 0.5f;
    private float kLocalScaleOffset = 0.25f;

    public float growAmount = 0.55f;
    public float growTime = 0.125f; // removed frame rate dependence
    public float shrinkTime = 0.125f; // removed frame rate dependence

    private float startTime;
    private float endTime;

    private Vector3 startScale;
    private Cell _cell;
  
    void Start() {
        startScale = transform.localScale;
        _cell = gameObject.GetComponent<Cell>();
        
        // Both curves are rebuilt at Start, so curves set in the Inspector are overwritten.
        this.growScaleCurveKs[0] = new Keyframe(0, 0);
        // Negative slopes at both ends of a curve rising from 0 to 1 make it dip slightly below 0
        // first and rise slightly above 1 before settling at 1, giving a small anticipation and
        // overshoot.
        this.growScaleCurveKs[0].outTangent = -kTangentAngle;
        // The curve peaks at 1 and its output is multiplied by growAmount, so the final height
        // is growAmount.
        this.growScaleCurveKs[1] = new Keyframe(1, 1);
        this.growScaleCurveKs[1].inTangent = -kTangentAngle;
                
        this.growScaleCurve = new AnimationCurve( growScaleCurveKs );
        
        this.shrinkScaleCurveKs[0] = new Keyframe(0, 1);
        // The falling curve mirrors this: positive slopes make it swell slightly above 1 before
        // dropping and dip slightly below 0 before settling at 0.
        this.shrinkScaleCurveKs[0].outTangent = kTangentAngle;
        this.shrinkScaleCurveKs[1] = new Keyframe(1, 0);
        this.shrinkScaleCurveKs[1].inTangent = kTangentAngle;
        this.shrinkScaleCurve = new AnimationCurve( shrinkScaleCurveKs );
    }

    // Belsavel.InputHandling.ISelectionSubscriber implementation

    public void OnManagedSelection() {
        this.StartGrow();
    }
    
    public void OnManagedDeselection() {
        this.StartShrink();
    }
    
    /// <summary>
    /// Reports the game object's own active flag, not whether this component is enabled.
    /// </summary>
    public bool IsActive() {
        return gameObject.activeSelf;
    }
      
    public void StartGrow() 
    {
        startTime = Time.time;
        endTime = Time.time + growTime;
                
        if ( this._cell != null && this._cell.MeshMergeController != null ) {
            this._cell.MeshMergeController.DisableMerge();
        }
        
        // StartCoroutine needs an active, enabled behaviour, so otherwise the final scale is set
        // directly.
        if (this.isActiveAndEnabled) {
            StartCoroutine(SmoothGrow());
        } else {
            this.UpdateTransform(growAmount);
        }
    }
    
    public void StartShrink()
    {   
        startTime = Time.time;
        endTime = Time.time + shrinkTime;
                
        if ( this._cell != null && this._cell.MeshMergeController != null ) {
            this._cell.MeshMergeController.DisableMerge();
        }
      
        if (this.isActiveAndEnabled) {
            StartCoroutine(SmoothShrink());
        } else {
            this.UpdateTransform(0);
            this.StopAnimation();
        }
    }
    
    void UpdateTransform(float scale) {
        // Example: with growAmount 0.55 and a start scale of 1, full growth gives 1.1375 on x and
        // z and 1.55 on y.
        transform.localScale = new Vector3(startScale.x + (scale * kLocalScaleOffset), startScale.y + scale, startScale.z + (scale * kLocalScaleOffset));
    }

    IEnumerator SmoothGrow()
    {
        while ( Time.time < endTime ) 
        {
            // Progress is the elapsed fraction of the window. With growTime 0.125 and 0.0625
            // seconds passed, the curve is sampled at 0.5. The loop can end before reaching 1, so
            // the exact final scale is set after it.
            float scale = this.growScaleCurve.Evaluate( (Time.time - startTime) / (endTime - startTime) ) * growAmount;
            UpdateTransform(scale);
            yield return new WaitForEndOfFrame();
        }
        
        this.UpdateTransform(growAmount);
    }

    /**
     *
     * Shrink
     **/
     
    IEnumerator SmoothShrink()
    {
        while ( Time.time < endTime ) 
        {
            // The shrink is also scaled by growAmount, so it starts from the fully grown size.
            float scale = this.shrinkScaleCurve.Evaluate( (Time.time - startTime) / (endTime - startTime) ) * growAmount;
            UpdateTransform( scale );
            yield return new WaitForEndOfFrame();
        }
        
        this.UpdateTransform(0);
        this.StopAnimation();
    }
    
    /// <summary>
    /// Only the shrink path reaches this, so a grown cell stays unmerged while it remains selected.
    /// </summary>
    void StopAnimation()
    {   
        if ( this._cell != null && this._cell.MeshMergeController != null ) {
            this._cell.MeshMergeController.ReenableMerge();
        }
    }
}

}
