/*
 * Counts game iterations and moves for an automated trial. StartTrial mutes sound and music,
 * resets the counters and records the start time. Callers loop while ShouldContinueTrial is true
 * and report each finished game through CompleteOneGameIteration. CompleteTrial then logs the
 * elapsed time and the average moves per game.
 */
using Belsavel.Audio;
using UnityEngine;

namespace Belsavel.AutoPlay 
{
	public class AutoPlayBot : IAutoPlayBot
	{
		private bool _autoPlayEnabled = false;
		private bool _speedThroughEnabled = false;

		public AutoPlayBot ()
		{
		}

		public int CurrentGameIteration { get; set; }
		public int TotalNumberOfGameIterations { get; set; }
		public int TotalMoveAmount { get; set; }
		public float TrialStartTime { get; set; }

		#region IAutoPlayBot implementation

		public bool AutoPlayEnabled {
			get { return _autoPlayEnabled; }
			set { _autoPlayEnabled = value; }
		}

		public bool SpeedThroughEnabled {
			get { return _speedThroughEnabled; }
			set { _speedThroughEnabled = value; }
		}


		public void StartTrial (int totalNumberOfGameIterations)
		{
			// Both master volumes are set to zero for the run, and nothing in this class sets them
			// back.
			AudioController.Instance.SetMasterVolumeSFX(0f);
			AudioController.Instance.SetMasterVolumeMusic(0f);

			CurrentGameIteration = 0;
			TotalNumberOfGameIterations = totalNumberOfGameIterations;
			TotalMoveAmount = 0;

			// Game time in seconds since startup; CompleteTrial subtracts it to get the trial
			// length.
			TrialStartTime = UnityEngine.Time.time;
		}

		public bool ShouldContinueTrial ()
		{
			return CurrentGameIteration < TotalNumberOfGameIterations;
		}

		public void CompleteOneGameIteration (int movesMade)
		{
			Debug.Log("Autoplaybot complete moves made=" + movesMade);

			CurrentGameIteration++;
			TotalMoveAmount += movesMade;
		}

		public void CompleteTrial ()
		{
			float timeSpent = UnityEngine.Time.time - TrialStartTime;
			// Divides by the requested iteration count, not CurrentGameIteration; for example, 120
			// moves over 4 iterations gives 30.
			float averageMoves = (float)TotalMoveAmount / (float)TotalNumberOfGameIterations;

			Debug.Log("Autoplaybot trial completed trials=" + TotalNumberOfGameIterations);
			Debug.Log("Autoplaybot timeSpent=" + timeSpent);
			Debug.Log("Autoplaybot average moves=" + averageMoves);
		}



		#endregion



	}
}
