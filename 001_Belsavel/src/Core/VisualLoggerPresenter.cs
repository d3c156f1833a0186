/*
 * Creates a log panel from a prefab when five or more touches are on screen. This works only after
 * SharedInit has finished, and only in debug builds or for testing users. The panel is created
 * once and given _parentTags through a ParentObjectToTag component.
 */
using Belsavel.Core.GameContext;

using UnityEngine;

namespace Belsavel.Core
{
    public class VisualLoggerPresenter : Singleton< VisualLoggerPresenter >
    {
        [SerializeField]
        private GameObject _logPanelPrefab;

        private GameObject _panelInstance;

        /// <summary>
        /// Stays false until Setup passes its check, so touches before that are ignored.
        /// </summary>
        private bool _activated = false;

        [Tooltip("The tags to attempt to attach the visual log panel to.")]
        [SerializeField]
        private string[] _parentTags = new string[ 0 ];

        void Awake()
        {
            Belsavel.Core.Initialization.SharedInit.OnSharedInitFinished += HandleOnSharedInitFinished;
        }

        void HandleOnSharedInitFinished()
        {
            Belsavel.Core.Initialization.SharedInit.OnSharedInitFinished -= HandleOnSharedInitFinished;     
            Setup();
        }

        void Setup()
        {
            if ( !Debug.isDebugBuild && !GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsTestingUser )
            {
                Destroy( this );
                return;
            }
            _activated = true;
        }

        void FixedUpdate()
        {
            // FixedUpdate may run zero or several times per frame. Repeated calls are harmless
            // because a panel is created only while _panelInstance is null.
            if ( _activated && Input.touchCount >= 5 )
            {
                PresentLogPanel();
            }
        }

        public void PresentLogPanel()
        {
            if (_logPanelPrefab == null)
                return;
            // A destroyed panel compares equal to null in Unity, so the next gesture creates a new
            // one.
            if (_panelInstance == null)
            {
                _panelInstance = Instantiate(_logPanelPrefab) as GameObject;
                ParentObjectToTag parentObject = _panelInstance.GetOrAddComponent<ParentObjectToTag>();
                parentObject.tags = _parentTags;
            }
        }
    }
}
