/*
 * Extends CTABehaviour so the loaded CTA is tappable, with taps going to a listener object or to
 * an ICTATap delegate through a CTATapResponder. Each overload clears the other target, and setup
 * wires whichever is set.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.InputHandling;

using Belsavel.Core.AppConstants;

namespace Belsavel.CellBoard {
public class CTATappableBehaviour : CTABehaviour {
	GameObject _tapListener;
	ICTATap    _tapDelegate;
	
	public float tapDetectionSize = 0.4f;
	
	public void ShowTappableCTAForState(string stateName, ICTATap tapDelegate) {
		_tapDelegate = tapDelegate;
		_tapListener = null;
		ShowCTAForState(stateName);
	}
	
	public void ShowTappableCTAForState(string stateName, GameObject tapListener) {
		_tapListener = tapListener;
		_tapDelegate = null;
		ShowCTAForState(stateName);
	}
	
	protected override void SetUpCTAGameObject(GameObject ctaObject) {
		base.SetUpCTAGameObject(ctaObject);
		TappableObject tapper = _ctaObject.GetOrAddComponent<TappableObject>();
		tapper.listener = _tapListener;
		
		BoxCollider collider = _ctaObject.GetComponent<BoxCollider>();
		// An existing BoxCollider is kept; a new one with tapDetectionSize 0.4 has size 0.4 and is
		// centred 0.4 up.
		if (collider == null) {
			collider = _ctaObject.AddComponent<BoxCollider>();
			collider.size = Vector3.one * tapDetectionSize;
			collider.center = Vector3.up * tapDetectionSize;
		}
		
		if (_tapDelegate != null) {
			var tapListener = ctaObject.GetOrAddComponent<CTATapResponder>();
			tapListener.OnTapDelegate = _tapDelegate;
		} else {
			ctaObject.RemoveComponent<CTATapResponder>();
		}
	}
	
} // CTATappableBehaviour
} // namespace Belsavel { namespace CellBoard {
