/*
 * Plain data for TutorialHandView.Configure: start and target positions, the tween duration and
 * the start delay, both in seconds.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class TutorialHandViewConfig
    {
        public Vector3 startPosition;
        public Vector3 targetPosition;
        public float duration;
        public float delay;
    }
}
