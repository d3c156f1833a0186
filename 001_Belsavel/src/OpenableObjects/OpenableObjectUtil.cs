using System;
using Belsavel.Core;

namespace Belsavel.OpenableObjects
{
	public class OpenableObjectUtil
	{
		#region Public methods
		
		/// <summary>
		/// Lower means more similar. Example: "sword" vs "swords" gives edit 1, common substring
		/// "sword" at 0: 0.05 - 10 + 0 = -9.95.
		/// </summary>
		public static double StringDistance( string s, string input )
		{
			float editDistance = StringComparisonUtils.EditDistance<Char>( s, input );
			string longestCommonSubstring = StringComparisonUtils.LongestCommonSubstring( s, input );
			// If the common substring is empty, IndexOf returns 0, so only edit distance counts.
			float longestCommonIndexOf = s.IndexOf( longestCommonSubstring );
			
			//We want to prioritize editDistance!  EditDistance	< IndexOf < Longest Common Substring
			//Longest common substrings should be more important than whether or not the substring begins at the beginning of the string
			const float editDistanceMultiplier = 0.05f;
			const float longestCommonSubstringMultiplier = -2f;
			const float longestCommonStringIndexMultiplier = 0.1f;
			
			double distance = (double)( editDistanceMultiplier * editDistance ) +
							  (double)( longestCommonSubstringMultiplier * longestCommonSubstring.Length ) +
							  (double)( longestCommonStringIndexMultiplier * longestCommonIndexOf );
			
			return distance;
		}
		
		#endregion
	}
}
