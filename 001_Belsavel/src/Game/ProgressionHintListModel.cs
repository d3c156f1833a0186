/*
 * Holds the loaded progression hints both in load order and keyed by id, and rebuilds both
 * whenever the model's data updates. LoadById returns null for an unknown id.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Game
{
    [System.Serializable]
    public class ProgressionHintListModel : GameContextModel<ProgressionHintListMessage> 
    {
        public bool ProgressionHintExists(int hintId)
        {
            return _progressionHintMap.ContainsKey(hintId);
        }

        public ProgressionHint LoadById(int hintId)
        {
            if (!ProgressionHintExists(hintId)) { return null; }

            return _progressionHintMap[hintId];
        }

        public List<ProgressionHint> AllProgressionHints
        {
            get { return _progressionHints; }
        }

        protected override void HandleDataUpdated(ProgressionHintListMessage data)
        {
            _progressionHintMap.Clear();
            _progressionHints.Clear();

            // Both collections are cleared first so that stale hints disappear. Dictionary.Add
            // throws on a repeated id, and in that case the map and list stay only partly filled.
            foreach (ProgressionHintMessage message in data.values)
            {
                ProgressionHint hint = new ProgressionHint(message);
                _progressionHintMap.Add(hint.Id, hint);
                _progressionHints.Add(hint);
            }
        }

        private Dictionary<int, ProgressionHint> _progressionHintMap = new Dictionary<int, ProgressionHint>();
        private List<ProgressionHint> _progressionHints = new List<ProgressionHint>();
    }
}
