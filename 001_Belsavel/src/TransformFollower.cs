/*
 * Keeps one transform 0.9 world units below another, updated every frame. The component enables
 * itself only while both transforms are set, rechecked at Start and whenever either property is
 * assigned, so clearing either one stops Update.
 */
using UnityEngine;

public class TransformFollower : MonoBehaviour
{
    [SerializeField]
    private Transform _leadTransform;
    
    [SerializeField]
    private Transform _followTransform;

    public Transform LeadTransform
    {
        get { return _leadTransform; }
        set
        {
            _leadTransform = value;
            UpdateEnabled();
        }
    }
    
    public Transform FollowTransform
    {
        get { return _followTransform; }
        set
        {
            _followTransform = value;
            UpdateEnabled();
        }
    }

    void Start ()
    {
        UpdateEnabled();
    }
    
    void Update ()
    {
        FollowTransform.position =
            LeadTransform.position
            + 0.9f * Vector3.down;
    }

    private void UpdateEnabled()
    {
        enabled = LeadTransform != null
                  && FollowTransform != null;
    }
}
