using System.Collections;
using System.Collections.Generic;
using Belsavel.Core.Utils;
using UnityEngine;

namespace Belsavel.Core
{
	/// <summary>
	/// A basic criterion which has a set of entities. When the object being evaluated is
	/// contained within the Set the Criterion is met.
	/// </summary>
	public class CriterionEntityInSet<T> : ICriterion<T>
	{
		#region ICriterion[T]
		public bool IsCriterionMet (T entity)
		{
			// Uses the HashSet's default comparer for T, so for types without an Equals override a
			// match means the same instance.
			return Entities.Contains (entity);
		}
		#endregion
		
		public CriterionEntityInSet ()
		{
			Entities = new HashSet<T>();
		}
		
		public CriterionEntityInSet (T initialObj)
		{
			Entities = new HashSet<T> (new T[] { initialObj });
		}
		
		public CriterionEntityInSet (IEnumerable<T> initialObjs)
		{
			Entities = new HashSet<T> (initialObjs);
		}
		
		/// <summary>
		/// Callers change the set directly, and the criterion reflects each change on the next
		/// check.
		/// </summary>
		public HashSet<T> Entities { get; private set; }
	}
}
