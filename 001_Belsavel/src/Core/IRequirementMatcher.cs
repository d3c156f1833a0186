/*
 * Checks a requirement either on its own or against a given matchable.
 */
namespace Belsavel.Core
{
    public interface IRequirementMatcher
    {
        bool Matches();

        bool Matches(IMatchable matchable);
    }
}
