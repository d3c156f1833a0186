using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    /// <summary>
    /// One-shot component that calls back once after a delay or at an absolute time, then removes
    /// itself.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        long _timeLeft;
        OnExpire onExpire;
        bool _isSet;
        public delegate void OnExpire();

        long ExpireTime
        {
            // Converted against TimeUtils.Now so the skew correction applies; a time already past
            // gives a zero delay.
            set { Delay = value - TimeUtils.Now; }
        }

        long Delay
        {
            // Negative delays are clamped to zero, which makes the coroutine expire at once.
            set { _timeLeft = value <= 0 ? 0 : value; }
        }

        /// <summary>
        /// Setup must run before Start, because Start reads the delay only once.
        /// </summary>
        public void SetupTimerWithDelay(long delay, OnExpire onExpire)
        {
            Delay = delay;
            this.onExpire = onExpire;
            _isSet = true;
        }

        public void SetupTimerWithExpireTime(long expireTime, OnExpire onExpire)
        {
            ExpireTime = expireTime;
            this.onExpire = onExpire;
            _isSet = true;
        }

        IEnumerator ExpireAfterDelay(long delay)
        {
            if (delay != 0)
            {
                // Waits in scaled game time, so a time scale of zero holds expiry back.
                yield return new WaitForSeconds(delay);
            }
            Expire();
        }

        //I am externally esposing the functionality of SetupTimer instead of using coroutine 'combine' function,
        //since Start for non-enabled script never gets called.
        void Start()
        {
            StartCoroutine(ExpireAfterDelay(_timeLeft));
        }


        void Expire()
        {
            // Disabled or inactive timers skip the callback but are still destroyed.
            if (isActiveAndEnabled && onExpire != null)
            {
                onExpire();
            }
            //Only custom components need to be destroyed in game, but game objects don't ever get destroyed since they can be recalled.
            Destroy(this);
        }
    }
}
