using System;
using System.IO;
using UnityEngine;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core.GameContext
{
    /// <summary>
    /// One model's entry in the game context: the property it is stored under, the message held
    /// for it, and how it is kept in the offline cache. It also observes its property for the
    /// model, handing each new value to the model's callback.
    /// </summary>
    public class GameContextCacheComponent : IPropertyObserver<GameContextMessage>
    {
        private Action<object> _modelUpdated;
        private IDisposable _subscription;
        private string _cacheDirectory;

        public GameContextCacheComponent(Action<object> modelUpdated)
        {
            _modelUpdated = modelUpdated;
            // Read here, on the main thread: the offline cache asks for paths on worker threads.
            _cacheDirectory = DeviceUtils.Instance.PersistentDataPath;
        }

        public string PropertyName { get; set; }
        public bool Optional { get; set; }
        public CacheDataType CacheDataType { get; set; }
        public ISerializableByteArray ModelMessage { get; set; }

        public bool IsUserData()
        {
            return CacheDataType == CacheDataType.User;
        }

        public bool IsVersionedSystemData()
        {
            return CacheDataType == CacheDataType.SDV;
        }

        public bool ShouldNotCache()
        {
            return CacheDataType == CacheDataType.None;
        }

        /// <summary>
        /// Only versioned system data has the version in its file name ("sdv" + version + "_" +
        /// property), which lets the cache delete the files of older versions; the other kinds
        /// keep one file each ("system_" or "user_" + property).
        /// </summary>
        public string GetCachePathWithSDV(string systemDataVersion)
        {
            string fileName;
            if (IsVersionedSystemData())
            {
                fileName = "sdv" + systemDataVersion + "_" + PropertyName + ".pb";
            }
            else
            {
                fileName = CacheDataType.ToString().ToLowerInvariant() + "_" + PropertyName + ".pb";
            }
            return Path.Combine(_cacheDirectory, fileName);
        }

        /// <summary>
        /// Registers with the controller and starts observing the property.
        /// </summary>
        public void Register(IGameContextController gameContextController)
        {
            Unregister();
            gameContextController.RegisterCacheLoader(this);
            _subscription = gameContextController.Subscribe(this);
        }

        public void Unregister()
        {
            if (_subscription != null)
            {
                _subscription.Dispose();
                _subscription = null;
            }
        }

        #region IPropertyObserver

        public void OnNext(GameContextMessage gameContext, object propertyValue)
        {
            _modelUpdated(propertyValue);
        }

        public void OnCompleted()
        {
            _subscription = null;
        }

        public void OnError(Exception exception)
        {
            Debug.LogWarning(exception.Message);
        }

        public string GetObservedProperty()
        {
            return PropertyName;
        }

        #endregion
    }
}
