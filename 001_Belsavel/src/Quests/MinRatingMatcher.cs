using System;

namespace Belsavel.Quests
{
	/// <summary>
	/// A key-value matcher whose value is a least: the entry under the key must be a number at
	/// least as high, as a level finished with at least so many stars.
	/// </summary>
	public class MinRatingMatcher : KeyValueMatcher
	{
		protected override bool ValueMatches(object value)
		{
			if (!(value is IConvertible) || !(_valueToCompare is IConvertible))
			{
				return false;
			}
			return Convert.ToInt64(value) >= Convert.ToInt64(_valueToCompare);
		}
	}
}
