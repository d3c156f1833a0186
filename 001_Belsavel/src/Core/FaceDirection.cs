using UnityEngine;

namespace Belsavel.Core {
// This script makes the transform face a direction relative to it's position
// so that it's Z axis points in the direction specified.
public class FaceDirection : MonoBehaviour, IBillboard
{
    void Awake() 
    {
        // This only covers Awake. OnEnable registers unconditionally, so the object is managed
        // even when AutoRegister is false.
        if ( AutoRegister ) {
            BillboardManager.Instance.RegisterBillboard(this);
        }
    }
    
    [SerializeField]
    private Vector3 _direction;
    
    [SerializeField]
    private bool _autoRegister = true;
    
    public Vector3 Direction { 
        get {
            return _direction;
        }
        
        set {
            _direction = value;
            // Applies the new direction right away instead of waiting for the manager's next
            // update.
            UpdateBillboard();
        }
    }
    
    public bool AutoRegister { get { return _autoRegister; } }
 
    void Start() 
    {
        // if not auto registered, we just directly update the Billboard
        // for just once, since it's static in the scene anyway.
        // caution: this won't run until the first frame!
        if ( !AutoRegister ) {
            UpdateBillboard();
        }
    }
    
    // Activate when user activates this script.
    void OnEnable() 
    {
        BillboardManager.Instance.RegisterBillboard(this);
    }
    
    // Deactivate when this script is not used.
    void OnDisable() 
    {
        if (BillboardManager.IsInstantiated()) {
            BillboardManager.Instance.UnregisterBillboard(this);
        }
    }
    
    void OnDestroy()
    {
        BillboardManager.Instance.UnregisterBillboard(this);
    }

    public void UpdateBillboard()
    {
        if (gameObject == null) {
            return;
        }

        // The manager may still hold inactive objects, so they are skipped.
        if (!gameObject.activeInHierarchy) {
            return;
        }
        
        Vector3 target = transform.position + _direction;
        transform.LookAt(target);
    }
    
    // Register this Direction Object to the Billboard manager.
    private void RegisterNow()
    {
        BillboardManager.Instance.RegisterBillboard(this);
    }
    
    // Unregister this Direction Object from the Billboard manager.
    private void UnregisterNow()
    {
        BillboardManager.Instance.UnregisterBillboard(this);
    }
}

}
