/*
 * Converts between DateTime and Unix seconds and adds a skew offset to give a corrected clock. It
 * also advances periodic refill checkpoints and formats second counts as countdown text. The
 * numeric formatters build HH:MM:SS-style strings directly. The others fetch localized unit
 * strings by key from the AppStrings context model and join them. Several formatters share one
 * static StringBuilder, clearing it first and returning a new string, so their calls must not
 * interleave across threads.
 */
using UnityEngine;
using System;
using System.Text;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    public static class TimeUtils
    {
        /// <summary>
        /// Seconds that Now adds to UnixTime. At 0, Now equals the device clock.
        /// </summary>
        public static long timeSkew = 0;

        /// <summary>
        /// Each user of this buffer clears it before writing. ToString returns a separate string,
        /// so later reuse of the buffer leaves earlier results unchanged.
        /// </summary>
        private static StringBuilder _stringBuilder = new StringBuilder();

        /// <summary>
        /// Whole seconds since 1970 by the device's UTC clock, with no skew applied.
        /// </summary>
        public static long UnixTime
        {
            get { return GetUnixTimeFromDate(DateTime.UtcNow); }
        }

        /// <summary>
        /// A value paired with the Unix second from which its growth is counted.
        /// CalculateNewCheckpoint treats a checkpointTime of 0 as not yet set.
        /// </summary>
        public struct Checkpoint
        {
            public int checkpointTime;
            public int value;
        }

        public static long LocalPreviousMidnightTime
        {
            get
            { 
                // DateTime.Today is local midnight. Subtracting the UTC offset moves it to the
                // matching UTC instant. Example: at +02:00, local midnight becomes 22:00 UTC on
                // the previous day, and that instant's Unix second is returned.
                return GetUnixTimeFromDate(DateTime.Today - TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Today));
            }
        }

        private static DateTime _epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Given a date, return the Unix time representation (total seconds since 1970)
        /// </summary>
        /// <param name='date'>
        /// Date.
        /// </param>
        public static long GetUnixTimeFromDate(DateTime date)
        {
            // DateTime subtraction ignores DateTimeKind, so a local DateTime is converted as if
            // its wall-clock time were UTC. The cast drops fractional seconds by truncating toward
            // zero.
            return (long)((date - _epochStart).TotalSeconds);
        }

        /// <summary>
        /// Advances a value that grows by increment once every timePeriod seconds and is capped at
        /// maxValue. A maxValue of 0 means the value has no cap. All times are Unix seconds.
        /// </summary>
        public static Checkpoint CalculateNewCheckpoint(Checkpoint lastCheckpoint, int timePeriod, int increment, int maxValue, int now)
        {
            Checkpoint newCheckpoint = new Checkpoint();
            // A value already at the cap stays there, and its time restarts at now, so growth
            // counts afresh once the value drops.
            if (lastCheckpoint.value == maxValue && maxValue != 0)
            {
                newCheckpoint.value = maxValue;
                newCheckpoint.checkpointTime = now;
                return newCheckpoint;
            }

            // No start time, no period, or a clock that has not passed the checkpoint: no growth
            // is added, the value is only clamped, and the start moves to now.
            if (lastCheckpoint.checkpointTime == 0 || timePeriod == 0 || now <= lastCheckpoint.checkpointTime)
            {
                newCheckpoint.value = (maxValue == 0 ? lastCheckpoint.value : Mathf.Min(lastCheckpoint.value, maxValue));
                newCheckpoint.checkpointTime = now;
                return newCheckpoint;
            }

            // Example: last = {time 1000, value 2}, period 60, increment 1, max 5, now 1150. The
            // interval is 150, giving quotient 2 and remainder 30, so the value becomes 4.
            DivisionResult result = TimePeriodsBetweenTimes(now, lastCheckpoint.checkpointTime, timePeriod);
            newCheckpoint.value = lastCheckpoint.value + (result.quotient)*increment;
            newCheckpoint.value = (maxValue == 0 ? newCheckpoint.value : Mathf.Min(newCheckpoint.value, maxValue));

            // Reaching the cap discards the partial period. Otherwise the remainder is kept: in
            // the example above the time becomes 1150 - 30 = 1120, so the 30 seconds already
            // elapsed still count.
            if (timePeriod > 0 && maxValue != 0 && newCheckpoint.value == maxValue)
            {
                newCheckpoint.checkpointTime = now;
            }
            else
            {
                newCheckpoint.checkpointTime = now - result.remainder;
            }

            return newCheckpoint;
        }

        public struct DivisionResult
        {
            public int quotient;
            public int remainder;
        };

        /// <summary>
        /// Integer division truncates toward zero, so a negative interval gives a negative quotient
        /// and remainder. A timePeriod of 0 throws DivideByZeroException; CalculateNewCheckpoint's
        /// earlier check keeps it from passing 0.
        /// </summary>
        public static DivisionResult TimePeriodsBetweenTimes(int time1, int time2, int timePeriod)
        {
            DivisionResult result = new DivisionResult();
            int interval = time1 - time2;
            result.quotient = interval / timePeriod;
            result.remainder = interval % timePeriod;
            return result;
        }

        /// <summary>
        /// MM:SS with zero padding. Minutes do not wrap into hours, so 125 gives "02:05" and 3700
        /// gives "61:40".
        /// </summary>
        public static string TimerFromSeconds(int seconds)
        {
            int mins = (seconds / 60);
            seconds %= 60;
            return string.Format("{0}{1}:{2}{3}", (mins >= 10 ? string.Empty : "0"), mins, (seconds >= 10 ? string.Empty : "0"), seconds);
        }

        /// <summary>
        /// Gets the UNIX time with the additional time skew correction
        /// </summary>
        public static long Now
        {
            // The skew is rounded to a whole number before it is added.
            get 
            {
                return (UnixTime + Mathf.RoundToInt(timeSkew));
            }
        }

        /// <summary>
        /// HH:MM:SS from integer division, so 3725 gives "01:02:05". Hours do not wrap into days,
        /// so 90000 gives "25:00:00".
        /// </summary>
        public static string FormatInHMS(int remainingSeconds)
        {
            _stringBuilder.Remove(0, _stringBuilder.Length);
            var hours = (remainingSeconds / 3600).ToString("00");
            if (!string.IsNullOrEmpty(hours))
            {
                _stringBuilder.AppendFormat("{0}:", hours);
            }

            remainingSeconds %= 3600;
            var minutes = (remainingSeconds / 60).ToString("00");
            if (!string.IsNullOrEmpty(minutes))
            {
                _stringBuilder.AppendFormat("{0}:", minutes);
            }

            remainingSeconds %= 60;
            var seconds = remainingSeconds.ToString("00");
            if (!string.IsNullOrEmpty(seconds))
            {
                _stringBuilder.AppendFormat("{0}", seconds);
            }

            return _stringBuilder.ToString();
        }
        
        /// <summary>
        /// Writes the hours and minutes, each followed by a colon, so 3725 gives "01:02:".
        /// </summary>
        public static string FormatInHM(int remainingSeconds)
        {
            _stringBuilder.Remove(0, _stringBuilder.Length);
            
            var hours = (remainingSeconds / 3600).ToString("00");
            if (!string.IsNullOrEmpty(hours))
            {
                _stringBuilder.AppendFormat("{0}:", hours);
            }
            
            remainingSeconds %= 3600;
            var minutes = (remainingSeconds / 60).ToString("00");
            if (!string.IsNullOrEmpty(minutes))
            {
                _stringBuilder.AppendFormat("{0}:", minutes);
            }
            
            return _stringBuilder.ToString();
        }
        
        /// <summary>
        /// MM:SS with minutes not wrapped into hours: 125 gives "02:05" and 3700 gives "61:40".
        /// </summary>
        public static string FormatInMS(int remainingSeconds)
        {
            _stringBuilder.Remove(0, _stringBuilder.Length);
            
            var minutes = (remainingSeconds / 60).ToString("00");
            if (!string.IsNullOrEmpty(minutes))
            {
                _stringBuilder.AppendFormat("{0}:", minutes);
            }
            
            remainingSeconds %= 60;
            var seconds = remainingSeconds.ToString("00");
            if (!string.IsNullOrEmpty(seconds))
            {
                _stringBuilder.AppendFormat("{0}", seconds);
            }
            
            return _stringBuilder.ToString();
        }

        /// <summary>
        /// Each localized part is followed by a space. Minutes appear, even when zero, whenever
        /// hours are nonzero, and seconds appear only when hours are zero. So 3605 gives the H(1)
        /// and M(0) parts, 65 gives M(1) and S(5), and 0 gives an empty string.
        /// </summary>
        public static string FormatInShortHMS(int remainingSeconds)
        {
            _stringBuilder.Remove(0, _stringBuilder.Length);
            var hours = remainingSeconds / 3600;
            if (hours != 0)
            {
                _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", hours));
            }

            remainingSeconds = remainingSeconds % 3600;
            var minutes = remainingSeconds / 60;
            if (minutes != 0 || hours != 0)
            {
                _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", minutes));
            }

            remainingSeconds = remainingSeconds % 60;
            var seconds = remainingSeconds;
            if (seconds != 0 && hours == 0)
            {
                _stringBuilder.AppendFormat("{0} ", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", seconds));
            }

            return _stringBuilder.ToString();
        }

        /// <summary>
        /// Extension method on int. Only positive parts are written, each passed to its key as text
        /// and joined with no separator. Example: 3605 gives the H part followed by the S part.
        /// </summary>
        public static string FormatShortTimeString(this int remainingSeconds)
        {
            _stringBuilder.Remove(0, _stringBuilder.Length);

            int intValue = remainingSeconds / 3600;
            if (intValue > 0)
            {
                string stringValue = intValue.ToString();
                if (!string.IsNullOrEmpty(stringValue)) _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", stringValue));
            }
            
            remainingSeconds = remainingSeconds % 3600;

            intValue = remainingSeconds / 60;
            if (intValue > 0)
            {
                string stringValue = intValue.ToString();
                if (!string.IsNullOrEmpty(stringValue)) _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", stringValue));
            }

            remainingSeconds = remainingSeconds % 60;
            
            if (remainingSeconds > 0)
            {
                string stringValue = remainingSeconds.ToString();
                if (!string.IsNullOrEmpty(stringValue)) _stringBuilder.AppendFormat("{0}", GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", stringValue));
            }
            
            return _stringBuilder.ToString();
        }

        public static string FormatLongTimeString(int remainingSeconds)
        {
            // Hours come from TimeSpan.TotalHours, so full days count as hours: 90000 seconds shows
            // as 25 hours.
            TimeSpan ts = new TimeSpan(0, 0, remainingSeconds);

            // Builds into its own local builder rather than the shared static one.
            StringBuilder stringBuilder = new StringBuilder();

            bool added = false;

            // The singular key is used for exactly one unit and the plural key above that. Zero
            // adds nothing.
            if ((int)ts.TotalHours == 1)
            {
                added = true;
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:HOUR", (int)ts.TotalHours));
            }
            else if ((int)ts.TotalHours > 1)
            {
                added = true;
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:HOURS", (int)ts.TotalHours));
            }

            // Minutes and seconds are the TimeSpan components, 0 to 59. The added flag puts ", "
            // before a part only when an earlier part was written.
            if (ts.Minutes == 1)
            {
                if (added)
                {
                    stringBuilder.AppendFormat(", ", ts.Minutes);
                }

                added = true;
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:MINUTE", ts.Minutes));
            }
            else if (ts.Minutes > 1)
            {
                if (added)
                {
                    stringBuilder.AppendFormat(", ", ts.Minutes);
                }

                added = true;
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:MINUTES", ts.Minutes));
            }

            // The seconds branch leaves added unchanged because no part follows it. Example: 3661
            // gives HOUR(1), ", ", MINUTE(1), ", ", SECOND(1).
            if (ts.Seconds == 1)
            {
                if (added)
                {
                    stringBuilder.AppendFormat(", ", ts.Minutes);
                }

                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:SECOND", ts.Seconds));
            }
            else if (ts.Seconds > 1)
            {
                if (added)
                {
                    stringBuilder.AppendFormat(", ", ts.Minutes);
                }

                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:SECONDS", ts.Seconds));
            }

            return stringBuilder.ToString();
        }

        public static string FormatTwoDigitDHMSString(int remainingSeconds)
        {
            TimeSpan ts = new TimeSpan(0, 0, remainingSeconds);
            
            StringBuilder stringBuilder = new StringBuilder();

            string separator = " ";
            
            // Two or more days show days only. 1.5 days (129600 seconds) has Days = 1, so it falls
            // through to the hours branch and shows 36 h and 0 m.
            if (ts.Days >= 2)
            {
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:D", ts.Days));
            }
            else if (ts.TotalHours >= 1)
            {
                // Flooring TotalHours folds whole days into the hour count.
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", Mathf.FloorToInt( (float)ts.TotalHours) ));
                stringBuilder.AppendFormat(separator);
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
            }
            else if (ts.TotalMinutes >= 1)
            {
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
                stringBuilder.AppendFormat(separator);
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }
            else
            {
                stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }
            
            return stringBuilder.ToString();
        }

        public static string FormatDayOrHMSString(int remainingSeconds)
        {
            TimeSpan ts = new TimeSpan(0, 0, remainingSeconds);

            _stringBuilder.Remove(0, _stringBuilder.Length);

            // Two or more days use the plural key and exactly one day uses the singular key. Under
            // a day, the result is HH:MM:SS from the TimeSpan components, so 3725 gives
            // "01:02:05".
            if (ts.Days >= 2)
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:DAYS", ts.Days));
            }
            else if (ts.Days == 1)
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:DAY", ts.Days));
            }
            else
            {
                var hours = ts.Hours.ToString("00");
                if (!string.IsNullOrEmpty(hours))
                {
                    _stringBuilder.AppendFormat("{0}:", hours);
                }

                var minutes = ts.Minutes.ToString("00");
                if (!string.IsNullOrEmpty(minutes))
                {
                    _stringBuilder.AppendFormat("{0}:", minutes);
                }

                var seconds = (ts.Seconds).ToString("00");
                if (!string.IsNullOrEmpty(seconds))
                {
                    _stringBuilder.AppendFormat("{0}", seconds);
                }
            }

            return _stringBuilder.ToString();
        }

        public static string FormatTwoDigitDHMSFullCountdownString(int remainingSeconds)
        {
            TimeSpan ts = new TimeSpan(0, 0, remainingSeconds);

            _stringBuilder.Remove(0, _stringBuilder.Length);

            string separator = " ";

            // Each unit is written once the total reaches it, so smaller units appear even when
            // zero. Example: 86400 gives D(1) H(0) M(0) S(0).
            if (ts.TotalDays >= 1)
            {
                _stringBuilder.Append(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:D", ts.Days));
                _stringBuilder.Append(separator);
            }

            if (ts.TotalHours >= 1)
            {
                _stringBuilder.Append(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", ts.Hours));
                _stringBuilder.Append(separator);

            }

            if (ts.TotalMinutes >= 1)
            {
                _stringBuilder.Append(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
                _stringBuilder.Append(separator);

            }

            // A count of 0 seconds writes nothing, so the result is an empty string.
            if (ts.TotalSeconds >= 1)
            {
                _stringBuilder.Append(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }

            return _stringBuilder.ToString(); ;
        }

        public static string FormatTwoDigitDHMSCappedCountdownString(int remainingSeconds)
        {
            TimeSpan ts = new TimeSpan(0, 0, remainingSeconds);
            
            _stringBuilder.Remove(0, _stringBuilder.Length);
            
            string separator = " ";
            
            // At most three units are shown, starting from the largest one that applies. A day or
            // more shows D, H and M, with seconds dropped, so 90061 gives D(1) H(1) M(1).
            if (ts.TotalDays >= 1)
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:D", ts.Days));
                _stringBuilder.AppendFormat(separator);

                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", ts.Hours));
                _stringBuilder.AppendFormat(separator);

                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
            }
            else if (ts.TotalHours >= 1)
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:H", ts.Hours));
                _stringBuilder.AppendFormat(separator);

                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
                _stringBuilder.AppendFormat(separator);

                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }
            else if (ts.TotalMinutes >= 1)
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:M", ts.Minutes));
                _stringBuilder.AppendFormat(separator);

                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }
            else
            {
                _stringBuilder.AppendFormat(GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("TIME:S", ts.Seconds));
            }
            
            return _stringBuilder.ToString();
        }

    }
}
