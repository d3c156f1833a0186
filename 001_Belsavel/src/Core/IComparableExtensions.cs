using System;

namespace Belsavel.Core
{

  public static class IComparableExtensions
  {
    //Use Belsavel.Core.IComparableExtensions.IsInRange when calling this method inside .csv
    public static bool IsInRange(this IComparable comparable, IComparable min, IComparable max)
    {
      // Half-open range: min is included and max is excluded, so 5 is in [0,5) only when max is
      // greater than 5.
      return comparable.CompareTo(min) >= 0 && comparable.CompareTo(max) < 0;
    }
  }

}
