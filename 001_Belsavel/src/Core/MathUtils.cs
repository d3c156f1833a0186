using System;
using UnityEngine;

namespace Belsavel.Core
{
  public static class MathUtils
  {
    /// <summary>
    /// Not a full wrap: only one max is added back. For example, Wrap(-7, 0, 5) gives -2, since -7
    /// % 5 is -2 and -2 + 5 is 3, which is not below 0... so the result is 3. But Wrap(1, 2, 5)
    /// stays 1, which is below min. min must be 0 or negative for the result to land inside the
    /// range.
    /// </summary>
    public static int Wrap(this int value, int min, int max)
    {
      int result = value % max;
      if (result < min)
      {
        result += max;
      }
      return result;
    }

    public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
    {
        T result = value;
        if (value.CompareTo(max) > 0)
        { 
            result = max;
        }
        // The min check runs last, so it wins when min is greater than max.
        if (value.CompareTo(min) < 0) 
        { 
            result = min;
        }
        return result;
    }
    
    //Takes in vectors that already have their Y values set. If you don't want to do this, use IsVectorLeftSide();
    public static bool IsVectorLeftSideWithFixedY(Vector3 fixedVector, Vector3 testVector)
    {
        return IsVectorLeftSide(
            new Vector2(fixedVector.x, fixedVector.z), 
            new Vector2(testVector.x, testVector.z)
            );
    }
    //Determines which side of the fixedArrow line the testArrow falls on.
    public static bool IsVectorLeftSide(Vector2 fixedVector, Vector2 testVector)
    {
        // for 2d vectors (x, y) a perpendicular vector is (y, -x)
        // project a onto the perpendicular of b
        Vector2 fix = fixedVector; 
        Vector2 test = testVector; 
        float x = fix.x * -test.y + fix.y * test.x;
        return x < 0f;
    }
    
    // for testing if a vector is outside of a game object OBB.
    // this returns the closest out of bounds vector, and is likely only accurate for rectangles,
    // because the collider transform may not be representative of a square largest dimension boundary in other shapes
    public static Vector3 OutOfBoundsWithFixedY(GameObject colliderGameObject, Vector3 testPos)
    {
        // create a vector relative to the game object's transform
        // and compare if the point vector is left or right of its 4 boundaries
        // then clamp it to the boundaries accordingly.
        BoxCollider collider = colliderGameObject.GetComponent<BoxCollider>();
        if (collider == null)
            return testPos;

        // These are the four bottom corners (local -y) of the box in world space. The edges
        // between them are walked in turn.
        Vector3 min = colliderGameObject.transform.TransformPoint(collider.center + new Vector3(collider.size.x, -collider.size.y, collider.size.z) * 0.5f);
        Vector3 max = colliderGameObject.transform.TransformPoint(collider.center + new Vector3(-collider.size.x, -collider.size.y, collider.size.z) * 0.5f);
        Vector3 min2 = colliderGameObject.transform.TransformPoint(collider.center + new Vector3(-collider.size.x, -collider.size.y, -collider.size.z) * 0.5f);
        Vector3 max2 = colliderGameObject.transform.TransformPoint(collider.center + new Vector3(collider.size.x, -collider.size.y, -collider.size.z) * 0.5f);

        Vector3 adjustedPoint = testPos;
        
        // Each test works on the already adjusted point, so an edge that is crossed moves the
        // point onto that edge's line before the next edge is checked.
        if (IsVectorLeftSideWithFixedY(max-min2, adjustedPoint-min2))
        {
            adjustedPoint = Vector3.Project(adjustedPoint-min2, max-min2) + min2;
        }
        if (IsVectorLeftSideWithFixedY(min2-max2, adjustedPoint-max2))
        {
            adjustedPoint = Vector3.Project(adjustedPoint-max2, min2-max2) + max2;
        }
        if (IsVectorLeftSideWithFixedY(max2-min, adjustedPoint-min))
        {
            adjustedPoint = Vector3.Project(adjustedPoint-min, max2-min) + min;
        }
        if (IsVectorLeftSideWithFixedY(min-max, adjustedPoint-max))
        {
            adjustedPoint = Vector3.Project(adjustedPoint-max, min-max) + max;
        }

        return adjustedPoint;
    }

    public static int CircularMod(int num, int mod)
    {
        // Always gives a value in [0, mod) for a positive mod. For example, CircularMod(-1, 5)
        // gives 4.
        return (num % mod + mod) % mod;
    }

    // This helps avoid UnityEngine.Random not always providing the randomness we might need - in particular, it can at times only provide one value per frame
    public static int ComputeHash(string data, int seed)
    {
        // The same data and seed always give the same value, and a new HMAC is built on every
        // call.
        var secretkey = System.Text.Encoding.UTF8.GetBytes(seed.ToString());
        var hmac = new System.Security.Cryptography.HMACSHA256(secretkey);
        var bytes = System.Text.Encoding.UTF8.GetBytes(data);

        byte[] hash = hmac.ComputeHash(bytes);
        // Masking hash[7] with 127 clears the sign bit, so the result is always non-negative.
        return (hash[7] & 127) << 24 | hash[5] << 16 | hash[3] << 8 | hash[2];
    }

    public static int RoundDoubleToInt(double num)
    {
        // Midpoints round away from zero, so 2.5 gives 3 and -2.5 gives -3, not the banker's
        // rounding 2. Convert throws when the value is outside the range.
        num = Math.Round(num, MidpointRounding.AwayFromZero);
        return System.Convert.ToInt32(num);
    }
      
    public static long RoundDoubleToLong(double num)
    {
        num = Math.Round (num, MidpointRounding.AwayFromZero);
        return Convert.ToInt64(num);
    }

    #region Additional Methods Used for Generating Stats

    // From http://floating-point-gui.de/errors/comparison/
    public static bool NearlyEqual(float a, float b, float epsilon = float.Epsilon)
    {
      float absA = Mathf.Abs(a);
      float absB = Mathf.Abs(b);
      float diff = Mathf.Abs(a - b);

      // Equal values, including matching infinities, return true before any division is attempted.
      if (a == b)
      { // shortcut, handles infinities
        return true;
      }
      else if (a == 0 || b == 0 || diff < 1.17549435E-38f)
      {
        // a or b is zero or both are extremely close to it
        // relative error is less meaningful here
        return diff < (epsilon * 1.17549435E-38f);
      }
      else
      {
        // use relative error
        return diff / (absA + absB) < epsilon;
      }
    }

    /// <summary>
    /// Each threshold gets an equal share of the result. For thresholds {10,20} and current 15, the
    /// result is 0.5 + (5/10)*0.5 = 0.75. An empty array gives 0.
    /// </summary>
    public static float GetProgressThroughThresholds(this int current, int[] thresholds)
    {
      float progress = 0.0f;
      float stepProgress = 1.0f / thresholds.Length;

      for (int i = 0; i < thresholds.Length; i++)
      {
        if (current > thresholds[i])
        {
          progress += stepProgress;
        }
        else
        {
          int previous = i <= 0 ? 0 : thresholds[i - 1];
          // The first band starts at 0. Duplicate thresholds make range 0 and the division yields
          // infinity or NaN.
          float difference = current - previous;
          float range = thresholds[i] - previous;
          progress += (difference / range) * stepProgress;
          break;
        }
      }

      return progress;
    }

    #endregion
  }
}
