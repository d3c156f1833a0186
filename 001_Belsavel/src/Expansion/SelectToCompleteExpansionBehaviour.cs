/*
 * Lets a tap on a sign in the ready-to-finish state complete the expansion. The state machine adds
 * this component to the sign's object and removes every copy on exit. A managed selection asks the
 * sign to tap-finish, plays the completion sound on success and always clears the selection. The
 * selection system sees it as active only once the expansion timer has finished.
 */
using Belsavel.Expansion;
using UnityEngine;
using Belsavel.InputHandling;
using Belsavel.Audio;
using Belsavel.Core;

namespace Belsavel.Expansion
{
	public class SelectToCompleteExpansionBehaviour : MonoBehaviour, ISelectionSubscriber
	{
		private const string kCompleteExpansionAudioAction = "expansionComplete";

		AppExpansionSignBehaviour _expansionBehaviour;
		
		/// <summary>
		/// Adds select to complete expansion behaviour.
		/// </summary>
		/// <param name="expansionBehaviour">Expansion behaviour.</param>
		public static void AddSelectToCompleteExpansionBehaviour (AppExpansionSignBehaviour expansionBehaviour)
		{
			// Clears any current selection before the component is attached.
			Singleton<SelectionManager>.Instance.Deselect ();

			SelectToCompleteExpansionBehaviour scriptBehaviour = expansionBehaviour.gameObject.AddComponent<SelectToCompleteExpansionBehaviour>();
			scriptBehaviour._expansionBehaviour = expansionBehaviour;
		}
		
		public static void RemoveSelectToCompleteExpansionBehaviour (AppExpansionSignBehaviour expansionBehaviour)
		{
			SelectToCompleteExpansionBehaviour[] behaviours = expansionBehaviour.gameObject.GetComponents<SelectToCompleteExpansionBehaviour> ();
			// Removes every copy, so repeated adds are all cleaned up.
			foreach (var behaviour in behaviours) {
				Destroy (behaviour);
			}
		}
		
		#region ISelectionSubscriber implementation
		
		public void OnManagedSelection ()
		{
			bool finished = _expansionBehaviour.TapToFinishExpansion ();
			if (!finished) {
			} else {
				// being able to tap to finish means that the expansion is molded
				Singleton<AudioController>.Instance.PlaySFXForAction (kCompleteExpansionAudioAction);
			}
			// The selection is cleared whether or not the finish succeeded.
			Singleton<SelectionManager>.Instance.Deselect();
		}
		
		public void OnManagedDeselection ()
		{
			// Empty
		}
		
		public bool IsActive ()
		{
			return _expansionBehaviour.IsExpansionTimerFinished;
		}
		
		#endregion
	}
}
