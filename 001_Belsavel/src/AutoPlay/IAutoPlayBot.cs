/*
 * Auto-play bot contract: start a trial of a set number of game iterations, report the moves made
 * in each iteration, then complete the trial.
 */
namespace Belsavel.AutoPlay
{
    public interface IAutoPlayBot
    {
        bool AutoPlayEnabled { get; set; }
        bool SpeedThroughEnabled { get; set; }

        void StartTrial(int totalNumberOfGameIterations);
        bool ShouldContinueTrial();
        void CompleteOneGameIteration(int movesMade);
        void CompleteTrial();
    }
}
