/*
 * Drags an object by casting a ray from the pointer onto surfaces in dragAlongLayerMask. While
 * enabled, it points the GameObjectSelectionTouchValidator on the TouchInput object at itself,
 * registers that validator and invalidates the touch in progress. Disabling removes the validator
 * again.
 */
namespace Belsavel.InputHandling
{
	using Belsavel.Core;
	using UnityEngine;
	using UnityEngine.EventSystems;

    [RequireComponent(typeof(Collider))]
    public class DraggableObjectAlongPlane : DraggableObject
	{
		public LayerMask dragAlongLayerMask;
		public float raycastDistance = 100f;
		
		private GameObjectSelectionTouchValidator _editModeValidator;
		
		protected override void HandleAwake()
		{
			_editModeValidator = Singleton<TouchInput>.Instance.gameObject.GetOrAddComponent<GameObjectSelectionTouchValidator>();
		}

		void OnEnable()
		{
			_editModeValidator.selectedGameObject = gameObject;
			Singleton<TouchInput>.Instance.touchValidators.Add(_editModeValidator);
			Singleton<TouchInput>.Instance.InvalidateCurrentTouch();
		}
		
		void OnDisable()
		{
			// Clears the target only if it still points at this object.
			if(_editModeValidator.selectedGameObject == gameObject)
				_editModeValidator.selectedGameObject = null;
			
			Singleton<TouchInput>.Instance.touchValidators.Remove(_editModeValidator);
		}
		
		protected override void DragObject(Camera eventCamera, Vector2 pointerPosition)
		{
			Vector3 objectPosition = transform.position;
			RaycastHit hit;
			Ray ray = eventCamera.ScreenPointToRay(pointerPosition);
            // If the ray hits nothing within raycastDistance, the position stays unchanged.
            if (Physics.Raycast(ray, out hit, raycastDistance, dragAlongLayerMask))
			{
                transform.position = new Vector3(hit.point.x, objectPosition.y, hit.point.z);  // move the object based on the mouse position.
			}
			
			HandleDragUpdated();
		}
	}
}
