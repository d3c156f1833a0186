using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.Core;
using Belsavel.Core.Prefabs;

namespace Belsavel.UI
{
	/// <summary>
	/// Also runs in edit mode, so animation previews in the editor show the corrected alpha.
	/// </summary>
	[ExecuteInEditMode]
	public class AnimationPostProcessor : MonoBehaviour, IEventSystemHandler, IPrefabEditorAnimationModeChangedHandler
	{
		// Unity's animoation system just can't handle canvas groups? so we need to do a sad post morten to coorect for canvas groups
		[SerializeField] private float _alpha;
		[SerializeField] private CanvasGroup _target;

	    private void Awake()
	    {
	        OnDidApplyAnimationProperties();
	    }

	    private void OnEnable()
	    {
	        OnDidApplyAnimationProperties();
	    }

	    public void OnAnimationModeChanged()
	    {
	        OnDidApplyAnimationProperties();
	    }

	    /// <summary>
	    /// Copies the animated _alpha onto the canvas group.
	    /// </summary>
	    private void OnDidApplyAnimationProperties()
	    {
	        if (_target != null)
	        {
	            _target.alpha = _alpha;
	            // Zero alpha also deactivates the target object, and any positive alpha
	            // reactivates it.
	            _target.gameObject.SetActive(_alpha > 0);
	        }
	    }
	}
}
