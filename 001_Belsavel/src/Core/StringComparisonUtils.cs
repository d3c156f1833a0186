/*
 * Holds two similarity routines. EditDistance computes the Levenshtein distance between two
 * sequences of equatable items, keeping only two rolling rows of the dynamic-programming table.
 * LongestCommonSubstring finds the longest run of characters shared by two strings. It uses a full
 * table of match lengths and rebuilds the result text whenever a longer run appears.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Belsavel.Core
{

    public static class StringComparisonUtils
    {
        public static int EditDistance<T>(IEnumerable<T> x, IEnumerable<T> y) where T : IEquatable<T>
        {
            if (x == null)
            {
                throw new ArgumentNullException("x");
            }

            if (y == null)
            {
                throw new ArgumentNullException("y");
            }

            // Inputs that are already lists are indexed directly; other sequences are copied once
            // so they can be counted and read by position.
            IList<T> first = x as IList<T> ?? new List<T>(x);
            IList<T> second = y as IList<T> ?? new List<T>(y);

            int n = first.Count;
            int m = second.Count;

            // An empty side means every item of the other must be inserted, so the distance is the
            // other side's length.
            if (n == 0)
                return m;

            if (m == 0)
                return n;

            int currentRow = 0;
            int nextRow = 1;
            // Only two rows of m + 1 cells are kept: currentRow holds the finished row for i - 1,
            // and nextRow is the row being filled.
            int[][] rows = new int[][] { new int[m + 1], new int[m + 1] };

            for (int j = 0; j <= m; ++j)
                rows[currentRow][j] = j;

            for (int i = 1; i <= n; ++i)
            {
                rows[nextRow][0] = i;

                for (int j = 1; j <= m; ++j)
                {
                    // dist1 deletes first[i-1], dist2 inserts second[j-1], and dist3 substitutes,
                    // or keeps at no cost on a match. Example: "cat" against "cut" gives 1, a
                    // single substitution.
                    int dist1 = rows[currentRow][j] + 1;
                    int dist2 = rows[nextRow][j - 1] + 1;
                    int dist3 = rows[currentRow][j - 1] + (first[i - 1].Equals(second[j - 1]) ? 0 : 1);

                    rows[nextRow][j] = Math.Min(dist1, Math.Min(dist2, dist3));
                }

                // Swapping the indices makes the row just filled the previous row for the next i.
                // After the last swap, currentRow points at the final row, which is why the result
                // reads rows[currentRow][m].
                if (currentRow == 0)
                {
                    currentRow = 1;
                    nextRow = 0;
                }
                else
                {
                    currentRow = 0;
                    nextRow = 1;
                }
            }

            return rows[currentRow][m];
        }

        public static string LongestCommonSubstring(this string source, string target)
        {
            // Null or empty input on either side yields an empty string, not null.
            if (String.IsNullOrEmpty(source) || String.IsNullOrEmpty(target))
            {
                return String.Empty;
            }

            // lengths[i, j] is the length of the common run ending at source[i] and target[j]; the
            // table has source length times target length cells.
            var lengths = new int[source.Length, target.Length];
            int greatestLength = 0;
            int lastOffset = 0;
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < source.Length; i++)
            {
                for (int j = 0; j < target.Length; j++)
                {
                    if (source[i] == target[j])
                    {
                        // The current characters match, so our LCS, given these offsets,
                        // would be 1 longer than the previous characters.
                        if (i == 0 || j == 0)
                        {
                            lengths[i, j] = 1;
                        }
                        else
                        {
                            lengths[i, j] = 1 + lengths[i - 1, j - 1];
                        }
                        // Only a strictly longer run replaces the result, so among runs of equal
                        // length the first one found while scanning source wins.
                        if (lengths[i, j] > greatestLength)
                        {
                            // Record the new LCS, was we've found a new high
                            greatestLength = lengths[i, j];

                            // Reset the StringBuilder to start our new string
                            var newStart = i - lengths[i, j] + 1;
                            // If the new longest run starts where the recorded one did, it is the
                            // old run extended by one character, so only that character is
                            // appended. Example: "abcd" against "xbcd" grows "b" to "bc" to "bcd".
                            if (lastOffset == newStart)
                            {
                                // We encountered another character that is part of the same LCS
                                output.Append(source[i]);
                            }
                            else
                            {
                                // The LCS has shifted, so we have to reset the base of our string
                                // and the position of the last offset
                                //
                                // For example, encountering "token" after "a pokeball"
                                lastOffset = newStart;
                                output.Length = 0;
                                output.Append(source.Substring(lastOffset, (i + 1) - lastOffset));

                            }
                        }
                    }
                    else
                    {
                        lengths[i, j] = 0;
                    }
                }
            }

            return output.ToString();
        }
    }
}
