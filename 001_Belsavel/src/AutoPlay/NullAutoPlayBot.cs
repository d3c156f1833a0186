/*
 * A do-nothing IAutoPlayBot: both flags read false and ignore writes, and the trial methods have
 * no effect. ShouldContinueTrial returns false, so a trial loop driven by it ends at once.
 */
namespace Belsavel.AutoPlay 
{
	public class NullAutoPlayBot : IAutoPlayBot
	{
		public NullAutoPlayBot ()
		{
		}
		
		#region IAutoPlayBot implementation
		
		public bool AutoPlayEnabled {
			get {
				return false;
			}
			set {
			}
		}
		
		public bool SpeedThroughEnabled {
			get {
				return false;
			}
			set {
			}
		}
		
		
		public void StartTrial (int totalNumberOfGameIterations)
		{
		}
		
		public bool ShouldContinueTrial ()
		{
			return false;
		}
		
		public void CompleteOneGameIteration (int movesMade)
		{
		}
		
		public void CompleteTrial ()
		{
		}


		#endregion
	}
}
