using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Quests
{
	/// <summary>
	/// Accepts a matchable that holds a key-value entry under the matcher's key whose value equals
	/// the matcher's value. A matchable that holds no entry under the key is refused, and so is no
	/// matchable at all.
	/// </summary>
	public class KeyValueMatcher : IRequirementMatcher
	{
		protected string _key;
		protected object _valueToCompare;

		public void SetValueToCompare(string key, object valueToCompare)
		{
			_key = key;
			_valueToCompare = valueToCompare;
		}

		public bool Matches()
		{
			return Matches(null);
		}

		public bool Matches(IMatchable matchable)
		{
			IKeyValueMatchableHolder holder = matchable as IKeyValueMatchableHolder;
			if (holder == null || holder.Matchables == null)
			{
				return false;
			}

			foreach (KeyValueMatchable keyValue in holder.Matchables)
			{
				if (keyValue.Key == _key)
				{
					return ValueMatches(keyValue.Value);
				}
			}
			return false;
		}

		protected virtual bool ValueMatches(object value)
		{
			return object.Equals(value, _valueToCompare);
		}
	}
}
