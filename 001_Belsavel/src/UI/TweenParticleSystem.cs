/*
 * Plays the particle system on this object once per run when the clip value first reaches
 * TriggerTime, and stops and re-arms it when the value is exactly 0; edit mode is ignored.
 */
using UnityEngine;

namespace Belsavel.UI
{
    [RequireComponent(typeof(ParticleSystem))]
    public class TweenParticleSystem : TweenBase
    {
        [Range(0,1)]
        public float TriggerTime = 0;

        ParticleSystem _cachePS;
        bool _alreadyPlayed = false;
        protected override void Awake()
        {
            base.Awake();
            _cachePS = GetComponent<ParticleSystem>();
        }

        public override void UpdateTween(float clipTime)
        {
            base.UpdateTween(clipTime);

            if (!Application.isPlaying)
                return;
            
            // Only an exact 0 re-arms the trigger.
            if (clipTime == 0)
            {
                _alreadyPlayed = false;
                _cachePS.Stop();
            }

            // The flag keeps Play from restarting the system on every later frame of the same run.
            if (clipTime >= TriggerTime && !_alreadyPlayed)
            {
                _cachePS.Play();
                _alreadyPlayed = true;
            }
        }
    }
}
