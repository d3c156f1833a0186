/*
 * Flat container of settings the client receives as one protobuf message. It holds asset and icon
 * names, feature switches, numeric limits and timers, currency ids, and several dictionary-message
 * maps. Every bool and int member is marked required, so the sender always writes it, even as
 * false or zero. Strings, arrays and nested maps are optional and default to null, while the two
 * List members start empty. Field numbers are grouped in blocks (1–40, 45–49, 100s, 200, 300s,
 * 400s, 500, 600s, 700s, 750s, 800, 850, 900), and new members must take unused numbers.
 */
namespace Belsavel
{
  namespace Core.AppConstants
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SharedConstantsMessage")]
    public partial class SharedConstantsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Fields 1 to 15 use one-byte tags. From 16 upward a tag takes two bytes; for example, field
      /// 16 holding a string has tag 16*8+2 = 130, which needs two varint bytes.
      /// </summary>
      private string _helpUrl = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"helpUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string helpUrl
      {
        get { return _helpUrl; }
        set { _helpUrl = value; }
      }

      private string _backgroundPrefab = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"backgroundPrefab", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string backgroundPrefab
      {
        get { return _backgroundPrefab; }
        set { _backgroundPrefab = value; }
      }

      /// <summary>
      /// The quest reward icon strings in fields 3 to 10 are independent of each other. Any one
      /// left null is simply absent, and this class gives no fallback to another icon.
      /// </summary>
      private string _questRewardIconCash = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"questRewardIconCash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconCash
      {
        get { return _questRewardIconCash; }
        set { _questRewardIconCash = value; }
      }

      private string _questRewardIconCash2 = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"questRewardIconCash2", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconCash2
      {
        get { return _questRewardIconCash2; }
        set { _questRewardIconCash2 = value; }
      }

      private string _questRewardIconExp = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"questRewardIconExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconExp
      {
        get { return _questRewardIconExp; }
        set { _questRewardIconExp = value; }
      }

      private string _questRewardIconFavor = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"questRewardIconFavor", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconFavor
      {
        get { return _questRewardIconFavor; }
        set { _questRewardIconFavor = value; }
      }

      private string _questRewardIconFood = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"questRewardIconFood", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconFood
      {
        get { return _questRewardIconFood; }
        set { _questRewardIconFood = value; }
      }

      private string _questRewardIconStars = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"questRewardIconStars", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconStars
      {
        get { return _questRewardIconStars; }
        set { _questRewardIconStars = value; }
      }

      private string _questRewardIconEnergy = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"questRewardIconEnergy", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconEnergy
      {
        get { return _questRewardIconEnergy; }
        set { _questRewardIconEnergy = value; }
      }

      private string _questRewardIconExpansion = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"questRewardIconExpansion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string questRewardIconExpansion
      {
        get { return _questRewardIconExpansion; }
        set { _questRewardIconExpansion = value; }
      }

      /// <summary>
      /// Required, so false is still written. Field 11 with the varint wire type has tag 11*8 = 88,
      /// so false goes out as the two bytes 88 and 0.
      /// </summary>
      private bool _performanceTrackingEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"performanceTrackingEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool performanceTrackingEnabled
      {
        get { return _performanceTrackingEnabled; }
        set { _performanceTrackingEnabled = value; }
      }

      /// <summary>
      /// Optional string stored exactly as received. Nothing in this class checks or parses its
      /// contents.
      /// </summary>
      private string _androidPublicKey = null;
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"androidPublicKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string androidPublicKey
      {
        get { return _androidPublicKey; }
        set { _androidPublicKey = value; }
      }

      /// <summary>
      /// Like every bool here, it reads false when the sender wrote false and when the instance was
      /// never filled.
      /// </summary>
      private bool _disableBugsnag = default(bool);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"disableBugsnag", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool disableBugsnag
      {
        get { return _disableBugsnag; }
        set { _disableBugsnag = value; }
      }

