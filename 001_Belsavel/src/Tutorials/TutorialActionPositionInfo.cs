/*
 * Copies position, rotation, scale, distance, direction and anchor from the message's position
 * info. MakeTransformData turns the first three into a TransformData, converting the rotation from
 * Euler angles to a quaternion. Distance is read on its own by other steps, as the cell-selection
 * step does to raise a collider.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionPositionInfo : ITutorialActionInfo
    {
        public TutorialActionPositionInfo()
        {
        }

        public TutorialActionPositionInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public Vector3 Position { get; private set; }
        public Vector3 Rotation { get; private set; }
        public Vector3 Scale { get; private set; }
        public Core.Direction Direction { get; private set; }
        public Core.Anchor Anchor { get; private set; }
        public float Distance { get; private set; }
        
        public void LoadFromMessage(TutorialActionMessage message)
        {
            Position = message.positionInfo.Position;
            Rotation = message.positionInfo.Rotation;
            Scale = message.positionInfo.Scale;
            Distance = message.positionInfo.distance;
            Direction = message.positionInfo.direction;
            Anchor = message.positionInfo.anchor;
        }
        
        public TransformData MakeTransformData()
        {
            // Quaternion.Euler takes degrees, so a rotation of (0, 90, 0) becomes a quarter turn
            // about the up axis.
            return new TransformData(Position, Quaternion.Euler(Rotation), Scale);
        }
    }
}
