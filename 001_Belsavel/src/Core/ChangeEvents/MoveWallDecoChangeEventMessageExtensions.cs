/*
 * Fills a wall decoration move message with the old and new positions, item id and orientations.
 * The y component of each IntVector2 point is written to the message's z field.
 */
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.CellBoard;

namespace Belsavel.Core.ChangeEvents
{
	public static class MoveWallDecoChangeEventMessageExtensions
	{
		public static void Setup(this MoveWallDecoChangeEventMessage message, Belsavel.Core.IntVector2 point, Belsavel.Core.IntVector2 newPoint, int itemId, Belsavel.CellBoard.WallOrientation orientation, Belsavel.CellBoard.WallOrientation newOrientation)
		{
			message.x = point.x;
			message.z = point.y;
			message.newX = newPoint.x;
			message.newZ = newPoint.y;
			message.itemId = itemId;
			message.orientation = orientation;
			message.newOrientation = newOrientation;
		}
	}
}
