/*
 * Keeps a coroutine waiting while the StormAPI singleton reports that a blocking call is in
 * progress.
 */
using Belsavel.Core.API;
using UnityEngine;

namespace Belsavel.Core
{
    public class WaitUntilNoBlockingCallRequest : CustomYieldInstruction
    {
        public override bool keepWaiting
        {
            get
            {
                return global::Singleton<StormAPI>.Instance.isBlockingCallInProgress;
            }
        }
    }
}
