/*
 * Cell-editing mode that runs the base GameMode step, then its own work, then every registered
 * listener. While active it holds a SelectionDisabler and watches game-context updates, disabling
 * itself through the GameModeManager when board data changes.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	/// <summary>
	/// Represents the game mode when users are editing a cell
	/// </summary>
	public class EditableItemEditMode : GameMode, ISelectionMode
	{
		private static readonly HashSet<IGameModeListener> _listeners = new HashSet<IGameModeListener>();
		protected SelectionDisabler _selectionDisabler;

		public virtual string SelectionMode
		{
			get { return "EditableItemEditMode"; }
		}

		public static void AddListener (IGameModeListener<EditableItemEditMode> listener)
		{
			_listeners.Add ((IGameModeListener) listener);
		}

		public static void RemoveListener (IGameModeListener<EditableItemEditMode> listener)
		{
			_listeners.Remove ((IGameModeListener) listener);
		}

		public override void WillEnterGameMode ()
		{
			base.WillEnterGameMode ();

			foreach (var listener in _listeners)
			{
				listener.WillEnterGameMode ();
			}
		}

		public override void DidEnterGameMode ()
		{
			base.DidEnterGameMode ();
			
			Singleton<SelectionManager>.Instance.SelectObject (null);
			// A new disabler is created on each entry, and WillLeaveGameMode expects it to exist,
			// so entering must come before leaving.
			this._selectionDisabler = new SelectionDisabler (this, false);

			foreach (var listener in _listeners)
			{
				listener.DidEnterGameMode ();
			}

			// Subscribed last, so the handler runs only once entry is complete; the static event
			// keeps a reference to this mode until WillLeaveGameMode removes it, before doing
			// anything else.
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
		}
	
		public override void WillLeaveGameMode ()
		{
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
			base.WillLeaveGameMode ();
			
			_selectionDisabler.Dispose ();
			this._selectionDisabler = null;
			
			foreach (var listener in _listeners)
			{
				listener.WillLeaveGameMode ();
			}
		}

		public override void DidLeaveGameMode ()
		{
			base.DidLeaveGameMode ();

			foreach (var listener in _listeners)
			{
				listener.DidLeaveGameMode ();
			}
		}

		private void HandleOnGameContextUpdated (Dictionary<string, object> updatedKeys)
		{
			// Only updates whose keys include "Board" matter; for example, an update carrying just
			// a coins key is ignored.
			if (!updatedKeys.ContainsKey ("Board")) return;

			//Since board data has been changed, the GameMode needs to be deactivated
			Singleton<GameModeManager>.Instance.DisableGameMode <EditableItemEditMode> ();
		}
	}
}
