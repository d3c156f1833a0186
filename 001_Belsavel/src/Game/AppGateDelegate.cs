using System.Collections.Generic;
using Belsavel.Gate;
using Belsavel.Levels;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    /// <summary>
    /// The app's gate rules, which GateManager hands its checks to. A gate stands before the puzzle
    /// level of its source id: it is passed once the server has unlocked that level (the level has
    /// progress in the player's PuzzleUserInfo), and the gates are reached one at a time, in the
    /// order GateManager keeps them: only the next locked gate can be reached. The rules are read
    /// when asked, so no checker runs between checks.
    /// </summary>
    public class AppGateDelegate : GateDelegate
    {
        /// <summary>
        /// The gates passed on this device since the start, before the server's unlocking of their
        /// levels comes back.
        /// </summary>
        private HashSet<int> _passedSourceIds = new HashSet<int>();

        public AppGateDelegate()
        {
            GateManager.OnGatePassed += HandleGatePassed;
        }

        public override void SetupGateChecker()
        {
        }

        public override void DestroyGateChecker()
        {
            GateManager.OnGatePassed -= HandleGatePassed;
        }

        private void HandleGatePassed(IGate gate, int favorCost)
        {
            _passedSourceIds.Add(gate.SourceId);
            // The passed gate is no longer the next locked one.
            GateManager.Instance.DirtyCachedGateSourceId();
        }

        public override bool CanReachGate(IGate gate)
        {
            IGate nextLockedGate = GateManager.Instance.NextLockedGate();
            return gate != null && nextLockedGate != null && nextLockedGate.SourceId == gate.SourceId;
        }

        public override bool HasPassedGate(IGate gate)
        {
            if (_passedSourceIds.Contains(gate.SourceId))
            {
                return true;
            }
            if (!PuzzleUserInfo.Instance.HasData())
            {
                return false;
            }
            LevelProgressDictionaryMessage levelProgress = PuzzleUserInfo.Instance.Data.PuzzleUserInfo.levelProgress;
            return levelProgress != null && levelProgress.data.ContainsKey(gate.SourceId);
        }

        /// <summary>
        /// A level is locked while a gate stands before it that is not passed.
        /// </summary>
        public override bool IsLockedByGate(int sourceId)
        {
            IGate gate = GateManager.Instance.GateForSourceId(sourceId);
            return gate != null && !HasPassedGate(gate);
        }
    }
}
