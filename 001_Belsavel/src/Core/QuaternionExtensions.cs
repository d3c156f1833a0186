/*
 * Compares two rotations by the angle between them, counting them equal when it is within the
 * tolerance in degrees.
 */
using UnityEngine;

namespace Belsavel.Core {
    public static class QuaternionExtensions {
        const float kQuaternionEpsilon = 0.01f;
        public static bool EqualsQuaternion(this Quaternion self, Quaternion other, float precision = kQuaternionEpsilon) {
            var angle = Quaternion.Angle(self, other);
            return angle <= precision;
        }
    }
}
