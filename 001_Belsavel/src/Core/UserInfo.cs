/*
 * Exposes the server-provided user record held in the model's Data as typed properties, and
 * announces changes to it. The setters for level, experience, energy and the local-notification
 * flag write into Data and raise the static OnUserInfoChanged event with a key naming the field.
 * The sound and notification setters also queue change-event messages carrying the whole settings
 * object. When the game context controller reports an update whose keys include UserInfo, a
 * Default change is raised. The auto-rotation setting is kept in PlayerPrefs rather than Data and
 * is applied to the screen directly.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core.ChangeEvents;

/**
 *
 * Notes:
 *
 * GameContexts are subscribers that takes in data through the GameContextController.  You can register data (like UserInfo) to be parsed
 * by the GameContextController.  Whenever the server sends your object down, it will automatically be parsed into this object (once you register it).
 **/

namespace Belsavel.Core {
public class UserInfo : GameContextModel<GameContext.IUserInfoMessage, UserInfo>, IUserInfoDataSource
{
    /// <summary>
    /// Tells OnUserInfoChanged listeners which field changed. Default is raised when a context
    /// update touched the record without naming a field.
    /// </summary>
    public enum UserInfoKeyType
    {
        Default = 0,
        Level = 1,
        Experience = 2,
        Notifications = 3,
        Energy = 4,
    };
    
    public static S8Event<UserInfoKeyType> OnUserInfoChanged = new S8Event<UserInfoKeyType>();
    
    void Awake()
    {
        // Subscribing here and unsubscribing in OnDestroy ties the handler on the static
        // controller event to this object's lifetime.
        GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
    }
    
    protected override void OnDestroy()
    {
        GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
    }
    
    /**
     * User stuff is immutable because we want users to have to request data from the server if we feel like updating it.
     **/
    public bool WasBootstrapped
    {
        get
        {
            // A record that is present but whose id is 0 or below counts as bootstrapped. When no
            // data is available this is false rather than a failed read.
            return IsAvailable() && !(this.Data.UserInfo.id > 0);
        }
    }
    
    /// <summary>
    /// These and most members below read Data directly and need HasData to be true; among the
    /// getters, only WasBootstrapped and Cash guard against missing data.
    /// </summary>
    public int Id { get { return this.Data.UserInfo.id; } }
    public string MobId { get { return this.Data.UserInfo.mobId; } }
    
    public int Level
    {
        get { return this.Data.UserInfo.level; }
        set {
            this.Data.UserInfo.level = value;
            OnUserInfoChanged.Invoke(UserInfoKeyType.Level);
        }
    }
    
    public long Experience
    {
        get { return this.Data.UserInfo.experience; }
        set {
            this.Data.UserInfo.experience = value;
            OnUserInfoChanged.Invoke(UserInfoKeyType.Experience);
        }
    }
    
    [System.Obsolete( "Use LegacyCurrencyManagerFactory to access Cash" )]
    public int Cash
    {
        get { return (Data == null || Data.UserInfo == null) ? 0 : Data.UserInfo.cash; }
        // Unlike Level or Energy, the Cash and FavorAmount setters raise no change event.
        set { Data.UserInfo.cash = value; }
    }
    
    public int Energy
    {
        get { return this.Data.UserInfo.energy; }
        set {
            this.Data.UserInfo.energy = value;
            OnUserInfoChanged.Invoke(UserInfoKeyType.Energy);
        }
    }
    
    [System.Obsolete( "Use LegacyCurrencyManagerFactory to access FavorAmount" )]
    public int FavorAmount
    {
        get { return this.Data.UserInfo.favorAmount; }
        set { this.Data.UserInfo.favorAmount = value; }
    }
 
    public bool EffectsSoundEnabled
    {
        get { return this.Data.UserInfo.settings.soundSettings.isEffectsSoundEnabled; }
        set {
            this.Data.UserInfo.settings.soundSettings.isEffectsSoundEnabled = value;

            // note, passing the value instead of the enum!
            ChangeEvents.SoundSettingsChangeEventMessage soundMsg = new ChangeEvents.SoundSettingsChangeEventMessage( this.Data.UserInfo.settings.soundSettings );
            // The message carries the full sound settings, so listeners get both flags whichever
            // one changed.
            soundMsg.QueueEvent();
        }
    }
    
    public bool MusicSoundEnabled {
        get { return this.Data.UserInfo.settings.soundSettings.isMusicSoundEnabled; }
        set {
            this.Data.UserInfo.settings.soundSettings.isMusicSoundEnabled = value;
            
            // note, passing the value instead of the enum!
            ChangeEvents.SoundSettingsChangeEventMessage soundMsg = new ChangeEvents.SoundSettingsChangeEventMessage( this.Data.UserInfo.settings.soundSettings );
            soundMsg.QueueEvent();
        }
    }
    
