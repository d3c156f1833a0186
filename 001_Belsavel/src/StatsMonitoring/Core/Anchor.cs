 /*
  * Holds four 2D vectors: a position, min and max bounds, and a pivot. The constructor fills them
  * one component at a time from eight floats given as x, y pairs.
  */
 using UnityEngine;

namespace StatsMonitoring.Core {
public class Anchor
{
    public Vector2 position;
    public Vector2 min;
    public Vector2 max;
    public Vector2 pivot;

    public Anchor( float x, float y, float minX, float minY, float maxX, float maxY, float pivotX, float pivotY )
    {
        position.x = x;
        position.y = y;

        min.x = minX;
        min.y = minY;

        max.x = maxX;
        max.y = maxY;

        pivot.x = pivotX;
        pivot.y = pivotY;
    }
}
}
