/*
 * Shows a CTA while an animator state is active. On entry it creates or reuses a child
 * CTABehaviour and shows the CTA for ctaStateName, which defaults to the runtime type name. It can
 * optionally snap the CTA to a TransformHolder found under the animator, then adds ctaOffset. On
 * exit it hides the CTA.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CellBoard {
public class CTAStateMachineBehaviour : StateMachineBehaviour {
	
	public string ctaStateName = string.Empty;
	public bool shouldLookForAnchor = false;
	
	public Vector3 ctaOffset;

	CTABehaviour _cta;
	
	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (string.IsNullOrEmpty(ctaStateName)) {
			ctaStateName = this.GetType().Name;
		}
		
		// The first state entry adds a child named "CTA"; later entries reuse it.
		if (_cta == null) {
			var ctaFrame   = animator.transform.AddChild("CTA");
			_cta           = ctaFrame.gameObject.GetOrAddComponent<CTABehaviour>();
		} else {
			// Resetting the local position stops ctaOffset from accumulating across repeated
			// entries.
			_cta.transform.localPosition = Vector3.zero;
		}
		_cta.ShowCTAForState(ctaStateName);
		
		if (shouldLookForAnchor) {
			SetCTAPosition(_cta.transform, animator.gameObject);
		}
		_cta.transform.localPosition += ctaOffset;
	}
	
	void SetCTAPosition(Transform ctaTransform, GameObject baseParent) {
		if (baseParent == null) {
			return;
		}
		
		var holder = baseParent.GetComponentInChildren<Belsavel.Core.TransformHolder>();
		if (holder == null) {
			return;
		}
		
		ctaTransform.position = holder.transformRef.position;
	}
	
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		if (_cta != null) {
			_cta.HideCTA();
		}
	}
	
} // CTAStateMachineBehaviour
} // namespace Belsavel { namespace CellBoard {
