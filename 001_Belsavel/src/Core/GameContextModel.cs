using System;
using UnityEngine;
using Belsavel.Core.GameContext;

namespace Belsavel.Core
{
    /// <summary>
    /// A model filled from one property of the game context. Set PropertyName and Optional, then
    /// call InitGameContextModel; from then on each update of the property replaces Data and calls
    /// HandleDataUpdated. Data is the very message the context holds, so changes made through it
    /// are what the offline cache saves.
    /// </summary>
    public abstract class GameContextModel<TMessage> : IDisposable where TMessage : class
    {
        private GameContextCacheComponent _cacheComponent;

        protected GameContextModel()
        {
            _cacheComponent = new GameContextCacheComponent(HandlePropertyUpdated);
        }

        public string PropertyName
        {
            get { return _cacheComponent.PropertyName; }
            set { _cacheComponent.PropertyName = value; }
        }

        public bool Optional
        {
            get { return _cacheComponent.Optional; }
            set { _cacheComponent.Optional = value; }
        }

        /// <summary>
        /// Read by the offline cache when it saves, so it may still be set after
        /// InitGameContextModel.
        /// </summary>
        public CacheDataType CacheType
        {
            get { return _cacheComponent.CacheDataType; }
            set { _cacheComponent.CacheDataType = value; }
        }

        public TMessage Data { get; private set; }

        public virtual bool HasData()
        {
            return Data != null;
        }

        public void InitGameContextModel(IGameContextController gcController)
        {
            _cacheComponent.Register(gcController);
        }

        public void InitGameContextModel(IGameContextController gcController, string propertyName, CacheDataType cacheType, bool optional = false)
        {
            PropertyName = propertyName;
            CacheType = cacheType;
            Optional = optional;
            InitGameContextModel(gcController);
        }

        /// <summary>
        /// Stops listening to the context and drops the data.
        /// </summary>
        public virtual void Dispose()
        {
            _cacheComponent.Unregister();
            Data = null;
        }

        /// <summary>
        /// Called after each update of the property with the new data, null when the value is not a
        /// TMessage. Does nothing here.
        /// </summary>
        protected virtual void HandleDataUpdated(TMessage data)
        {
        }

        private void HandlePropertyUpdated(object propertyValue)
        {
            Data = propertyValue as TMessage;
            HandleDataUpdated(Data);
        }
    }

    /// <summary>
    /// The single shared instance of a model filled from one property of the game context: what
    /// GameContextModel of TMessage is, as a component reached through Instance.
    /// </summary>
    public abstract class GameContextModel<TMessage, TSelf> : Singleton<TSelf>, IDisposable
        where TMessage : class
        where TSelf : MonoBehaviour
    {
        private GameContextCacheComponent _cacheComponent;

        public TMessage Data { get; private set; }

        public virtual bool HasData()
        {
            return Data != null;
        }

        /// <summary>
        /// A second call moves the model to the new property.
        /// </summary>
        public void InitGameContextModel(IGameContextController gcController, string propertyName, CacheDataType cacheType, bool optional = false)
        {
            if (_cacheComponent == null)
            {
                _cacheComponent = new GameContextCacheComponent(HandlePropertyUpdated);
            }
            _cacheComponent.PropertyName = propertyName;
            _cacheComponent.CacheDataType = cacheType;
            _cacheComponent.Optional = optional;
            _cacheComponent.Register(gcController);
        }

        /// <summary>
        /// Stops listening to the context and drops the data.
        /// </summary>
        public void Dispose()
        {
            if (_cacheComponent != null)
            {
                _cacheComponent.Unregister();
            }
            Data = null;
        }

        /// <summary>
        /// Called after each update of the property with the new data, null when the value is not a
        /// TMessage. Does nothing here.
        /// </summary>
        protected virtual void HandleDataUpdated(TMessage data)
        {
        }

        protected override void OnDestroy()
        {
            Dispose();
            base.OnDestroy();
        }

        private void HandlePropertyUpdated(object propertyValue)
        {
            Data = propertyValue as TMessage;
            HandleDataUpdated(Data);
        }
    }
}