    public bool AllLocalNotificationEnabled
    {
        get { 
            // Notification settings can be absent from the server data, so reading treats that
            // case as disabled, and the setter makes them.
            if ( this.Data.UserInfo.settings.notificationSettings == null ) { return false; }
            return this.Data.UserInfo.settings.notificationSettings.isAllLocalNotificationEnabled;
        }
        set {
            if ( this.Data.UserInfo.settings.notificationSettings == null ) { this.Data.UserInfo.settings.notificationSettings = new GameContext.NotificationSettingsMessage(); }
            this.Data.UserInfo.settings.notificationSettings.isAllLocalNotificationEnabled = value;
            
            ChangeEvents.NotificationSettingsChangeEventMessage soundMsg = new ChangeEvents.NotificationSettingsChangeEventMessage( this.Data.UserInfo.settings.notificationSettings );
            soundMsg.QueueEvent();
            
            // This setter both queues a settings message and raises Notifications on
            // OnUserInfoChanged.
            OnUserInfoChanged.Invoke(UserInfoKeyType.Notifications);
        }
    }
     
    public bool RotationEnabled
    {
        get { 
            // A missing key reads as disabled, so auto-rotation is off until it is first set.
            return PlayerPrefs.HasKey("AutoRotatationSetting") && PlayerPrefsX.GetBool("AutoRotatationSetting");
        }
        
        set {
            if (!PlayerPrefs.HasKey("DefaultOrientations")) { // Get default settings if our key doesn't exist (i.e. our codepath has not been touched yet)
                PlayerPrefsX.SetIntArray("DefaultOrientations", new int[] {
                    (int) Screen.orientation,
                    System.Convert.ToInt32(Screen.autorotateToPortrait),
                    System.Convert.ToInt32(Screen.autorotateToLandscapeLeft),
                    System.Convert.ToInt32(Screen.autorotateToLandscapeRight) });
            }
            
            // The array holds, in order, the screen orientation and the portrait, landscape-left
            // and landscape-right autorotate flags as 0 or 1, and disabling rotation restores
            // them. Because they are captured only on the first set, they record the screen state
            // from before any change made here.
            int[] orientations = PlayerPrefsX.GetIntArray("DefaultOrientations");
                
            if (value) { // Auto rotation is enabled
                Screen.orientation = ScreenOrientation.AutoRotation;
                Screen.autorotateToPortrait = true;
                Screen.autorotateToLandscapeLeft = true;
                Screen.autorotateToLandscapeRight = true;
            }
            else { // Auto rotation is disabled
                Screen.orientation = (ScreenOrientation) orientations[0];
                Screen.autorotateToPortrait = System.Convert.ToBoolean(orientations[1]);
                Screen.autorotateToLandscapeLeft = System.Convert.ToBoolean(orientations[2]);
                Screen.autorotateToLandscapeRight = System.Convert.ToBoolean(orientations[3]);
            }           
            PlayerPrefsX.SetBool("AutoRotatationSetting", value);
            // Upside-down portrait is turned off in both branches and is not part of the saved
            // defaults.
            Screen.autorotateToPortraitUpsideDown = false;			
        }      
    }
    
    public int Happiness { get { return this.Data.UserInfo.happiness; } }
    
    /// <summary>
    /// Returns the list held in Data itself, so changes made through it change the record.
    /// </summary>
    public List<string> UnlockedItemIds { get { return this.Data.UserInfo.unlockedItemIds; } }
    public void UnlockItem(string key)
    {
        // Adds each key at most once; a repeated call leaves the list unchanged. Contains makes
        // this a linear scan.
        if ( ! HasUnlockedItem( key ) ) {
            this.Data.UserInfo.unlockedItemIds.Add( key );
        }
    }
    
    public bool HasUnlockedItem(string key)
    {
        return this.Data.UserInfo.unlockedItemIds.Contains(key);
    }
    
    
    public string Name { get { return this.Data.UserInfo.name; } }
    
    public long CashLastCheckpoint {
        get { return Data.UserInfo.cashLastCheckpoint; }
        set { Data.UserInfo.cashLastCheckpoint = value; }
    }
    
    public int LastPurchaseTime {
        get { return Data.UserInfo.lastPurchaseTime; }
        set { Data.UserInfo.lastPurchaseTime = value; }
    }
    
    public bool IsTestingUser { get { return Data.UserInfo.isTestingUser; } }
    public string FacebookId {
        get { return Data.UserInfo.facebookId; }
        set { Data.UserInfo.facebookId = value; }
    }
    public bool ReceivedFbInitialLoginBonus { get { return Data.UserInfo.receivedFbInitialLoginBonus; } }
    public bool LoggedInToFbAtLeastOnce { get { return Data.UserInfo.loggedInToFbAtLeastOnce; } }
    public bool IsPayer { get { return Data.UserInfo.isPayer; } }
                
    public int Source { get { return Data.UserInfo.source; } }
    
    
    
    // Shortcut to prevent NullReference if (!GameContext.Instance.HasData())...sometimes the controller can be null which also creates an exception.
    public static bool IsAvailable()
    {
        // Checks IsInstantiated first, so Instance is read only when a singleton exists.
        return UserInfo.IsInstantiated() && UserInfo.Instance.HasData();
    }
        
    public override bool HasData () 
    {
        return this.Data != null && this.Data.UserInfo != null;
    }
    
    void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
        // Only updates that include the UserInfo key raise the event, and they raise Default
        // because the update does not say which fields changed.
        if (updatedKeys.ContainsKey("UserInfo")) 
        {
            OnUserInfoChanged.Invoke(UserInfoKeyType.Default);
        }
    }
    
    

}

}
