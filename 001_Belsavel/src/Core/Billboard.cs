/*
 * Turns its transform to face the same way as a camera, and joins the billboard manager whenever
 * it is awakened or enabled, leaving it when disabled or destroyed. The manager drives
 * UpdateBillboard, and SetCamera also updates once immediately.
 */
using UnityEngine;

namespace Belsavel.Core {
public class Billboard : MonoBehaviour, IBillboard
{   
    public Camera m_Camera = null;
    public bool isActive = false;
    public bool autoInit = false;

    void Awake() {
        Init();
    }

    void OnEnable() {
        Init();
    }

    void Init() {

        if (autoInit) {
            m_Camera = Camera.main;
            isActive = true;
        }
      
        BillboardManager.Instance.RegisterBillboard(this);
    }

    void OnDisable() 
    {   
        isActive = false;
        if (BillboardManager.IsInstantiated()) {
            BillboardManager.Instance.UnregisterBillboard(this);
        }
    }
    
    void OnDestroy() {
        isActive = false;
        BillboardManager.Instance.UnregisterBillboard(this);
    }


    public void SetCamera(Camera camera) {
        m_Camera = camera;
        UpdateBillboard();
    }

    // IBillboard override
    public void UpdateBillboard ()
    {
        if (gameObject == null) {
            return;
        }

        if (!isActive || m_Camera == null || !m_Camera.enabled) {
			return;
		}
  
        // The target is the camera's backward direction from here, so this object's forward points
        // opposite the camera's forward and every billboard stays parallel to the view.
        transform.LookAt(transform.position + m_Camera.transform.rotation * Vector3.back,
            m_Camera.transform.rotation * Vector3.up);
    }
}

}
