/*
 * Board-arranging mode: each transition runs the base GameMode step, then its own work, then every
 * registered listener. Entering clears the selection and creates a SelectionDisabler, which
 * WillLeaveGameMode disposes, so one exists only while the mode is active.
 */
using System;
using System.Collections.Generic;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	/// <summary>
	/// Represents the game mode when users are arranging their board
	/// </summary>
	public class BoardDesignMode : GameMode, ISelectionMode
	{
		protected SelectionDisabler _selectionDisabler;
		/// <summary>
		/// Static, so listeners registered once are shared by every instance of this mode; because
		/// it is a set, adding the same listener twice keeps a single entry.
		/// </summary>
		private static readonly HashSet<IGameModeListener> _listeners = new HashSet<IGameModeListener>();

		public static event Action OnBoardDesignModeEntered = () => {};
		public static event Action OnBoardDesignModeDidLeave = () => {};
		public static event Action OnBoardDesignModeWillLeave = () => {};

		public virtual string SelectionMode
		{
			get { return "BoardDesignMode"; }
		}

		public static void AddListener (IGameModeListener<BoardDesignMode> listener)
		{
			// The cast succeeds only if the listener also implements the non-generic
			// IGameModeListener; otherwise it throws InvalidCastException.
			_listeners.Add ((IGameModeListener) listener);
		}

		public static void RemoveListener (IGameModeListener<BoardDesignMode> listener)
		{
			_listeners.Remove ((IGameModeListener) listener);
		}

		public override void WillEnterGameMode ()
		{
			base.WillEnterGameMode ();

			// Listeners must not add or remove themselves from inside these callbacks, since
			// changing the set while it is being enumerated throws.
			foreach (var listener in _listeners)
			{
				listener.WillEnterGameMode ();
			}
		}

		public override void DidEnterGameMode ()
		{
			base.DidEnterGameMode ();
			Singleton<SelectionManager>.Instance.Deselect ();
			
			if (_selectionDisabler == null)
			{
				_selectionDisabler = new SelectionDisabler (this, false);
			}
			
			OnBoardDesignModeEntered();
			
			foreach (var listener in _listeners)
			{
				listener.DidEnterGameMode ();
			}
		}

		public override void WillLeaveGameMode ()
		{
			base.WillLeaveGameMode ();

			if (_selectionDisabler != null)
			{
				_selectionDisabler.Dispose ();
				_selectionDisabler = null;
			}
			
			OnBoardDesignModeWillLeave();
			
			foreach (var listener in _listeners)
			{
				listener.WillLeaveGameMode ();
			}
		}

		public override void DidLeaveGameMode ()
		{
			base.DidLeaveGameMode ();
			OnBoardDesignModeDidLeave();
			
			foreach (var listener in _listeners)
			{
				listener.DidLeaveGameMode ();
			}
		}
	}
}
