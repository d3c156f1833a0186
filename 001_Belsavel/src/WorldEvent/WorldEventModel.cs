/*
 * Game context model for the world event message, exposed as a BaseWorldEvent. The wrapper is
 * built lazily from Data and discarded on every data update, so the reward caches inside it follow
 * the latest data. While Data is null the property returns null and tries again on each read.
 */
using Belsavel.Core;

namespace Belsavel.WorldEvent
{
    [System.Serializable]
    public class WorldEventModel : GameContextModel<WorldEventMessage>, IWorldEventModel
    {
        private BaseWorldEvent _cachedBaseWorldEvent;

        public WorldEventModel()
            : base()
        {
        }

        public BaseWorldEvent BaseWorldEvent
        {
            get
            {
                if (_cachedBaseWorldEvent == null && Data != null)
                {
                    _cachedBaseWorldEvent = new BaseWorldEvent(Data);
                }
                return _cachedBaseWorldEvent;
            }
        }

        protected override void HandleDataUpdated(WorldEventMessage data)
        {
            _cachedBaseWorldEvent = null;
        }
    }
}
