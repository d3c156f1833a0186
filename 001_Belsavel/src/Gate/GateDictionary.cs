/*
 * Holds the current gates keyed by source id and rebuilds them each time the game context delivers
 * a new GateListMessage. It can also be enumerated.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Gate
{
/// @class GateDictionary
/// @brief A dictionary of gates with the source id as the key and gate as the value.
public class GateDictionary : GameContextModel<GateListMessage>, IGateDictionary
{
    private Dictionary<int, IGate> _gateMap = new Dictionary<int, IGate>();

    public GateDictionary() : base()
    {
        // The newest constructed instance becomes the one GateDictionaryFactory returns.
        GateDictionaryFactory.SetGateDictionary(this);
    }

    // Explicit implementation of IEnumerable.GetEnumerator()

    #region  IEnumerable implementation

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
    #endregion

    #region IGateDictionary implementation

    public IGate LoadBySourceId(int sourceId)
    {
        return _gateMap.GetValueOrDefault(sourceId);
    }
    #endregion

    #region Overrides

    protected override void HandleDataUpdated(GateListMessage data)
    {
        // Clearing first means a null payload leaves the dictionary empty.
        _gateMap.Clear();

        if (data == null || data.values == null)
        {
            return;
        }

        for (int i = 0; i < data.values.Length; i++)
        {
            IGate gate = new Gate(data.values[i]);
            // Dictionary.Add throws ArgumentException if two messages share a source id.
            _gateMap.Add(gate.SourceId, gate);
        }

        // Reached only after a non-null payload. It clears GateManager's cached next-gate id, and
        // only does so once a delegate is set.
        GateManager.Instance.RefreshGates();
    }

    public IEnumerator<IGate> GetEnumerator()
    {
        // Yields gates in dictionary order; GateManager picks the lowest unpassed source id
        // itself.
        foreach (KeyValuePair<int, IGate> pair  in _gateMap)
            yield return pair.Value;
    }

    #endregion
}
}
