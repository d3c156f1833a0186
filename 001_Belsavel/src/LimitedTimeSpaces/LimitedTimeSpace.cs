/*
 * Read-only view over one limited-time space message: its id, time window, minimum level,
 * background prefab name and background position.
 */
using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.LimitedTimeSpaces
{
	public class LimitedTimeSpace
	{
		private LimitedTimeSpaceMessage _spaceMessage;
		
		public LimitedTimeSpace(LimitedTimeSpaceMessage message)
		{
			_spaceMessage = message;
		}
		
		public int Id {
			get {
				return _spaceMessage.id;
			}
		}
		
		public long StartTime {
			get {
				return _spaceMessage.startTime;
			}
		}
		
		public long EndTime {
			get {
				return _spaceMessage.endTime;
			}
		}
		
		public int MinLevel {
			get {
				return _spaceMessage.minLevel;
			}
		}
		
		public string BackgroundPrefabName {
			get {
				return _spaceMessage.backgroundPrefabName;
			}
		}
		
		public Vector3 BackgroundPosition {
			get {
				// If the server sends no position, the background is placed at the origin.
				// Otherwise the server x, y and z are turned into a client Vector3 by
				// ServerToClientVector.
				if(_spaceMessage.backgroundServerPosition == null) 
				{
					return Vector3.zero;
				}
				return _spaceMessage.backgroundServerPosition.x.ServerToClientVector(_spaceMessage.backgroundServerPosition.y, _spaceMessage.backgroundServerPosition.z);
			}
		}
	}
}
