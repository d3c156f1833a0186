/*
 * On managed selection, runs a game action that centers the camera on this transform. Deselection
 * does nothing, and IsActive reports the object's own active flag.
 */
using UnityEngine;

using Belsavel.InputHandling;
using Belsavel.Actions;

namespace Belsavel.Core
{
	public class CenterCameraOnSelect : MonoBehaviour, ISelectionSubscriber 
	{
		public void OnManagedSelection()
		{
			GameActionCenterCameraOnTransform centerAction = new GameActionCenterCameraOnTransform(base.transform);
			centerAction.Execute();
		}

		public void OnManagedDeselection()
		{}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}
	}
}
