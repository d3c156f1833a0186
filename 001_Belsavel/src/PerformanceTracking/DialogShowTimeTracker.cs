/*
 * Aggregates dialog display times per dialog name from the timers that the base TimeTracker
 * completes, then hands them out as DialogShowTimeMessage records. Each completed timer adds one
 * showing to its name's count, total and maximum. FlushData converts every entry and clears the
 * store, and disabling tracking also discards what was gathered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavel.PerformanceTracking.ChangeEvents;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    public class DialogShowTimeTracker : TimeTracker
    {
        public class Data
        {
            public Data(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
            public int ShownCount { get; private set; }
            public long TotalTime { get; private set; }
            public long MaxTime { get; private set; }

            /// <summary>
            /// Uses integer division. Every stored Data has been aggregated at least once before
            /// FlushData reads it, so ShownCount is not zero there.
            /// </summary>
            public long AvgTime
            {
                get { return TotalTime/ShownCount; }
            }

            /// <summary>
            /// Example: times of 100 and 301 give ShownCount 2, TotalTime 401, MaxTime 301, and an
            /// AvgTime of 200 after truncation.
            /// </summary>
            public void Aggregate(long timeElapsed)
            {
                ShownCount++;
                TotalTime += timeElapsed;

                if (timeElapsed > MaxTime)
                {
                    MaxTime = timeElapsed;
                }
            }

            public override string ToString()
            {
                return string.Format("Shown: ({0}), Time: (Avg:{1}, Max:{2})", ShownCount, AvgTime, MaxTime);
            }
        }

        private Dictionary<string, Data> _dialogShownData = new Dictionary<string, Data>();

        public bool HasData()
        {
            return _dialogShownData.Count > 0;
        }

        public override void EnableTimeTracking(bool enabled)
        {
            base.EnableTimeTracking(enabled);

            if (!enabled)
            {
                _dialogShownData.Clear();
            }
        }

        public DialogShowTimeMessage[] FlushData()
        {
            // Convert our custom data to protobuf friendly messages
            var messages = new DialogShowTimeMessage[_dialogShownData.Count];
            int dialogIndex = 0;

            foreach (var data in _dialogShownData)
            {
                var name = data.Key;
                var t = data.Value;

                messages[dialogIndex] = new DialogShowTimeMessage(name, t.ShownCount, t.AvgTime, t.MaxTime);
                dialogIndex++;
            }

            // Clearing after conversion starts the next reporting period empty.
            _dialogShownData.Clear();

            return messages;
        }

        /// <summary>
        /// The finished timer's key serves as the dialog name, and timedOut does not affect what is
        /// recorded.
        /// </summary>
        protected override void OnTimerComplete(string key, long timeElapsed, bool timedOut)
        {
            base.OnTimerComplete(key, timeElapsed, timedOut);

            AddDialogShowTimeData(key, timeElapsed);
        }

        /// <summary>
        /// Creates the entry on a name's first showing and then aggregates, so repeated showings of
        /// a name accumulate in one Data.
        /// </summary>
        private void AddDialogShowTimeData(string name, long timeElapsed)
        {
            if (!_dialogShownData.ContainsKey(name))
            {
                var newData = new Data(name);

                _dialogShownData.Add(name, newData);
            }

            _dialogShownData[name].Aggregate(timeElapsed);
        }
    }
}
