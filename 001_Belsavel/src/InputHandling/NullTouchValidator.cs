/*
 * Rejects every touch, whatever the point.
 */
namespace Belsavel.InputHandling
{
	using UnityEngine;

	public class NullTouchValidator : TouchValidator
	{
	    public override bool IsTouchValid(Vector2 point)
	    {
	        return false;
	    }
	}
}
