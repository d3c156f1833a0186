/*
 * Forwards an ended tap to the assigned ICTATap delegate; IsActive always reports true.
 */
using UnityEngine;

namespace Belsavel.CellBoard {
public class CTATapResponder : MonoBehaviour {

	public ICTATap OnTapDelegate;
	
	public void OnObjectTapEnded() {
		OnTapDelegate.OnCTATap();
	}
	
	public bool IsActive() {
		return true;
	}
	
} // CTATapResponder
} // namespace Belsavel { namespace CellBoard {
