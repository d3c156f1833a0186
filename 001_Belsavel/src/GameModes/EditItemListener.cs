/*
 * Unity component that forwards each EditableItemEditMode transition as a SendMessage to its own
 * GameObject.
 */
using UnityEngine;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	public class EditItemListener : MonoBehaviour, IGameModeListener, IGameModeListener<EditableItemEditMode>
	{
		#region	IGameModeListener implementation

		public bool IsSubscribed { get; set; }
		
		/// <summary>
		/// Registering in Awake and removing in OnDestroy keeps a destroyed component out of the
		/// mode's set.
		/// </summary>
		void Awake ()
		{
			EditableItemEditMode.AddListener(this);
		}
		
		void OnDestroy ()
		{
			EditableItemEditMode.RemoveListener(this);
		}
		
		public void WillEnterGameMode ()
		{
			// With DontRequireReceiver, a message that no component handles is dropped without
			// error, so components opt in by defining a method of that name.
			gameObject.SendMessage ("UserWillEnterCellEditMode", SendMessageOptions.DontRequireReceiver);
		}
		
		public void DidEnterGameMode ()
		{
			gameObject.SendMessage ("UserDidEnterCellEditMode", SendMessageOptions.DontRequireReceiver);
		}
		
		public void WillLeaveGameMode ()
		{
			gameObject.SendMessage ("UserWillLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);
		}
		
		public void DidLeaveGameMode ()
		{
			gameObject.SendMessage ("UserDidLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);
		}

		public void WillReenterGameMode ()
		{
			gameObject.SendMessage ("UserWillReenterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
		}
		
		public void DidReenterGameMode ()
		{
			gameObject.SendMessage ("UserDidReenterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
		}

		#endregion
	}
}
