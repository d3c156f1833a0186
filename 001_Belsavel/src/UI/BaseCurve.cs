using UnityEngine;

namespace Belsavel.UI
{
	/// <summary>
	/// A path from Source to Target, sampled by GetPoint from 0 (the start) to 1 (the end).
	/// </summary>
	public abstract class BaseCurve : MonoBehaviour
	{
		[SerializeField]
		private Vector3 _source;

		[SerializeField]
		private Vector3 _target;

		public Vector3 Source
		{
			get { return _source; }
			set { _source = value; }
		}

		public Vector3 Target
		{
			get { return _target; }
			set { _target = value; }
		}

		public abstract Vector3 GetPoint(float t);
	}
}
