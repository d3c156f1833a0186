/*
 * Shows one call-to-action prefab under a game object. The prefab is chosen by state name through
 * the CTA info model and loaded asynchronously by a PrefabLoader component added on demand. A
 * static counter shared by every instance hides or shows the CTA camera layer, so nested
 * DisableCTAs calls need matching EnableCTAs calls. Switching state, HideCTA and OnDestroy hand
 * the current object back through PrefabLoader.DestroyObject.
 */
using UnityEngine;
using System;

using Belsavel.Core;

using Belsavel.Core.AppConstants;

namespace Belsavel.CellBoard {

public class CTABehaviour : MonoBehaviour {

	public const string kCTALayerName     = "CTAs";
	public const string kCTAContainerName = "CTAContainer";
	
	private const int kCTAPoolLimit = 0;
	
	protected GameObject _ctaObject = null;
	
	private static SceneChangeResettableInt CTADisableCount = new SceneChangeResettableInt(0);
	
	private string _currentCTAState = null;
	
	private string _prefabName   = null;
	
	private PrefabLoader _instantiator;
	
	public Transform CTATransform {
		get { return _ctaObject.transform; }
	}
	
	public static void DisableCTAs() {
		// Only the first disable hides the layer; two disables then one enable leave the count at
		// 1 and the layer still hidden.
		if (CTADisableCount.Value == 0 && Camera.main != null) {
			Camera.main.LayerCullingHide(kCTALayerName);
		}
		CTADisableCount.Value += 1;
	}
	
	public static void EnableCTAs() {
		// Clamping stops extra enables from driving the count negative, where a later disable
		// would not reach the hide check.
		CTADisableCount.Value = MathUtils.Clamp(CTADisableCount.Value - 1, 0, int.MaxValue);
		if (CTADisableCount.Value == 0 && Camera.main != null) {
			Camera.main.LayerCullingShow(kCTALayerName);
		}
	}
	
	public static bool CTAsDisabled() {
		return CTADisableCount.Value > 0;
	}
	
	
	
	
	void OnDestroy() {
		Destroy(_instantiator);
		PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit, string.Empty);
	}
	
	public void ShowCTAForState(string stateName) {
		// Re-showing the same state while its object exists does nothing; a different state
		// releases the old object first.
		if (!string.IsNullOrEmpty(_currentCTAState) && _ctaObject != null) {
			if (_currentCTAState.Equals(stateName)) {
				return;
			} else {
				PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit, string.Empty);
				_ctaObject = null;
			}
		}
		// Halts coroutines the loader is running for an earlier request before the state changes.
		if (_instantiator != null) {
			_instantiator.StopAllCoroutines();
		}
		_currentCTAState = stateName;
		
		if (!string.IsNullOrEmpty(_currentCTAState)) {
			_prefabName = GameContextModel<CTAInfoMessage, CTAInfo>.Instance.PrefabNameForState(_currentCTAState);
			
			// A state with no prefab mapping shows nothing but stays recorded as current.
			if (_prefabName == null) {
				return;
			}
			
			ConstructGameObject();
		}
	}
	
	public void RefreshContainer() {
		// With no object yet, this retries showing the current state; otherwise it reparents under
		// a descendant named CTAContainer, or this transform, keeping local coordinates.
		if (_ctaObject == null) {
			ShowCTAForState(_currentCTAState);
			return;
		}
		Transform container = transform.FindRecursively(kCTAContainerName);
		if (container != null) {
			_ctaObject.transform.SetParent(container, false);
		} else {
			_ctaObject.transform.SetParent(transform, false);
		}
	}
	
	public void HideCTA() {
		if (_instantiator != null) {
			_instantiator.StopAllCoroutines();
		}
		_currentCTAState = null;
		PrefabLoader.DestroyObject(_ctaObject, _prefabName, kCTAPoolLimit, string.Empty);
		_ctaObject = null;
		_prefabName   = null;
	}

	protected virtual void SetUpCTAGameObject(GameObject ctaObject) {
		_ctaObject = ctaObject;
		RefreshContainer();
	}
	
	void ConstructGameObject() {
		if (gameObject == null) {
			return;
		}
		if (_instantiator == null) {
			_instantiator = gameObject.AddComponent<PrefabLoader>();
		}
		// The callback sets up the object and then removes the loader, so the next load adds a
		// fresh one.
		_instantiator.InstantiateObject(_prefabName, delegate(GameObject newObject) {
			SetUpCTAGameObject(newObject);
			Destroy(_instantiator);
			_instantiator = null;
		});
	}

} // CTABehaviour
} // namespace Belsavel { namespace CellBoard {
