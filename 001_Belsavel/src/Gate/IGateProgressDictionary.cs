/*
 * Looks up the gate progress for a source id, or creates a new progress entry for one.
 */
namespace Belsavel.Gate
{
    public interface IGateProgressDictionary
    {
        IGateProgress LoadBySourceId(int sourceId);
        IGateProgress CreateNewGateProgressForSourceId(int sourceId);
    }
}
