using UnityEngine;
using Belsavel.Actions;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
	/// <summary>
	/// Runs its action each time this object is selected. The owner sets the action and may swap
	/// it later; with none set a selection does nothing.
	/// </summary>
	public class PerformActionOnSelectedBehaviour : MonoBehaviour, ISelectionSubscriber
	{
		public IGameAction Action { get; set; }

		public void OnManagedSelection()
		{
			if (Action != null)
			{
				Action.Execute();
			}
		}

		public void OnManagedDeselection()
		{}

		public bool IsActive()
		{
			return gameObject.activeSelf;
		}
	}
}
