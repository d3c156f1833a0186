/*
 * Unity component that relays BoardDesignMode transitions to its own GameObject. It joins the
 * mode's static listener set in Awake, leaves it in OnDestroy, and turns each callback into a
 * SendMessage with a mode-specific method name.
 */
using UnityEngine;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	public class BoardDesignListener : MonoBehaviour, IGameModeListener, IGameModeListener<BoardDesignMode>
	{
		#region	IGameModeListener implementation

		public bool IsSubscribed { get; set; }
		
		void Awake ()
		{
			BoardDesignMode.AddListener (this);
		}

		void OnDestroy ()
		{
			BoardDesignMode.RemoveListener (this);
		}

		public void WillEnterGameMode ()
		{
			// DontRequireReceiver lets the message pass silently when no component on this
			// GameObject defines the method, so handlers are optional.
			gameObject.SendMessage ("UserWillEnterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
		}

		public void DidEnterGameMode ()
		{
			gameObject.SendMessage ("UserDidEnterBoardDesignMode", SendMessageOptions.DontRequireReceiver);
		}

		public void WillLeaveGameMode ()
		{
			gameObject.SendMessage ("UserWillLeaveBoardDesignMode", SendMessageOptions.DontRequireReceiver);
		}

		public void DidLeaveGameMode ()
		{
			gameObject.SendMessage ("UserDidLeaveBoardDesignMode", SendMessageOptions.DontRequireReceiver);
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
