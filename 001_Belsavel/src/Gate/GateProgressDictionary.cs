/*
 * Maps gate source ids to progress objects. The map is rebuilt from each GateProgressListMessage
 * and can also receive entries created locally when a gate is first reached.
 */
using System.Collections.Generic;
using Belsavel.Core;


namespace Belsavel.Gate
{
/// @class GateProgressDictionary
/// @brief A dictionary of gate progress objects with the gate source id as the key.
public class GateProgressDictionary : GameContextModel<GateProgressListMessage>, IGateProgressDictionary
{
    private Dictionary<int, IGateProgress> _gateProgressMap = new Dictionary<int, IGateProgress>();
    #region IGateProgressDictionary implementation

    public IGateProgress LoadBySourceId(int sourceId)
    {
        return _gateProgressMap.GetValueOrDefault(sourceId);
    }
    #endregion
    #region Overrides

    protected override void HandleDataUpdated (GateProgressListMessage data) {
        // Clearing first means a server update also drops locally created entries that were not in
        // the payload.
        _gateProgressMap.Clear();

        if (data == null || data.values == null) {
            return;
        }

        for (int i = 0; i < data.values.Length; i++) {
            IGateProgress gateProgress = new GateProgress(data.values[i]);
            // Add throws ArgumentException if the payload repeats a source id.
            _gateProgressMap.Add(gateProgress.sourceId , gateProgress);
        }
    }
    #endregion

    #region Public

    /// <summary>
    /// Add throws if the source id already exists, so callers check LoadBySourceId for null first,
    /// as GateManager does.
    /// </summary>
    public IGateProgress CreateNewGateProgressForSourceId(int sourceId)
    {
        if (_gateProgressMap == null)
            _gateProgressMap = new Dictionary<int, IGateProgress>();

        IGateProgress gateProgress = new GateProgress(sourceId);
        _gateProgressMap.Add(sourceId, gateProgress);

        return gateProgress;
    }
    #endregion
}
}