      /// <summary>
      /// A string rather than an int, so any numeric form of the value is left to the code that
      /// reads it.
      /// </summary>
      private string _androidProjectId = null;
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"androidProjectId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string androidProjectId
      {
        get { return _androidProjectId; }
        set { _androidProjectId = value; }
      }

      /// <summary>
      /// Required bool in field 15, the last field with a one-byte tag. Every member from the next
      /// one onward pays the two-byte tag.
      /// </summary>
      private bool _checkStorageCapacityForLoot = default(bool);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"checkStorageCapacityForLoot", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool checkStorageCapacityForLoot
      {
        get { return _checkStorageCapacityForLoot; }
        set { _checkStorageCapacityForLoot = value; }
      }

      /// <summary>
      /// The interactive reward icon strings in fields 16 to 19 cover cash, cash2, exp and favor
      /// only, a shorter set than the quest icons in fields 3 to 10.
      /// </summary>
      private string _interactiveRewardIconCash = null;
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"interactiveRewardIconCash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string interactiveRewardIconCash
      {
        get { return _interactiveRewardIconCash; }
        set { _interactiveRewardIconCash = value; }
      }

      private string _interactiveRewardIconCash2 = null;
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"interactiveRewardIconCash2", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string interactiveRewardIconCash2
      {
        get { return _interactiveRewardIconCash2; }
        set { _interactiveRewardIconCash2 = value; }
      }

      private string _interactiveRewardIconExp = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"interactiveRewardIconExp", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string interactiveRewardIconExp
      {
        get { return _interactiveRewardIconExp; }
        set { _interactiveRewardIconExp = value; }
      }

      private string _interactiveRewardIconFavor = null;
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"interactiveRewardIconFavor", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string interactiveRewardIconFavor
      {
        get { return _interactiveRewardIconFavor; }
        set { _interactiveRewardIconFavor = value; }
      }

