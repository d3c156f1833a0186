/*
 * Ground-editing mode. On entry it clears the selection, creates a SelectionDisabler and raises
 * OnGroundEditModeEntered. Leaving disposes the disabler before the will-leave event, and the
 * did-leave event fires after the base step.
 */
using System;
using Belsavel.Core.GameContext;
using Belsavel.InputHandling;


namespace Belsavel.GameModes
{
	/// <summary>
	/// Represents the game mode when users are editing their ground
	/// </summary>
	public class GroundEditMode : GameMode, ISelectionMode
	{
		/// <summary>
		/// Static: one value shared across all instances.
		/// </summary>
		public static int tileId;
		private SelectionDisabler _selectionDisabler;

		public static event Action OnGroundEditModeEntered = () => {};
		public static event Action OnGroundEditModeWillLeave = () => {};
		public static event Action OnGroundEditModeDidLeave = () => {};

		public string SelectionMode
		{
			get { return "GroundEditMode"; }
		}

		public override void DidEnterGameMode ()
		{
			base.DidEnterGameMode ();

			Singleton<SelectionManager>.Instance.SelectObject (null);
			this._selectionDisabler = new SelectionDisabler (this, false);
			OnGroundEditModeEntered();
		}

		public override void WillLeaveGameMode ()
		{
			base.WillLeaveGameMode ();

			_selectionDisabler.Dispose ();
			this._selectionDisabler = null;
			OnGroundEditModeWillLeave();
		}
		
		public override void DidLeaveGameMode ()
		{
			base.DidLeaveGameMode ();
			OnGroundEditModeDidLeave();
		}
	}
}
