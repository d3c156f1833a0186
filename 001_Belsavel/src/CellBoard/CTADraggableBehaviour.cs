/*
 * Extends CTABehaviour so the loaded CTA object forwards tap, selection and drag input to the
 * owning game object. The drag forwarder starts disabled, so dragging stays off until other code
 * enables it.
 */
using UnityEngine;

using Belsavel.Core;
using Belsavel.InputHandling;

using Belsavel.Core.AppConstants;

namespace Belsavel.CellBoard {
public class CTADraggableBehaviour : CTABehaviour {
	TappableObject _tappableObject;
	DragForwardingObject _dragForwarder;

	protected override void SetUpCTAGameObject (GameObject ctaObject) {
		base.SetUpCTAGameObject(ctaObject);
		_tappableObject = _ctaObject.GetOrAddComponent<TappableObject>();
		_tappableObject.listener = gameObject;

		SelectableObject selectableObject = _ctaObject.GetOrAddComponent<SelectableObject>();
		selectableObject.listener = gameObject;

		_dragForwarder = _ctaObject.GetOrAddComponent<DragForwardingObject>();
		_dragForwarder.listener = gameObject;
		_dragForwarder.enabled = false;
	}

} // CTADraggableBehaviour : CTABehaviour
} // namespace Belsavel { namespace CellBoard {