      /// <summary>
      /// Nested int-to-int map message that stays null when field 20 is absent, so readers must
      /// check it before use.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _proratedFertilizeCostParameters = null;
      [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"proratedFertilizeCostParameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage proratedFertilizeCostParameters
      {
        get { return _proratedFertilizeCostParameters; }
        set { _proratedFertilizeCostParameters = value; }
      }

      /// <summary>
      /// A required flag sitting next to the map above. The class never links the two, so any
      /// choice between the map and the flag is made by the reader.
      /// </summary>
      private bool _useCurvedProratedFertilizeCost = default(bool);
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"useCurvedProratedFertilizeCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool useCurvedProratedFertilizeCost
      {
        get { return _useCurvedProratedFertilizeCost; }
        set { _useCurvedProratedFertilizeCost = value; }
      }

      /// <summary>
      /// Written as a plain varint. TwosComplement applies no zigzag step, so a negative value
      /// would still decode but would take ten bytes on the wire.
      /// </summary>
      private int _timedOutLoginDelay = default(int);
      [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"timedOutLoginDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOutLoginDelay
      {
        get { return _timedOutLoginDelay; }
        set { _timedOutLoginDelay = value; }
      }

      /// <summary>
      /// Nested message that stays null unless the sender includes field 23.
      /// </summary>
      private global::Belsavel.Core.AppConstants.TrackingPreferenceMessage _trackingPreference = null;
      [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"trackingPreference", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.AppConstants.TrackingPreferenceMessage trackingPreference
      {
        get { return _trackingPreference; }
        set { _trackingPreference = value; }
      }

      private string _crossPromoQuestThumbnailImagePath = null;
      [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"crossPromoQuestThumbnailImagePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string crossPromoQuestThumbnailImagePath
      {
        get { return _crossPromoQuestThumbnailImagePath; }
        set { _crossPromoQuestThumbnailImagePath = value; }
      }

      /// <summary>
      /// Starts as an empty list, so readers can loop over it without a null check. Deserializing
      /// into an instance that already has entries adds to them rather than replacing them.
      /// </summary>
      private global::System.Collections.Generic.List<string> _fontsDowngradeLanguages = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"fontsDowngradeLanguages", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> fontsDowngradeLanguages
      {
        get { return _fontsDowngradeLanguages; }
        set { _fontsDowngradeLanguages = value; }
      }

      private bool _downgradeFontsIfMissingCharacters = default(bool);
      [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"downgradeFontsIfMissingCharacters", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool downgradeFontsIfMissingCharacters
      {
        get { return _downgradeFontsIfMissingCharacters; }
        set { _downgradeFontsIfMissingCharacters = value; }
      }

      /// <summary>
      /// String-to-string map message that stays null when field 27 is absent. It is a separate
      /// field from the deviceTier enum below.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _qualityTieredAssets = null;
      [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"qualityTieredAssets", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage qualityTieredAssets
      {
        get { return _qualityTieredAssets; }
        set { _qualityTieredAssets = value; }
      }

      /// <summary>
      /// Encoded as the enum's underlying integer. A fresh instance holds default(AssetQuality),
      /// the zero value, whether or not a named member has that value.
      /// </summary>
      private global::Belsavel.Core.AssetQuality _deviceTier = default(global::Belsavel.Core.AssetQuality);
      [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"deviceTier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::Belsavel.Core.AssetQuality deviceTier
      {
        get { return _deviceTier; }
        set { _deviceTier = value; }
      }

      /// <summary>
      /// Required int, so zero is written explicitly. The class does not reject zero or negative
      /// values.
      /// </summary>
      private int _targetFrameRate = default(int);
      [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"targetFrameRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetFrameRate
      {
        get { return _targetFrameRate; }
        set { _targetFrameRate = value; }
      }

      /// <summary>
      /// Another optional string-to-string map. Like the other map messages here, it must be
      /// checked for null before lookups.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _audioFileForAction = null;
      [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"audioFileForAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage audioFileForAction
      {
        get { return _audioFileForAction; }
        set { _audioFileForAction = value; }
      }

      /// <summary>
      /// Stored as any int with no range check, so the reader must handle values it does not
      /// support.
      /// </summary>
      private int _antiAliasing = default(int);
      [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"antiAliasing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int antiAliasing
      {
        get { return _antiAliasing; }
        set { _antiAliasing = value; }
      }

      /// <summary>
      /// This level threshold and the shouldShowShareSheet flag below are separate fields. Nothing
      /// in this class combines them, so each reader decides how they interact.
      /// </summary>
      private int _minLevelForShareSheet = default(int);
      [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"minLevelForShareSheet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevelForShareSheet
      {
        get { return _minLevelForShareSheet; }
        set { _minLevelForShareSheet = value; }
      }

      private bool _shouldShowShareSheet = default(bool);
      [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"shouldShowShareSheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldShowShareSheet
      {
        get { return _shouldShowShareSheet; }
        set { _shouldShowShareSheet = value; }
      }

      /// <summary>
      /// Required bool, written every time even when false.
      /// </summary>
      private bool _useAsyncLoading = default(bool);
      [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"useAsyncLoading", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool useAsyncLoading
      {
        get { return _useAsyncLoading; }
        set { _useAsyncLoading = value; }
      }

      /// <summary>
      /// This class fixes no unit or scale for the int; it is passed through exactly as received.
      /// </summary>
      private int _cacheMaximumAvailableDiskSpace = default(int);
      [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"cacheMaximumAvailableDiskSpace", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cacheMaximumAvailableDiskSpace
      {
        get { return _cacheMaximumAvailableDiskSpace; }
        set { _cacheMaximumAvailableDiskSpace = value; }
      }

      /// <summary>
      /// Like the int above, it has no unit or bound set here. Zero is a value the sender writes
      /// explicitly, not a sign that the field was left out.
      /// </summary>
      private int _cacheExpirationDelay = default(int);
      [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"cacheExpirationDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cacheExpirationDelay
      {
        get { return _cacheExpirationDelay; }
        set { _cacheExpirationDelay = value; }
      }

      private bool _shouldLNConvertUnicodePointToUTF8 = default(bool);
      [global::ProtoBuf.ProtoMember(37, IsRequired = true, Name=@"shouldLNConvertUnicodePointToUTF8", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldLNConvertUnicodePointToUTF8
      {
        get { return _shouldLNConvertUnicodePointToUTF8; }
        set { _shouldLNConvertUnicodePointToUTF8 = value; }
      }

      /// <summary>
      /// Required int. A zero value is written like any other count and does not mean the field was
      /// omitted.
      /// </summary>
      private int _maxDailyBonusCount = default(int);
      [global::ProtoBuf.ProtoMember(38, IsRequired = true, Name=@"maxDailyBonusCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxDailyBonusCount
      {
        get { return _maxDailyBonusCount; }
        set { _maxDailyBonusCount = value; }
      }

      /// <summary>
      /// This threshold and the distinct one in field 40 are independent ints, and the class does
      /// not require either to be smaller than the other.
      /// </summary>
      private int _totalPrefabLoadFailureTrackingThreshold = default(int);
      [global::ProtoBuf.ProtoMember(39, IsRequired = true, Name=@"totalPrefabLoadFailureTrackingThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int totalPrefabLoadFailureTrackingThreshold
      {
        get { return _totalPrefabLoadFailureTrackingThreshold; }
        set { _totalPrefabLoadFailureTrackingThreshold = value; }
      }

      private int _distinctPrefabLoadFailureTrackingThreshold = default(int);
      [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"distinctPrefabLoadFailureTrackingThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int distinctPrefabLoadFailureTrackingThreshold
      {
        get { return _distinctPrefabLoadFailureTrackingThreshold; }
        set { _distinctPrefabLoadFailureTrackingThreshold = value; }
      }

      /// <summary>
      /// Field numbers jump from 40 to 45 here, and numbers 41 to 44 are not used by this contract.
      /// This member is a string, unlike the enum deviceTier in field 28.
      /// </summary>
      private string _deviceLODTier = null;
      [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"deviceLODTier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string deviceLODTier
      {
        get { return _deviceLODTier; }
        set { _deviceLODTier = value; }
      }

      /// <summary>
      /// Required bool, with no link in this class to deviceLODTier or qualityTieredAssets.
      /// </summary>
      private bool _useAssetLODs = default(bool);
      [global::ProtoBuf.ProtoMember(46, IsRequired = true, Name=@"useAssetLODs", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool useAssetLODs
      {
        get { return _useAssetLODs; }
        set { _useAssetLODs = value; }
      }

      /// <summary>
      /// Required int, so an unconfigured sender still writes a level of zero.
      /// </summary>
      private int _minLevelForReplayKit = default(int);
      [global::ProtoBuf.ProtoMember(47, IsRequired = true, Name=@"minLevelForReplayKit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevelForReplayKit
      {
        get { return _minLevelForReplayKit; }
        set { _minLevelForReplayKit = value; }
      }

      /// <summary>
      /// Int with no unit fixed by this class. Zero reaches the reader as an explicit value.
      /// </summary>
      private int _diskSpaceTrackingInterval = default(int);
      [global::ProtoBuf.ProtoMember(48, IsRequired = true, Name=@"diskSpaceTrackingInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int diskSpaceTrackingInterval
      {
        get { return _diskSpaceTrackingInterval; }
        set { _diskSpaceTrackingInterval = value; }
      }

      /// <summary>
      /// Closes the 45–49 block. The next member jumps to 100, leaving 50 to 99 unused.
      /// </summary>
      private int _socialPlatformAuthenticateTimeOut = default(int);
      [global::ProtoBuf.ProtoMember(49, IsRequired = true, Name=@"socialPlatformAuthenticateTimeOut", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPlatformAuthenticateTimeOut
      {
        get { return _socialPlatformAuthenticateTimeOut; }
        set { _socialPlatformAuthenticateTimeOut = value; }
      }

      /// <summary>
      /// The block starting at 100 uses two-byte tags; field 100 with the varint type has tag 100*8
      /// = 800.
      /// </summary>
      private int _fbInvitableFriendRefreshDelay = default(int);
      [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"fbInvitableFriendRefreshDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fbInvitableFriendRefreshDelay
      {
        get { return _fbInvitableFriendRefreshDelay; }
        set { _fbInvitableFriendRefreshDelay = value; }
      }

      private bool _facebookInitialLoginBonusEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(101, IsRequired = true, Name=@"facebookInitialLoginBonusEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool facebookInitialLoginBonusEnabled
      {
        get { return _facebookInitialLoginBonusEnabled; }
        set { _facebookInitialLoginBonusEnabled = value; }
      }

      /// <summary>
      /// Sent as a single string, so splitting any list it holds is left to the reader.
      /// </summary>
      private string _fbPermissions = null;
      [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"fbPermissions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbPermissions
      {
        get { return _fbPermissions; }
        set { _fbPermissions = value; }
      }

      /// <summary>
      /// Another single optional string, which this class does not parse.
      /// </summary>
      private string _fbFieldsRequested = null;
      [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"fbFieldsRequested", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbFieldsRequested
      {
        get { return _fbFieldsRequested; }
        set { _fbFieldsRequested = value; }
      }

      private int _fbFriendsPlayingGameRefreshDelay = default(int);
      [global::ProtoBuf.ProtoMember(104, IsRequired = true, Name=@"fbFriendsPlayingGameRefreshDelay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fbFriendsPlayingGameRefreshDelay
      {
        get { return _fbFriendsPlayingGameRefreshDelay; }
        set { _fbFriendsPlayingGameRefreshDelay = value; }
      }

      /// <summary>
      /// Optional string stored as given, and null when field 105 is absent.
      /// </summary>
      private string _fbAppInviteAppLinkUrl = null;
      [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"fbAppInviteAppLinkUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbAppInviteAppLinkUrl
      {
        get { return _fbAppInviteAppLinkUrl; }
        set { _fbAppInviteAppLinkUrl = value; }
      }

      private string _fbAppInvitePreviewImageUrl = null;
      [global::ProtoBuf.ProtoMember(106, IsRequired = false, Name=@"fbAppInvitePreviewImageUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbAppInvitePreviewImageUrl
      {
        get { return _fbAppInvitePreviewImageUrl; }
        set { _fbAppInvitePreviewImageUrl = value; }
      }

      /// <summary>
      /// The only member in the 200 block: an int-to-string map message that stays null when
      /// absent.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _boardPositionFinderMap = null;
      [global::ProtoBuf.ProtoMember(200, IsRequired = false, Name=@"boardPositionFinderMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage boardPositionFinderMap
      {
        get { return _boardPositionFinderMap; }
        set { _boardPositionFinderMap = value; }
      }

      /// <summary>
      /// The 300 block opens with this string-to-string map, which stays null when field 300 is
      /// absent.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _localizationDeviceFontMap = null;
      [global::ProtoBuf.ProtoMember(300, IsRequired = false, Name=@"localizationDeviceFontMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage localizationDeviceFontMap
      {
        get { return _localizationDeviceFontMap; }
        set { _localizationDeviceFontMap = value; }
      }

      /// <summary>
      /// An array rather than a List, so unlike fontsDowngradeLanguages it starts null, and readers
      /// must check for null before looping.
      /// </summary>
      private string[] _additionalFontAssets = null;
      [global::ProtoBuf.ProtoMember(301, IsRequired = false, Name=@"additionalFontAssets", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] additionalFontAssets
      {
        get { return _additionalFontAssets; }
        set { _additionalFontAssets = value; }
      }

      /// <summary>
      /// Required bool, written every time even when false.
      /// </summary>
      private bool _shouldLoadAdditionalFontAssetsBeforeGameStart = default(bool);
      [global::ProtoBuf.ProtoMember(302, IsRequired = true, Name=@"shouldLoadAdditionalFontAssetsBeforeGameStart", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldLoadAdditionalFontAssetsBeforeGameStart
      {
        get { return _shouldLoadAdditionalFontAssetsBeforeGameStart; }
        set { _shouldLoadAdditionalFontAssetsBeforeGameStart = value; }
      }

      /// <summary>
      /// The 400 block opens here. Both bools in it are required, so each always reaches the
      /// reader.
      /// </summary>
      private bool _socialSignOnEnabled = default(bool);
      [global::ProtoBuf.ProtoMember(400, IsRequired = true, Name=@"socialSignOnEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool socialSignOnEnabled
      {
        get { return _socialSignOnEnabled; }
        set { _socialSignOnEnabled = value; }
      }

      private bool _shouldSignoutOfAllNetworks = default(bool);
      [global::ProtoBuf.ProtoMember(401, IsRequired = true, Name=@"shouldSignoutOfAllNetworks", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool shouldSignoutOfAllNetworks
      {
        get { return _shouldSignoutOfAllNetworks; }
        set { _shouldSignoutOfAllNetworks = value; }
      }

      /// <summary>
      /// String-to-int map message that stays null when field 402 is absent.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage _socialSignOnSuppressMessages = null;
      [global::ProtoBuf.ProtoMember(402, IsRequired = false, Name=@"socialSignOnSuppressMessages", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToIntDictionaryMessage socialSignOnSuppressMessages
      {
        get { return _socialSignOnSuppressMessages; }
        set { _socialSignOnSuppressMessages = value; }
      }

      private bool _automaticLoginToGameCenter = default(bool);
      [global::ProtoBuf.ProtoMember(403, IsRequired = true, Name=@"automaticLoginToGameCenter", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool automaticLoginToGameCenter
      {
        get { return _automaticLoginToGameCenter; }
        set { _automaticLoginToGameCenter = value; }
      }

      /// <summary>
      /// Optional string-to-string map, kept separate from the int map in field 402.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _socialSignOnNetworkDisplayNames = null;
      [global::ProtoBuf.ProtoMember(404, IsRequired = false, Name=@"socialSignOnNetworkDisplayNames", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage socialSignOnNetworkDisplayNames
      {
        get { return _socialSignOnNetworkDisplayNames; }
        set { _socialSignOnNetworkDisplayNames = value; }
      }

      /// <summary>
      /// Starts as an empty list, like fontsDowngradeLanguages, and decoding adds entries to
      /// whatever the list already holds.
      /// </summary>
      private global::System.Collections.Generic.List<string> _assetBundlesToUnload = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(500, IsRequired = false, Name=@"assetBundlesToUnload", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> assetBundlesToUnload
      {
        get { return _assetBundlesToUnload; }
        set { _assetBundlesToUnload = value; }
      }

      /// <summary>
      /// The currency ids in fields 600 to 604 are required ints. An unconfigured id reaches the
      /// reader as 0, and this class cannot tell it apart from a real id of 0.
      /// </summary>
      private int _cashCurrencyId = default(int);
      [global::ProtoBuf.ProtoMember(600, IsRequired = true, Name=@"cashCurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cashCurrencyId
      {
        get { return _cashCurrencyId; }
        set { _cashCurrencyId = value; }
      }

      private int _favorCurrencyId = default(int);
      [global::ProtoBuf.ProtoMember(601, IsRequired = true, Name=@"favorCurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorCurrencyId
      {
        get { return _favorCurrencyId; }
        set { _favorCurrencyId = value; }
      }

      private int _cash2CurrencyId = default(int);
      [global::ProtoBuf.ProtoMember(602, IsRequired = true, Name=@"cash2CurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cash2CurrencyId
      {
        get { return _cash2CurrencyId; }
        set { _cash2CurrencyId = value; }
      }

      private int _socialPointsCurrencyId = default(int);
      [global::ProtoBuf.ProtoMember(603, IsRequired = true, Name=@"socialPointsCurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPointsCurrencyId
      {
        get { return _socialPointsCurrencyId; }
        set { _socialPointsCurrencyId = value; }
      }

      private int _foodCurrencyId = default(int);
      [global::ProtoBuf.ProtoMember(604, IsRequired = true, Name=@"foodCurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int foodCurrencyId
      {
        get { return _foodCurrencyId; }
        set { _foodCurrencyId = value; }
      }

      /// <summary>
      /// The 700 block holds two int-to-int maps, demotions and promotions. Both stay null when
      /// absent, and nothing here checks that their keys overlap or stay apart.
      /// </summary>
      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _replayEventDemotions = null;
      [global::ProtoBuf.ProtoMember(700, IsRequired = false, Name=@"replayEventDemotions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage replayEventDemotions
      {
        get { return _replayEventDemotions; }
        set { _replayEventDemotions = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _replayEventPromotions = null;
      [global::ProtoBuf.ProtoMember(701, IsRequired = false, Name=@"replayEventPromotions", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage replayEventPromotions
      {
        get { return _replayEventPromotions; }
        set { _replayEventPromotions = value; }
      }

      /// <summary>
      /// The 750 block holds three required ints whose units are not fixed by this class. Each is
      /// written even when zero.
      /// </summary>
      private int _rewardedVideoAdsRequestCooldown = default(int);
      [global::ProtoBuf.ProtoMember(750, IsRequired = true, Name=@"rewardedVideoAdsRequestCooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardedVideoAdsRequestCooldown
      {
        get { return _rewardedVideoAdsRequestCooldown; }
        set { _rewardedVideoAdsRequestCooldown = value; }
      }

      private int _rewardedVideoAdsRequestTimeout = default(int);
      [global::ProtoBuf.ProtoMember(751, IsRequired = true, Name=@"rewardedVideoAdsRequestTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardedVideoAdsRequestTimeout
      {
        get { return _rewardedVideoAdsRequestTimeout; }
        set { _rewardedVideoAdsRequestTimeout = value; }
      }

      private int _rewardedVideoAdsPlayTimeout = default(int);
      [global::ProtoBuf.ProtoMember(752, IsRequired = true, Name=@"rewardedVideoAdsPlayTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardedVideoAdsPlayTimeout
      {
        get { return _rewardedVideoAdsPlayTimeout; }
        set { _rewardedVideoAdsPlayTimeout = value; }
      }

      /// <summary>
      /// An unpacked int array, so each delimiter is its own field-800 entry, read in wire order.
      /// The class does not require the values to be sorted.
      /// </summary>
      private int[] _kingOfTheHillLeaderboardPointDelimiters = null;
      [global::ProtoBuf.ProtoMember(800, IsRequired = false, Name=@"kingOfTheHillLeaderboardPointDelimiters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] kingOfTheHillLeaderboardPointDelimiters
      {
        get { return _kingOfTheHillLeaderboardPointDelimiters; }
        set { _kingOfTheHillLeaderboardPointDelimiters = value; }
      }

      /// <summary>
      /// Required int, sent as its own 850 block. Zero is written explicitly.
      /// </summary>
      private int _newsPollingInterval = default(int);
      [global::ProtoBuf.ProtoMember(850, IsRequired = true, Name=@"newsPollingInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int newsPollingInterval
      {
        get { return _newsPollingInterval; }
        set { _newsPollingInterval = value; }
      }

      /// <summary>
      /// The last and highest field, 900. Its tag, 900*8 = 7200, still fits in two varint bytes, as
      /// does the tag of any field up to 2047.
      /// </summary>
      private bool _destroyDecorationNodeSpecifierAfterNodeLoaded = default(bool);
      [global::ProtoBuf.ProtoMember(900, IsRequired = true, Name=@"destroyDecorationNodeSpecifierAfterNodeLoaded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool destroyDecorationNodeSpecifierAfterNodeLoaded
      {
        get { return _destroyDecorationNodeSpecifierAfterNodeLoaded; }
        set { _destroyDecorationNodeSpecifierAfterNodeLoaded = value; }
      }

    }

  }
}
