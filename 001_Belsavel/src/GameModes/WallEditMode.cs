/*
 * Wall-editing mode: entry clears the selection, creates a SelectionDisabler and raises
 * OnWallEditModeEntered; WillLeaveGameMode disposes the disabler and then raises the will-leave
 * event, and DidLeaveGameMode raises the did-leave one.
 */
using System;
using Belsavel.Core.GameContext;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	/// <summary>
	/// Represents the game mode when users are editing their walls
	/// </summary>
	public class WallEditMode : GameMode, ISelectionMode
	{
		/// <summary>
		/// Static, so every instance reads and writes the same value.
		/// </summary>
		public static int tileId;
		private SelectionDisabler _selectionDisabler;

		public static event Action OnWallEditModeEntered = () => {};
		public static event Action OnWallEditModeWillLeave = () => {};
		public static event Action OnWallEditModeDidLeave = () => {};

		public string SelectionMode
		{
			get { return "WallEditMode"; }
		}

		public override void DidEnterGameMode ()
		{
			base.DidEnterGameMode ();

			Singleton<SelectionManager>.Instance.SelectObject (null);
			this._selectionDisabler = new SelectionDisabler (this, false);
			OnWallEditModeEntered();
		}

		public override void WillLeaveGameMode ()
		{
			base.WillLeaveGameMode ();

			// Needs a prior DidEnterGameMode; with no disabler, calling Dispose on null throws.
			_selectionDisabler.Dispose ();
			_selectionDisabler = null;
			OnWallEditModeWillLeave();
		}

		public override void DidLeaveGameMode ()
		{
			base.DidLeaveGameMode ();
			OnWallEditModeDidLeave();
		}
	}
}
