// Stands in for the Unity engine: a curve through keyframes, evaluated with cubic Hermite segments
// from each key's tangents and held at its first and last values outside its keys.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value)
		{
			this.time = time;
			this.value = value;
			inTangent = 0f;
			outTangent = 0f;
		}

		internal Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		private Keyframe[] _keys;

		// An empty curve; the engine makes one when it copies an object that holds a curve (Instantiate).
		public AnimationCurve() : this(new Keyframe[0])
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			_keys = keys.OrderBy(k => k.time).ToArray();
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float slope = timeEnd == timeStart ? 0f : (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, slope), new Keyframe(timeEnd, valueEnd, slope, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}

		public float Evaluate(float time)
		{
			if (_keys.Length == 0)
				return 0f;
			if (time <= _keys[0].time)
				return _keys[0].value;
			if (time >= _keys[_keys.Length - 1].time)
				return _keys[_keys.Length - 1].value;
			int i = 1;
			while (_keys[i].time < time)
				i++;
			Keyframe a = _keys[i - 1], b = _keys[i];
			float span = b.time - a.time;
			float t = (time - a.time) / span, t2 = t * t, t3 = t2 * t;
			return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * span * a.outTangent
				+ (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * span * b.inTangent;
		}
	}
}
