/*
 * A set of debug-only actions for UI buttons and toggles, removed from non-debug builds. Resetting
 * the user wipes PlayerPrefs but keeps the saved debug language, raises OnUserReset, sends a reset
 * request with this component as observer, and shows the loading scene. Either API callback then
 * clears the game context cache and quits the app. The static build-info flag set here is read
 * each frame by DebugBuildInfo.
 */
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.UI;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Belsavel.Core
{
    public class DebugActions : MonoBehaviour, IAPIRequestObserver
    {
        /// <summary>
        /// Starts with an empty delegate, so ResetUser can raise it without a null check even when
        /// nothing has subscribed.
        /// </summary>
        public static event Action OnUserReset = delegate () { };
        
        /// <summary>
        /// Static, so every instance shares it and DebugBuildInfo can read it. It starts true, so
        /// build info shows by default.
        /// </summary>
        private static bool _displayBuildInfo = true;
        public static bool DisplayBuildInfo { get { return _displayBuildInfo; } }

        [SerializeField]
        private Text _userIdLabel;
        /// <summary>
        /// The amount AddExperience applies. Zero or a negative value makes that method do nothing.
        /// </summary>
        public int xpToAdd;
        public ToggleGroup languageToggles;
        private void Awake()
        {
            if (!Debug.isDebugBuild)
            {
                Destroy(gameObject);
            }
        }

        private void Start()
        {
            // Restores the saved language by comparing it with each child toggle's Text label.
            // Only an exact match is turned on and all others are turned off, so if nothing
            // matches, every toggle ends up off.
            if (languageToggles != null && PlayerPrefs.HasKey("DebugLanguage"))
            {
                var savedLanguage = PlayerPrefs.GetString("DebugLanguage");
                var toggles = languageToggles.gameObject.GetComponentsInChildren<Toggle>();
                foreach (var t in toggles)
                {
                    var tLanguage = t.GetComponentInChildren<Text>().text;
                    if (savedLanguage == tLanguage)
                    {
                        t.SetIsOn(true);
                    }
                    else
                    {
                        t.SetIsOn(false);
                    }
                }
            }
            if (_userIdLabel != null)
            {
                // Read once at Start, so the label is not refreshed if the id changes later.
                _userIdLabel.text = "User Id:\n" + GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id;
            }
        }

        public void ShowDebugLogWindow()
        {
            Singleton<VisualLoggerPresenter>.Instance.PresentLogPanel();
        }

        public void ResetUser()
        {
            // The debug language is saved before DeleteAll and written back afterwards, so it
            // survives the wipe. A null or empty value is not restored.
            string language = null;
            if (PlayerPrefs.HasKey("DebugLanguage"))
                language = PlayerPrefs.GetString("DebugLanguage");
            
            PlayerPrefs.DeleteAll();
            if (!string.IsNullOrEmpty(language))
                PlayerPrefs.SetString("DebugLanguage", language);
            
            OnUserReset();

            // Passing this as the observer sends both success and error back to HandleAPIRequest.
            Singleton<StormAPI>.Instance.PerformRequest<ResetUserMessage>(this);

            Singleton<SceneLoader>.Instance.ShowLoadingScene();
        }

        public void AddExperience()
        {
            if (xpToAdd > 0)
            {
                // Queues a change event and also raises the local experience at once. For example,
                // xpToAdd = 50 adds 50 to the model's Experience.
                var experienceEvent = new AddExperienceChangeEventMessage(xpToAdd);
                Singleton<ChangeEventController>.Instance.AddChangeEvent(experienceEvent);
                GameContextModel<IUserInfoMessage, UserInfo>.Instance.Experience += xpToAdd;
            }
        }

        public void ResetGameCenterAchievements()
        {
        }

        public void ToggleDebugText()
        {
            // While this is false, DebugBuildInfo blanks its labels each frame.
            _displayBuildInfo = !_displayBuildInfo;
        }

        public void LoadArtScene()
        {
            SceneManagerUtils.LoadSceneAdditive("ArtScene");
        }

        public void ResetPlayerPrefs()
        {
            // Unlike ResetUser, this also removes the saved debug language and raises no event.
            PlayerPrefs.DeleteAll();
        }

        public void SyncUserDataWithServer()
        {
            Singleton<ChangeEventController>.Instance.DebugForceSyncError();
        }

        public void SetEditorLanguage(Toggle tog)
        {
            // Only a toggle being switched on writes the value, so switching one off leaves the
            // saved language unchanged.
            if (tog.isOn)
            {
                var language = tog.GetComponentInChildren<Text>().text;
                PlayerPrefs.SetString("DebugLanguage", language);
            }
        }

        public void ChangeEnvironment()
        {
            SceneManagerUtils.LoadSceneAdditive("SelectEnvironment");
        }

        public void OnAPIRequestSuccess(IAPIRequest request, ResponseMessage response)
        {
            HandleAPIRequest();
        }

        public void OnAPIRequestError(IAPIRequest request, ResponseMessage response)
        {
            HandleAPIRequest();
        }

        /// <summary>
        /// Success and error are handled the same way: clear the cache if a GameContextController
        /// exists in the scene, then quit.
        /// </summary>
        private void HandleAPIRequest()
        {
            var gameContextController = FindObjectOfType<GameContextController>();
            if (gameContextController != null)
            {
                gameContextController.DebugClearCache();
            }

            Application.Quit();
        }
    }
}
