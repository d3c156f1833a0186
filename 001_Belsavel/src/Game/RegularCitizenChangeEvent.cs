/*
 * Wraps a regular citizen change event message for the loot system. Serialization is delegated to
 * the message, and the loot hash prefix and drop position come from its fields. The parameterless
 * constructor leaves the message unset, so SetChangeEvent has to be called before any other
 * member.
 */
using UnityEngine;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game.ChangeEvents;
using Belsavel.Loot;

namespace Belsavel.Game
{
    public class RegularCitizenChangeEvent : IChangeEvent, ILootDropChangeEvent, IChangeEventWrapper<RegularCitizenChangeEventMessage>
    {
        #region IChangeEvent implementation

        public ChangeEventMessage ChangeEventMessage
        {
            get
            {
                return _message.ChangeEventMessage;
            }
        }
        #endregion

        #region IChangeEventWrapper implementation
        public void SetChangeEvent(RegularCitizenChangeEventMessage changeEventMessage)
        {
            _message = changeEventMessage;
        }
        #endregion

        #region ISerializableByteArray implementation
        public byte[] Serialize()
        {
            return _message.Serialize();
        }

        public void Deserialize(byte[] message)
        {
            _message.Deserialize(message);
        }

        public string GetSerializationKey()
        {
            return _message.GetSerializationKey();
        }
        #endregion

        #region ILootDropChangeEvent implementation

        public string LootHashPrefix()
        {
            // The prefix joins version, time, citizen art type and citizen type, each converted
            // with ToString, with no separator between them.
            return _message.ChangeEventMessage.version.ToString() + _message.ChangeEventMessage.time.ToString() + _message.citizenArtType.ToString() + _message.citizenType.ToString();
        }

        public string EventName()
        {
            return _message.GetType().Name;
        }

        public Vector3 DropPosition()
        {
            return _message.dropPosition;
        }
        #endregion

        private RegularCitizenChangeEventMessage _message;

        public RegularCitizenChangeEvent () {}
        
        /// <summary>
        /// Same as calling SetChangeEvent right after the parameterless constructor.
        /// </summary>
        public RegularCitizenChangeEvent (RegularCitizenChangeEventMessage message)
        {
            SetChangeEvent(message);
        }
    }
}
