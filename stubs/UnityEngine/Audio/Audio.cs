// Stands in for the Unity engine: audio clips and sources. Nothing is heard; a playing source keeps
// its play position by the game clock, so time, timeSamples and isPlaying move as they would.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		private readonly int _frequency;

		// A clip of that many samples per channel, played at frequency samples a second.
		public AudioClip(string name, int samples, int frequency)
		{
			this.name = name;
			this.samples = samples;
			_frequency = frequency;
		}

		public int samples { get; private set; }

		public float length
		{
			get { return _frequency > 0 ? (float)samples / _frequency : 0f; }
		}

		internal int frequency { get { return _frequency; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		private bool _playing, _paused;
		// The position while not running, and the game time at which a running source was at 0.
		private float _position, _startTime;

		private bool Running
		{
			get { return _playing && !_paused; }
		}

		public bool isPlaying
		{
			get { return Running && clip != null && (loop || Time.time - _startTime < clip.length); }
		}

		public float time
		{
			get
			{
				if (!Running)
					return _position;
				if (clip == null || clip.length <= 0)
					return 0f;
				float elapsed = Mathf.Max(0f, Time.time - _startTime);
				return loop ? elapsed % clip.length : Mathf.Min(elapsed, clip.length);
			}
			set
			{
				_position = value;
				_startTime = Time.time - value;
			}
		}

		public int timeSamples
		{
			get { return clip == null ? 0 : (int)(time * clip.frequency); }
		}

		// Plays from the current position after delay seconds.
		public void PlayDelayed(float delay)
		{
			_startTime = Time.time + delay - _position;
			_playing = true;
			_paused = false;
		}

		public void Pause()
		{
			_position = time;
			_paused = true;
		}

		public void Stop()
		{
			_playing = _paused = false;
			_position = 0f;
		}
	}

	public class ParticleSystem : Component
	{
		// Changing the module changes the system it came from.
		public struct EmissionModule
		{
			private readonly ParticleSystem _system;

			internal EmissionModule(ParticleSystem system)
			{
				_system = system;
			}

			public bool enabled
			{
				get { return _system._emitting; }
				set { _system._emitting = value; }
			}
		}

		public float duration = 5f;
		public float startDelay;
		public float startLifetime = 5f;
		public bool playOnAwake = true;

		[SerializeField] private bool _emitting = true;
		private readonly float _createdAt = Time.time;
		private float? _playedAt;
		private float? _stoppedAt;

		public EmissionModule emission
		{
			get { return new EmissionModule(this); }
		}

		public void Play()
		{
			_playedAt = Time.time;
			_stoppedAt = null;
		}

		public void Stop()
		{
			_stoppedAt = Time.time;
		}

		// Alive while it emits (after its delay, for its duration, until stopped) and while the last
		// particles emitted live on. A system that plays on awake started when it was made.
		public bool IsAlive()
		{
			float? start = _playedAt ?? (playOnAwake ? _createdAt : (float?)null);
			if (start == null)
				return false;
			float emitEnd = start.Value + startDelay + duration;
			if (_stoppedAt.HasValue && _stoppedAt.Value < emitEnd)
				emitEnd = _stoppedAt.Value;
			return Time.time < emitEnd + startLifetime;
		}
	}

	public class ParticleSystemRenderer : Renderer
	{
		internal override Bounds LocalBounds { get { return new Bounds(Vector3.zero, Vector3.zero); } }
	}
}
