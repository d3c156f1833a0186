/*
 * Local-board play mode that turns on CTAs, interactive rewards and progress bars when entered,
 * and turns them off again in DidLeaveGameMode, raising a static event after each switch.
 */
using System;
using Belsavel.InputHandling;
using   Belsavel.CellBoard;
using   Belsavel.Rewards;


namespace Belsavel.GameModes
{
	/// <summary>
	/// Represents the game mode when users are playing on their local board
	/// </summary>
	public class LocalBoardMode : GameMode, ISelectionMode
	{
		protected SelectionDisabler _selectionDisabler;
		
		public static event Action OnLocalBoardModeDidEnter = () => {};
		public static event Action OnLocalBoardModeWillLeave = () => {};
		
		public virtual string SelectionMode
		{
			get { return String.Empty; }
		}

		public override void DidEnterGameMode ()
		{
			base.DidEnterGameMode ();
			// Clears any selection left from the previous mode before enabling the board's
			// interactive parts.
			Singleton<SelectionManager>.Instance.Deselect ();

            CTABehaviour.EnableCTAs();
            InteractiveReward.EnableInteractiveRewards();
            ProgressBarView.EnableProgressBars();
			OnLocalBoardModeDidEnter();
			
			if( CTABehaviour.CTAsDisabled() )
			{
			}
		}

		public override void DidLeaveGameMode ()
		{
			base.DidLeaveGameMode ();

            CTABehaviour.DisableCTAs();
            InteractiveReward.DisableInteractiveRewards();
            ProgressBarView.DisableProgressBars();
			// The will-leave event is raised here, after the base leave step and the disables.
			OnLocalBoardModeWillLeave();
		}
	}
}
