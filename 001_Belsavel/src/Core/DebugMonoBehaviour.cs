/*
 * Routes coroutines started through this type to CoroutineHelper, with this behaviour passed as
 * the owner.
 */
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class DebugMonoBehaviour : MonoBehaviour
    {
        public new Coroutine StartCoroutine(IEnumerator coroutine)
        {
            return CoroutineHelper.StartCoroutineWithBehaviour(coroutine, this, null, false).Coroutine;
        }
    }
}
