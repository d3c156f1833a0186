/*
 * Holds game-wide tuning values that protobuf-net fills from one message: camera limits, storage
 * and revenue numbers, citizen speech settings, price curves, social and trading limits,
 * notification schedules, tutorial ids, order board and timed order settings, and feature keys.
 * Tags come in blocks (1 to 16, 20 to 33, 50s, 100s, 200s, 300s, 400s, 2000s, 3000s, 4000s, 6000s
 * up to 13000). The tag, not the property name or declaration order, identifies each value on the
 * wire. Every scalar is required and so always written, while nested messages, arrays and strings
 * are optional and left out when null.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppConstantsMessage")]
    public partial class AppConstantsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.AppConstants.ISharedConstants
    {
      /// <summary>
      /// Null until tag 1 is read or the setter runs. SharedConstants returns this same reference,
      /// so code going through either property must handle null.
      /// </summary>
      private global::Belsavel.Core.AppConstants.SharedConstantsMessage _sharedConstants = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sharedConstants", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.AppConstants.SharedConstantsMessage sharedConstants
      {
        get { return _sharedConstants; }
        // The setter assigns without checks, so storing null here also makes SharedConstants
        // return null.
        set { _sharedConstants = value; }
      }

      private float _minCameraZoom = default(float);
      /// <summary>
      /// FixedSize keeps a float at four bytes whatever its value. The key for tag 2 is 2 &lt;&lt;
      /// 3 | 5 = 21 (0x15), so every write is five bytes, 0.0 included, since the field is
      /// required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minCameraZoom", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float minCameraZoom
      {
        get { return _minCameraZoom; }
        set { _minCameraZoom = value; }
      }

      /// <summary>
      /// Stored independently of minCameraZoom, and nothing in this class checks that the minimum
      /// stays at or below the maximum. Both are kept exactly as read or set.
      /// </summary>
      private float _maxCameraZoom = default(float);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxCameraZoom", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float maxCameraZoom
      {
        get { return _maxCameraZoom; }
        set { _maxCameraZoom = value; }
      }

      private int _buildingStorageType = default(int);
      /// <summary>
      /// Required int, written as a varint even when 0. TwosComplement is the plain varint form, so
      /// a value under 128 takes one byte after the 0x20 key.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"buildingStorageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildingStorageType
      {
        get { return _buildingStorageType; }
        set { _buildingStorageType = value; }
      }

      private int _buildingStorageCapacity = default(int);
      /// <summary>
      /// A negative int under TwosComplement is sign-extended to 64 bits and takes ten varint
      /// bytes, so -1 here costs eleven bytes with its key. Non-negative capacities stay short.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buildingStorageCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildingStorageCapacity
      {
        get { return _buildingStorageCapacity; }
        set { _buildingStorageCapacity = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _orderAmountForMasteryStarSchedule = null;
      /// <summary>
      /// Optional nested message at tag 6. It is left null when the tag is absent rather than
      /// replaced with an empty dictionary, so lookups need a null check first.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"orderAmountForMasteryStarSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage orderAmountForMasteryStarSchedule
      {
        get { return _orderAmountForMasteryStarSchedule; }
        set { _orderAmountForMasteryStarSchedule = value; }
      }

      private int _maxRevenueAccumulationTime = default(int);
      /// <summary>
      /// The maximum sits at tag 7 and the minimum at tag 8. Only the tag numbers matter on the
      /// wire, not which property is declared first.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxRevenueAccumulationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxRevenueAccumulationTime
      {
        get { return _maxRevenueAccumulationTime; }
        set { _maxRevenueAccumulationTime = value; }
      }

      private int _minRevenueAccumulationTime = default(int);
      /// <summary>
      /// As with the camera pair, the minimum and maximum accumulation times are separate ints with
      /// no ordering enforced in this class.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"minRevenueAccumulationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minRevenueAccumulationTime
      {
        get { return _minRevenueAccumulationTime; }
        set { _minRevenueAccumulationTime = value; }
      }

      private int _revenuePerTile = default(int);
      /// <summary>
      /// Required int at tag 9, kept as sent. The class does no revenue arithmetic with it or with
      /// dailyRevenueBase.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"revenuePerTile", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int revenuePerTile
      {
        get { return _revenuePerTile; }
        set { _revenuePerTile = value; }
      }

      private int _dailyRevenueBase = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"dailyRevenueBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int dailyRevenueBase
      {
        get { return _dailyRevenueBase; }
        set { _dailyRevenueBase = value; }
      }

      private int _numRevenueDoobersDisplay = default(int);
      /// <summary>
      /// Separate from numRevenueDoobersDisplayCap at tag 9007. Setting one leaves the other
      /// unchanged, and no clamping between them happens here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"numRevenueDoobersDisplay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRevenueDoobersDisplay
      {
        get { return _numRevenueDoobersDisplay; }
        set { _numRevenueDoobersDisplay = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage _itemLockedImage = null;
      /// <summary>
      /// Optional map message, null when tag 12 is absent, so an entry lookup needs the instance to
      /// exist.
      /// </summary>
      [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"itemLockedImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringDictionaryMessage itemLockedImage
      {
        get { return _itemLockedImage; }
        set { _itemLockedImage = value; }
      }

      private int _houseBasePrice = default(int);
      /// <summary>
      /// houseBasePrice and housePriceMultiplier are ints while housePricePower at tag 54 is a
      /// float, so C# promotes the int operands to float when they are combined in one expression.
      /// </summary>
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"houseBasePrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int houseBasePrice
      {
        get { return _houseBasePrice; }
        set { _houseBasePrice = value; }
      }

      private int _housePriceMultiplier = default(int);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"housePriceMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int housePriceMultiplier
      {
        get { return _housePriceMultiplier; }
        set { _housePriceMultiplier = value; }
      }

      private int _preAuthNotificationMinLevel = default(int);
      /// <summary>
      /// Tag 15 is the last tag with a one-byte key. Every member from trainStationDataPerBoard on
      /// pays at least two key bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"preAuthNotificationMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int preAuthNotificationMinLevel
      {
        get { return _preAuthNotificationMinLevel; }
        set { _preAuthNotificationMinLevel = value; }
      }

      private global::Belsavel.Game.TrainStationDataDictionaryMessage _trainStationDataPerBoard = null;
      /// <summary>
      /// Tag 16 as a length-delimited field has key 16 &lt;&lt; 3 | 2 = 130. That key is written as
      /// the two varint bytes 0x82 0x01, ahead of the nested message's length and body.
      /// </summary>
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"trainStationDataPerBoard", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.TrainStationDataDictionaryMessage trainStationDataPerBoard
      {
        get { return _trainStationDataPerBoard; }
        set { _trainStationDataPerBoard = value; }
      }

      private bool _citizenEnabled = default(bool);
      /// <summary>
      /// Required bool at tag 20: key 160 is the varint 0xA0 0x01, then one value byte, so three
      /// bytes whether true or false.
      /// </summary>
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"citizenEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool citizenEnabled
      {
        get { return _citizenEnabled; }
        set { _citizenEnabled = value; }
      }

      private int _maxNumOfCitizens = default(int);
      /// <summary>
      /// Stored whatever citizenEnabled holds, and written on every serialization even while the
      /// flag is false.
      /// </summary>
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"maxNumOfCitizens", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxNumOfCitizens
      {
        get { return _maxNumOfCitizens; }
        set { _maxNumOfCitizens = value; }
      }

      private global::Belsavel.Game.SpawnScheduleMessage _citizenSpawnSchedule = null;
      /// <summary>
      /// Optional nested schedule, null when tag 22 is absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"citizenSpawnSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.SpawnScheduleMessage citizenSpawnSchedule
      {
        get { return _citizenSpawnSchedule; }
        set { _citizenSpawnSchedule = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage _citizenArtPrefabNameDict = null;
      /// <summary>
      /// Optional map to string arrays, null when tag 23 is absent. Like the other message-typed
      /// members here, it gets no default instance.
      /// </summary>
      [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"citizenArtPrefabNameDict", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToStringArrayDictionaryMessage citizenArtPrefabNameDict
      {
        get { return _citizenArtPrefabNameDict; }
        set { _citizenArtPrefabNameDict = value; }
      }

      private int _regularCitizenSpeechBubbleShortInterval = default(int);
      /// <summary>
      /// The short interval at 24 and the long interval at 27 are independent ints, and nothing
      /// here requires the short one to be smaller.
      /// </summary>
      [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"regularCitizenSpeechBubbleShortInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleShortInterval
      {
        get { return _regularCitizenSpeechBubbleShortInterval; }
        set { _regularCitizenSpeechBubbleShortInterval = value; }
      }

      private int _regularCitizenSpeechBubbleSpawnCount = default(int);
      /// <summary>
      /// Spawn count, on-screen cap (26) and daily cap (29) are three separate ints, and this class
      /// applies none of them.
      /// </summary>
      [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"regularCitizenSpeechBubbleSpawnCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleSpawnCount
      {
        get { return _regularCitizenSpeechBubbleSpawnCount; }
        set { _regularCitizenSpeechBubbleSpawnCount = value; }
      }

      private int _regularCitizenSpeechBubbleMaxOnScreen = default(int);
      [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"regularCitizenSpeechBubbleMaxOnScreen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleMaxOnScreen
      {
        get { return _regularCitizenSpeechBubbleMaxOnScreen; }
        set { _regularCitizenSpeechBubbleMaxOnScreen = value; }
      }

      private int _regularCitizenSpeechBubbleLongInterval = default(int);
      /// <summary>
      /// Kept apart from regularCitizenSpeechBubbleLongIntervalMax at 28, with no range check
      /// between the two.
      /// </summary>
      [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"regularCitizenSpeechBubbleLongInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleLongInterval
      {
        get { return _regularCitizenSpeechBubbleLongInterval; }
        set { _regularCitizenSpeechBubbleLongInterval = value; }
      }

      private int _regularCitizenSpeechBubbleLongIntervalMax = default(int);
      [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"regularCitizenSpeechBubbleLongIntervalMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleLongIntervalMax
      {
        get { return _regularCitizenSpeechBubbleLongIntervalMax; }
        set { _regularCitizenSpeechBubbleLongIntervalMax = value; }
      }

      private int _regularCitizenSpeechBubbleDailyMax = default(int);
      /// <summary>
      /// Daily max at 29, written even when 0 because it is required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"regularCitizenSpeechBubbleDailyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regularCitizenSpeechBubbleDailyMax
      {
        get { return _regularCitizenSpeechBubbleDailyMax; }
        set { _regularCitizenSpeechBubbleDailyMax = value; }
      }

      private int _citizenSpeechDuration = default(int);
      /// <summary>
      /// Required int at tag 30, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"citizenSpeechDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int citizenSpeechDuration
      {
        get { return _citizenSpeechDuration; }
        set { _citizenSpeechDuration = value; }
      }

      private int _transientCitizenAutoCTADismissTime = default(int);
      /// <summary>
      /// Distinct from timedOrderSetCitizenAutoCTADismissTime at 11113, so changing one does not
      /// affect the other.
      /// </summary>
      [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"transientCitizenAutoCTADismissTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int transientCitizenAutoCTADismissTime
      {
        get { return _transientCitizenAutoCTADismissTime; }
        set { _transientCitizenAutoCTADismissTime = value; }
      }

      private global::System.Collections.Generic.List<string> _regularCitizenSpeechAppStringKeys = new global::System.Collections.Generic.List<string>();
      /// <summary>
      /// Starts as an empty list, so a message with no tag 32 entries yields an empty list, not
      /// null. Each key string is written as its own length-delimited entry under a two-byte key.
      /// </summary>
      [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"regularCitizenSpeechAppStringKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> regularCitizenSpeechAppStringKeys
      {
        get { return _regularCitizenSpeechAppStringKeys; }
        set { _regularCitizenSpeechAppStringKeys = value; }
      }

      private global::System.Collections.Generic.List<string> _transientCitizenSpeechAppStringKeys = new global::System.Collections.Generic.List<string>();
      /// <summary>
      /// Same shape as the regular speech keys, at tag 33. The setter replaces the whole list and
      /// accepts null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"transientCitizenSpeechAppStringKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> transientCitizenSpeechAppStringKeys
      {
        get { return _transientCitizenSpeechAppStringKeys; }
        set { _transientCitizenSpeechAppStringKeys = value; }
      }

      private int _civicPriceMultiplier = default(int);
      /// <summary>
      /// The pricing block starts at 50. This int multiplier is paired by name with the float
      /// civicPricePower at 55.
      /// </summary>
      [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"civicPriceMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int civicPriceMultiplier
      {
        get { return _civicPriceMultiplier; }
        set { _civicPriceMultiplier = value; }
      }

      private float _speedupMultiplier = default(float);
      /// <summary>
      /// Float at tag 51, four fixed bytes on the wire. A value such as 1.5 round-trips exactly
      /// because it is representable in binary.
      /// </summary>
      [global::ProtoBuf.ProtoMember(51, IsRequired = true, Name=@"speedupMultiplier", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float speedupMultiplier
      {
        get { return _speedupMultiplier; }
        set { _speedupMultiplier = value; }
      }

      private int _minSpeedupPrice = default(int);
      /// <summary>
      /// minSpeedupPrice and freeSpeedupThreshold at 53 are independent ints, and neither is
      /// validated against the other.
      /// </summary>
      [global::ProtoBuf.ProtoMember(52, IsRequired = true, Name=@"minSpeedupPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minSpeedupPrice
      {
        get { return _minSpeedupPrice; }
        set { _minSpeedupPrice = value; }
      }

      private int _freeSpeedupThreshold = default(int);
      [global::ProtoBuf.ProtoMember(53, IsRequired = true, Name=@"freeSpeedupThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int freeSpeedupThreshold
      {
        get { return _freeSpeedupThreshold; }
        set { _freeSpeedupThreshold = value; }
      }

      private float _housePricePower = default(float);
      /// <summary>
      /// Float exponent at 54. Its partner by name, housePriceMultiplier at 14, is an int.
      /// </summary>
      [global::ProtoBuf.ProtoMember(54, IsRequired = true, Name=@"housePricePower", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float housePricePower
      {
        get { return _housePricePower; }
        set { _housePricePower = value; }
      }

      private float _civicPricePower = default(float);
      /// <summary>
      /// Float at 55, four fixed bytes. A power of 0 is stored and sent like any other value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(55, IsRequired = true, Name=@"civicPricePower", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float civicPricePower
      {
        get { return _civicPricePower; }
        set { _civicPricePower = value; }
      }

      private int _containerPriceMultiplier = default(int);
      /// <summary>
      /// Container pricing at 58 and 59 follows the same pattern as the house and civic pairs: an
      /// int multiplier and a float power.
      /// </summary>
      [global::ProtoBuf.ProtoMember(58, IsRequired = true, Name=@"containerPriceMultiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int containerPriceMultiplier
      {
        get { return _containerPriceMultiplier; }
        set { _containerPriceMultiplier = value; }
      }

      private float _containerPricePower = default(float);
      [global::ProtoBuf.ProtoMember(59, IsRequired = true, Name=@"containerPricePower", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float containerPricePower
      {
        get { return _containerPricePower; }
        set { _containerPricePower = value; }
      }

      private int _socialPointsItemId = default(int);
      /// <summary>
      /// Required item ids such as this one default to 0 and are still written when 0. A reader
      /// therefore cannot tell an unset id from an explicit 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(100, IsRequired = true, Name=@"socialPointsItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPointsItemId
      {
        get { return _socialPointsItemId; }
        set { _socialPointsItemId = value; }
      }

      private int _socialPointsCap = default(int);
      /// <summary>
      /// socialPointsCap and socialPointsCleanServingCapacity at 102 are separate ints with no
      /// ordering enforced.
      /// </summary>
      [global::ProtoBuf.ProtoMember(101, IsRequired = true, Name=@"socialPointsCap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPointsCap
      {
        get { return _socialPointsCap; }
        set { _socialPointsCap = value; }
      }

      private int _socialPointsCleanServingCapacity = default(int);
      [global::ProtoBuf.ProtoMember(102, IsRequired = true, Name=@"socialPointsCleanServingCapacity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPointsCleanServingCapacity
      {
        get { return _socialPointsCleanServingCapacity; }
        set { _socialPointsCleanServingCapacity = value; }
      }

      private int _androidAuthenticateElapse = default(int);
      [global::ProtoBuf.ProtoMember(103, IsRequired = true, Name=@"androidAuthenticateElapse", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int androidAuthenticateElapse
      {
        get { return _androidAuthenticateElapse; }
        set { _androidAuthenticateElapse = value; }
      }

      private int _socialPlatformAuthenticateMinLevel = default(int);
      /// <summary>
      /// Like androidAuthenticateElapse at 103, this is a required int written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(104, IsRequired = true, Name=@"socialPlatformAuthenticateMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialPlatformAuthenticateMinLevel
      {
        get { return _socialPlatformAuthenticateMinLevel; }
        set { _socialPlatformAuthenticateMinLevel = value; }
      }

      private int _facebookInitialLoginBonusFavor = default(int);
      /// <summary>
      /// Starts the 200 block. Tag 200 with a varint value has key 1600, written as the two bytes
      /// 0xC0 0x0C.
      /// </summary>
      [global::ProtoBuf.ProtoMember(200, IsRequired = true, Name=@"facebookInitialLoginBonusFavor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int facebookInitialLoginBonusFavor
      {
        get { return _facebookInitialLoginBonusFavor; }
        set { _facebookInitialLoginBonusFavor = value; }
      }

      private int _facebookMaximumRequests = default(int);
      /// <summary>
      /// facebookMaximumRequests and fbTimeLimitPerRequest at 202 are independent ints.
      /// </summary>
      [global::ProtoBuf.ProtoMember(201, IsRequired = true, Name=@"facebookMaximumRequests", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int facebookMaximumRequests
      {
        get { return _facebookMaximumRequests; }
        set { _facebookMaximumRequests = value; }
      }

      private int _fbTimeLimitPerRequest = default(int);
      [global::ProtoBuf.ProtoMember(202, IsRequired = true, Name=@"fbTimeLimitPerRequest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int fbTimeLimitPerRequest
      {
        get { return _fbTimeLimitPerRequest; }
        set { _fbTimeLimitPerRequest = value; }
      }

      private bool _isFacebookSupported = default(bool);
      /// <summary>
      /// Required bool at 204, written even when false. The other Facebook values are kept and sent
      /// whatever it holds.
      /// </summary>
      [global::ProtoBuf.ProtoMember(204, IsRequired = true, Name=@"isFacebookSupported", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isFacebookSupported
      {
        get { return _isFacebookSupported; }
        set { _isFacebookSupported = value; }
      }

      private int _facebookLoginDialogMinLevel = default(int);
      /// <summary>
      /// Min level int at 205, kept in its own tag like the other minimum levels in this class.
      /// </summary>
      [global::ProtoBuf.ProtoMember(205, IsRequired = true, Name=@"facebookLoginDialogMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int facebookLoginDialogMinLevel
      {
        get { return _facebookLoginDialogMinLevel; }
        set { _facebookLoginDialogMinLevel = value; }
      }

      private int _facebookFriendListPageExpirationTime = default(int);
      [global::ProtoBuf.ProtoMember(206, IsRequired = true, Name=@"facebookFriendListPageExpirationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int facebookFriendListPageExpirationTime
      {
        get { return _facebookFriendListPageExpirationTime; }
        set { _facebookFriendListPageExpirationTime = value; }
      }

      private bool _facebookInitialLoginBonusEnabled = default(bool);
      /// <summary>
      /// Flag at 207 for the bonus amount at tag 200. The amount is stored and sent even while the
      /// flag is false.
      /// </summary>
      [global::ProtoBuf.ProtoMember(207, IsRequired = true, Name=@"facebookInitialLoginBonusEnabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool facebookInitialLoginBonusEnabled
      {
        get { return _facebookInitialLoginBonusEnabled; }
        set { _facebookInitialLoginBonusEnabled = value; }
      }

      private int _maxQuantityPerStack = default(int);
      /// <summary>
      /// Starts the 300 block: a required int written as a varint after a two-byte key.
      /// </summary>
      [global::ProtoBuf.ProtoMember(300, IsRequired = true, Name=@"maxQuantityPerStack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxQuantityPerStack
      {
        get { return _maxQuantityPerStack; }
        set { _maxQuantityPerStack = value; }
      }

      private int _maxListingPriceMultiplier_DEPRECATED = default(int);
      /// <summary>
      /// The int fields at 301 and 302 and the float fields at 304 and 305 share base names but
      /// differ in tag and type. Setting one never updates the other, and all four are written on
      /// every serialization because they are required.
      /// </summary>
      [global::ProtoBuf.ProtoMember(301, IsRequired = true, Name=@"maxListingPriceMultiplier_DEPRECATED", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxListingPriceMultiplier_DEPRECATED
      {
        get { return _maxListingPriceMultiplier_DEPRECATED; }
        set { _maxListingPriceMultiplier_DEPRECATED = value; }
      }

      private int _minListingPriceMultiplier_DEPRECATED = default(int);
      [global::ProtoBuf.ProtoMember(302, IsRequired = true, Name=@"minListingPriceMultiplier_DEPRECATED", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minListingPriceMultiplier_DEPRECATED
      {
        get { return _minListingPriceMultiplier_DEPRECATED; }
        set { _minListingPriceMultiplier_DEPRECATED = value; }
      }

      private int _tradingPostForceRefreshFavorCost = default(int);
      /// <summary>
      /// Required int at 303, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(303, IsRequired = true, Name=@"tradingPostForceRefreshFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int tradingPostForceRefreshFavorCost
      {
        get { return _tradingPostForceRefreshFavorCost; }
        set { _tradingPostForceRefreshFavorCost = value; }
      }

      private float _maxListingPriceMultiplier = default(float);
      /// <summary>
      /// Float at 304. The min and max listing multipliers are not ordered or range-checked here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(304, IsRequired = true, Name=@"maxListingPriceMultiplier", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float maxListingPriceMultiplier
      {
        get { return _maxListingPriceMultiplier; }
        set { _maxListingPriceMultiplier = value; }
      }

      private float _minListingPriceMultiplier = default(float);
      [global::ProtoBuf.ProtoMember(305, IsRequired = true, Name=@"minListingPriceMultiplier", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float minListingPriceMultiplier
      {
        get { return _minListingPriceMultiplier; }
        set { _minListingPriceMultiplier = value; }
      }

      private int _sideShopAdvertisingFavorCost = default(int);
      /// <summary>
      /// Favor cost at 306. Declaration order follows the tags here, but only the tags count when
      /// reading.
      /// </summary>
      [global::ProtoBuf.ProtoMember(306, IsRequired = true, Name=@"sideShopAdvertisingFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int sideShopAdvertisingFavorCost
      {
        get { return _sideShopAdvertisingFavorCost; }
        set { _sideShopAdvertisingFavorCost = value; }
      }

      private long _tradingPostPollInterval = default(long);
      /// <summary>
      /// A long under TwosComplement is a plain varint, so small values stay short. For example,
      /// 60000 lies between 16384 and 2097152 and takes three bytes, the same as an int would.
      /// </summary>
      [global::ProtoBuf.ProtoMember(307, IsRequired = true, Name=@"tradingPostPollInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long tradingPostPollInterval
      {
        get { return _tradingPostPollInterval; }
        set { _tradingPostPollInterval = value; }
      }

      private long _tradingPostExpirationTime = default(long);
      /// <summary>
      /// Required long at 308, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(308, IsRequired = true, Name=@"tradingPostExpirationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long tradingPostExpirationTime
      {
        get { return _tradingPostExpirationTime; }
        set { _tradingPostExpirationTime = value; }
      }

      private long _sideShopFreeAdvertisingDuration = default(long);
      /// <summary>
      /// Required long at 309, also written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(309, IsRequired = true, Name=@"sideShopFreeAdvertisingDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long sideShopFreeAdvertisingDuration
      {
        get { return _sideShopFreeAdvertisingDuration; }
        set { _sideShopFreeAdvertisingDuration = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _userSideShopSlotCostSchedule = null;
      /// <summary>
      /// Optional dictionary at 310, null when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(310, IsRequired = false, Name=@"userSideShopSlotCostSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage userSideShopSlotCostSchedule
      {
        get { return _userSideShopSlotCostSchedule; }
        set { _userSideShopSlotCostSchedule = value; }
      }

      private long _tradingPostPollBackOffTime = default(long);
      /// <summary>
      /// Trading post poll interval (307), back-off (311) and freshness (312) are separate longs.
      /// The side shop set at 313 to 315 mirrors them but is stored apart.
      /// </summary>
      [global::ProtoBuf.ProtoMember(311, IsRequired = true, Name=@"tradingPostPollBackOffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long tradingPostPollBackOffTime
      {
        get { return _tradingPostPollBackOffTime; }
        set { _tradingPostPollBackOffTime = value; }
      }

      private long _tradingPostFreshnessDuration = default(long);
      [global::ProtoBuf.ProtoMember(312, IsRequired = true, Name=@"tradingPostFreshnessDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long tradingPostFreshnessDuration
      {
        get { return _tradingPostFreshnessDuration; }
        set { _tradingPostFreshnessDuration = value; }
      }

      private long _sideShopPollInterval = default(long);
      [global::ProtoBuf.ProtoMember(313, IsRequired = true, Name=@"sideShopPollInterval", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long sideShopPollInterval
      {
        get { return _sideShopPollInterval; }
        set { _sideShopPollInterval = value; }
      }

      private long _sideShopPollBackOffTime = default(long);
      [global::ProtoBuf.ProtoMember(314, IsRequired = true, Name=@"sideShopPollBackOffTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long sideShopPollBackOffTime
      {
        get { return _sideShopPollBackOffTime; }
        set { _sideShopPollBackOffTime = value; }
      }

      private long _sideShopFreshnessDuration = default(long);
      [global::ProtoBuf.ProtoMember(315, IsRequired = true, Name=@"sideShopFreshnessDuration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long sideShopFreshnessDuration
      {
        get { return _sideShopFreshnessDuration; }
        set { _sideShopFreshnessDuration = value; }
      }

      private global::System.Collections.Generic.List<string> _tradingPostSellableItemCategoryKeys = new global::System.Collections.Generic.List<string>();
      /// <summary>
      /// Starts empty, so a message with no tag 316 entries reads the same as one that sent no
      /// keys. Duplicate strings are kept as separate entries.
      /// </summary>
      [global::ProtoBuf.ProtoMember(316, IsRequired = false, Name=@"tradingPostSellableItemCategoryKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> tradingPostSellableItemCategoryKeys
      {
        get { return _tradingPostSellableItemCategoryKeys; }
        set { _tradingPostSellableItemCategoryKeys = value; }
      }

      private global::System.Collections.Generic.List<int> _socialTradingBlacklistedItemIds = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// Repeated ints at 317, unpacked, so each id carries its own two-byte key. Ids [12, 300]
      /// take 2 + 1 + 2 + 2 = 7 bytes, and duplicates are kept as in any List.
      /// </summary>
      [global::ProtoBuf.ProtoMember(317, IsRequired = false, Name=@"socialTradingBlacklistedItemIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> socialTradingBlacklistedItemIds
      {
        get { return _socialTradingBlacklistedItemIds; }
        set { _socialTradingBlacklistedItemIds = value; }
      }

      private float _progressionHintDelayFromSessionStart = default(float);
      /// <summary>
      /// Two float delays at 400 and 401, four fixed bytes each. This class enforces no range on
      /// them.
      /// </summary>
      [global::ProtoBuf.ProtoMember(400, IsRequired = true, Name=@"progressionHintDelayFromSessionStart", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float progressionHintDelayFromSessionStart
      {
        get { return _progressionHintDelayFromSessionStart; }
        set { _progressionHintDelayFromSessionStart = value; }
      }

      private float _progressionHintDelayFromLastSeen = default(float);
      [global::ProtoBuf.ProtoMember(401, IsRequired = true, Name=@"progressionHintDelayFromLastSeen", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float progressionHintDelayFromLastSeen
      {
        get { return _progressionHintDelayFromLastSeen; }
        set { _progressionHintDelayFromLastSeen = value; }
      }

      private int _progressionHintCountDailyMax = default(int);
      /// <summary>
      /// Daily max int at 402, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(402, IsRequired = true, Name=@"progressionHintCountDailyMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int progressionHintCountDailyMax
      {
        get { return _progressionHintCountDailyMax; }
        set { _progressionHintCountDailyMax = value; }
      }

      private int _expansionGroundTileItemId = default(int);
      /// <summary>
      /// Tag 2000 with a varint value has key 16000, which still fits in two bytes because it is
      /// below 16384. From tag 2048 on, keys need three bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2000, IsRequired = true, Name=@"expansionGroundTileItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionGroundTileItemId
      {
        get { return _expansionGroundTileItemId; }
        set { _expansionGroundTileItemId = value; }
      }

      private int _achievementExpansionCountOffset = default(int);
      /// <summary>
      /// Required int at 2002. Any offset is kept as sent, and a negative one costs ten value
      /// bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2002, IsRequired = true, Name=@"achievementExpansionCountOffset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int achievementExpansionCountOffset
      {
        get { return _achievementExpansionCountOffset; }
        set { _achievementExpansionCountOffset = value; }
      }

      private global::Belsavel.Game.AppNotificationScheduleMessage[] _notificationsSchedules = null;
      /// <summary>
      /// An array, unlike the lists above, so it starts null and stays null when no tag 3001 entry
      /// is read. Iterate only after a null check.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3001, IsRequired = false, Name=@"notificationsSchedules", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppNotificationScheduleMessage[] notificationsSchedules
      {
        get { return _notificationsSchedules; }
        set { _notificationsSchedules = value; }
      }

      private int _notificationReminderLapsed = default(int);
      /// <summary>
      /// Required int at 3002.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3002, IsRequired = true, Name=@"notificationReminderLapsed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int notificationReminderLapsed
      {
        get { return _notificationReminderLapsed; }
        set { _notificationReminderLapsed = value; }
      }

      private long _preAuthNotificationSurfaceElapsed = default(long);
      /// <summary>
      /// This long at 3003 and preAuthNotificationSurfaceElapsedLong at 3005 sit on separate tags,
      /// and each is read and written on its own.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3003, IsRequired = true, Name=@"preAuthNotificationSurfaceElapsed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long preAuthNotificationSurfaceElapsed
      {
        get { return _preAuthNotificationSurfaceElapsed; }
        set { _preAuthNotificationSurfaceElapsed = value; }
      }

      private int[] _preAuthNotificationLevelSchedule = null;
      /// <summary>
      /// Int array, null until read. A schedule of [5, 10, 20] goes out unpacked as three entries,
      /// each a three-byte key (3004 &lt;&lt; 3 = 24032) plus a one-byte value, twelve bytes in
      /// all.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3004, IsRequired = false, Name=@"preAuthNotificationLevelSchedule", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] preAuthNotificationLevelSchedule
      {
        get { return _preAuthNotificationLevelSchedule; }
        set { _preAuthNotificationLevelSchedule = value; }
      }

      private long _preAuthNotificationSurfaceElapsedLong = default(long);
      [global::ProtoBuf.ProtoMember(3005, IsRequired = true, Name=@"preAuthNotificationSurfaceElapsedLong", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long preAuthNotificationSurfaceElapsedLong
      {
        get { return _preAuthNotificationSurfaceElapsedLong; }
        set { _preAuthNotificationSurfaceElapsedLong = value; }
      }

      private int _preAuthNotificationShortAttempts = default(int);
      /// <summary>
      /// Required int at 3006, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3006, IsRequired = true, Name=@"preAuthNotificationShortAttempts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int preAuthNotificationShortAttempts
      {
        get { return _preAuthNotificationShortAttempts; }
        set { _preAuthNotificationShortAttempts = value; }
      }

      private global::Belsavel.Game.AppReminderNotificationScheduleMessage[] _appReminderNotificationSchedule = null;
      /// <summary>
      /// Array of nested messages, null by default like notificationsSchedules.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3007, IsRequired = false, Name=@"appReminderNotificationSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppReminderNotificationScheduleMessage[] appReminderNotificationSchedule
      {
        get { return _appReminderNotificationSchedule; }
        set { _appReminderNotificationSchedule = value; }
      }

      private global::Belsavel.Game.PersonalizedItemNameDictionaryMessage _personalizedItemNameDictionary = null;
      /// <summary>
      /// Optional nested dictionary at 4000, null when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4000, IsRequired = false, Name=@"personalizedItemNameDictionary", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.PersonalizedItemNameDictionaryMessage personalizedItemNameDictionary
      {
        get { return _personalizedItemNameDictionary; }
        set { _personalizedItemNameDictionary = value; }
      }

      private float _maxStorageCapacityBeforeDiscard = default(float);
      /// <summary>
      /// A float, unlike the int buildingStorageCapacity, so comparing it with an int count makes
      /// C# convert the count to float.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4011, IsRequired = true, Name=@"maxStorageCapacityBeforeDiscard", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float maxStorageCapacityBeforeDiscard
      {
        get { return _maxStorageCapacityBeforeDiscard; }
        set { _maxStorageCapacityBeforeDiscard = value; }
      }

      private int _homeFavorButtonMinLevel = default(int);
      /// <summary>
      /// Min level ints at 4012 and 4013, each written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(4012, IsRequired = true, Name=@"homeFavorButtonMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int homeFavorButtonMinLevel
      {
        get { return _homeFavorButtonMinLevel; }
        set { _homeFavorButtonMinLevel = value; }
      }

      private int _universalPermitMinLevel = default(int);
      [global::ProtoBuf.ProtoMember(4013, IsRequired = true, Name=@"universalPermitMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int universalPermitMinLevel
      {
        get { return _universalPermitMinLevel; }
        set { _universalPermitMinLevel = value; }
      }

      private int _ftueTutorialId = default(int);
      /// <summary>
      /// Tutorial ids fill tags 6000 to 6013 as plain ints. Each defaults to 0, and 0 is written
      /// like any other value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6000, IsRequired = true, Name=@"ftueTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int ftueTutorialId
      {
        get { return _ftueTutorialId; }
        set { _ftueTutorialId = value; }
      }

      private int _permitTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6001, IsRequired = true, Name=@"permitTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int permitTutorialId
      {
        get { return _permitTutorialId; }
        set { _permitTutorialId = value; }
      }

      private int _expansionTutorialTriggerExpansionId = default(int);
      /// <summary>
      /// Trigger values at 6002, 6004, 6007 and 6011 are stored as plain ints next to the tutorial
      /// ids, and this class draws no link between them.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6002, IsRequired = true, Name=@"expansionTutorialTriggerExpansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionTutorialTriggerExpansionId
      {
        get { return _expansionTutorialTriggerExpansionId; }
        set { _expansionTutorialTriggerExpansionId = value; }
      }

      private int _expansionTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6003, IsRequired = true, Name=@"expansionTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionTutorialId
      {
        get { return _expansionTutorialId; }
        set { _expansionTutorialId = value; }
      }

      private int _permitTutorialTriggerItemId = default(int);
      [global::ProtoBuf.ProtoMember(6004, IsRequired = true, Name=@"permitTutorialTriggerItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int permitTutorialTriggerItemId
      {
        get { return _permitTutorialTriggerItemId; }
        set { _permitTutorialTriggerItemId = value; }
      }

      private int _spendPermitTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6005, IsRequired = true, Name=@"spendPermitTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spendPermitTutorialId
      {
        get { return _spendPermitTutorialId; }
        set { _spendPermitTutorialId = value; }
      }

      private int _spendPermitTutorialItemId = default(int);
      /// <summary>
      /// Item id at 6006, separate from permitTutorialTriggerItemId at 6004.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6006, IsRequired = true, Name=@"spendPermitTutorialItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spendPermitTutorialItemId
      {
        get { return _spendPermitTutorialItemId; }
        set { _spendPermitTutorialItemId = value; }
      }

      private int _spendPermitTutorialTriggerCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(6007, IsRequired = true, Name=@"spendPermitTutorialTriggerCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int spendPermitTutorialTriggerCityHallLevel
      {
        get { return _spendPermitTutorialTriggerCityHallLevel; }
        set { _spendPermitTutorialTriggerCityHallLevel = value; }
      }

      private int _industryTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6008, IsRequired = true, Name=@"industryTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int industryTutorialId
      {
        get { return _industryTutorialId; }
        set { _industryTutorialId = value; }
      }

      private int _industryTutorialBusinessSubcategory = default(int);
      /// <summary>
      /// Int at 6009, not checked against any category data here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6009, IsRequired = true, Name=@"industryTutorialBusinessSubcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int industryTutorialBusinessSubcategory
      {
        get { return _industryTutorialBusinessSubcategory; }
        set { _industryTutorialBusinessSubcategory = value; }
      }

      private int _socialTradingTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6010, IsRequired = true, Name=@"socialTradingTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialTradingTutorialId
      {
        get { return _socialTradingTutorialId; }
        set { _socialTradingTutorialId = value; }
      }

      private int _socialTradingTutorialTriggerCityHallLevel = default(int);
      /// <summary>
      /// City hall level trigger at 6011, an int like the one at 6007.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6011, IsRequired = true, Name=@"socialTradingTutorialTriggerCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int socialTradingTutorialTriggerCityHallLevel
      {
        get { return _socialTradingTutorialTriggerCityHallLevel; }
        set { _socialTradingTutorialTriggerCityHallLevel = value; }
      }

      private int _timedOrderTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6012, IsRequired = true, Name=@"timedOrderTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderTutorialId
      {
        get { return _timedOrderTutorialId; }
        set { _timedOrderTutorialId = value; }
      }

      private int _bridgeExpansionTutorialId = default(int);
      [global::ProtoBuf.ProtoMember(6013, IsRequired = true, Name=@"bridgeExpansionTutorialId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bridgeExpansionTutorialId
      {
        get { return _bridgeExpansionTutorialId; }
        set { _bridgeExpansionTutorialId = value; }
      }

      private int _orderBoardSpeedupFavorCost = default(int);
      /// <summary>
      /// The order board block starts at 7000 with a required int cost.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7000, IsRequired = true, Name=@"orderBoardSpeedupFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardSpeedupFavorCost
      {
        get { return _orderBoardSpeedupFavorCost; }
        set { _orderBoardSpeedupFavorCost = value; }
      }

      private long _orderDiscardRefreshTime = default(long);
      /// <summary>
      /// Long at 7001. The threshold at 7003 is also a long, so comparing it with an int count
      /// widens the int.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7001, IsRequired = true, Name=@"orderDiscardRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long orderDiscardRefreshTime
      {
        get { return _orderDiscardRefreshTime; }
        set { _orderDiscardRefreshTime = value; }
      }

      private long _orderBoardMinBufferedOrdersThreshold = default(long);
      [global::ProtoBuf.ProtoMember(7003, IsRequired = true, Name=@"orderBoardMinBufferedOrdersThreshold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long orderBoardMinBufferedOrdersThreshold
      {
        get { return _orderBoardMinBufferedOrdersThreshold; }
        set { _orderBoardMinBufferedOrdersThreshold = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _orderSubmitRefreshTimePerCityHallLevelSchedule = null;
      /// <summary>
      /// Optional map at 7004, null when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7004, IsRequired = false, Name=@"orderSubmitRefreshTimePerCityHallLevelSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage orderSubmitRefreshTimePerCityHallLevelSchedule
      {
        get { return _orderSubmitRefreshTimePerCityHallLevelSchedule; }
        set { _orderSubmitRefreshTimePerCityHallLevelSchedule = value; }
      }

      private int _orderBoardCraftStackValue = default(int);
      /// <summary>
      /// Required int at 7010, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7010, IsRequired = true, Name=@"orderBoardCraftStackValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardCraftStackValue
      {
        get { return _orderBoardCraftStackValue; }
        set { _orderBoardCraftStackValue = value; }
      }

      private int _orderBoardRefreshMinLevel = default(int);
      /// <summary>
      /// Min level at 7011, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7011, IsRequired = true, Name=@"orderBoardRefreshMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderBoardRefreshMinLevel
      {
        get { return _orderBoardRefreshMinLevel; }
        set { _orderBoardRefreshMinLevel = value; }
      }

      private int _trainStationSlotItemId = default(int);
      /// <summary>
      /// trainStationSlotItemId at 8000 and roadItemId at 8500 are item ids, both 0 until set and
      /// written even then.
      /// </summary>
      [global::ProtoBuf.ProtoMember(8000, IsRequired = true, Name=@"trainStationSlotItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int trainStationSlotItemId
      {
        get { return _trainStationSlotItemId; }
        set { _trainStationSlotItemId = value; }
      }

      private int _roadItemId = default(int);
      [global::ProtoBuf.ProtoMember(8500, IsRequired = true, Name=@"roadItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int roadItemId
      {
        get { return _roadItemId; }
        set { _roadItemId = value; }
      }

      private global::Belsavel.Game.OrderDifficultyStarsScheduleMessage _orderDifficultyStarsSchedule = null;
      /// <summary>
      /// Nested schedule messages at 9000 to 9002 are optional and start null, and any subset of
      /// them can be present.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9000, IsRequired = false, Name=@"orderDifficultyStarsSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.OrderDifficultyStarsScheduleMessage orderDifficultyStarsSchedule
      {
        get { return _orderDifficultyStarsSchedule; }
        set { _orderDifficultyStarsSchedule = value; }
      }

      private global::Belsavel.Game.AppFirstTimeUserOrdersMessage _firstTimeUserOrders = null;
      /// <summary>
      /// Optional nested message at 9001, null when absent rather than an empty instance.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9001, IsRequired = false, Name=@"firstTimeUserOrders", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppFirstTimeUserOrdersMessage firstTimeUserOrders
      {
        get { return _firstTimeUserOrders; }
        set { _firstTimeUserOrders = value; }
      }

      private global::Belsavel.Game.OrderDifficultySpreadScheduleMessage _orderDifficultySpreadSchedule = null;
      [global::ProtoBuf.ProtoMember(9002, IsRequired = false, Name=@"orderDifficultySpreadSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.OrderDifficultySpreadScheduleMessage orderDifficultySpreadSchedule
      {
        get { return _orderDifficultySpreadSchedule; }
        set { _orderDifficultySpreadSchedule = value; }
      }

      private int _orderDifficultySpreadOverride = default(int);
      /// <summary>
      /// Int at 9003, stored apart from orderDifficultySpreadSchedule at 9002. The class gives
      /// neither precedence.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9003, IsRequired = true, Name=@"orderDifficultySpreadOverride", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int orderDifficultySpreadOverride
      {
        get { return _orderDifficultySpreadOverride; }
        set { _orderDifficultySpreadOverride = value; }
      }

      private int _goodsTrainAnimateOutDelaySeconds = default(int);
      /// <summary>
      /// Required int at 9004.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9004, IsRequired = true, Name=@"goodsTrainAnimateOutDelaySeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int goodsTrainAnimateOutDelaySeconds
      {
        get { return _goodsTrainAnimateOutDelaySeconds; }
        set { _goodsTrainAnimateOutDelaySeconds = value; }
      }

      private int _revenueCollectionSuppressTillCityHallLevel = default(int);
      /// <summary>
      /// City hall level int at 9005, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9005, IsRequired = true, Name=@"revenueCollectionSuppressTillCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int revenueCollectionSuppressTillCityHallLevel
      {
        get { return _revenueCollectionSuppressTillCityHallLevel; }
        set { _revenueCollectionSuppressTillCityHallLevel = value; }
      }

      private int _targetRevenueCoinsPerDoober = default(int);
      /// <summary>
      /// Defaults to 0 like every required int. The value is stored as sent with no lower bound
      /// applied here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9006, IsRequired = true, Name=@"targetRevenueCoinsPerDoober", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int targetRevenueCoinsPerDoober
      {
        get { return _targetRevenueCoinsPerDoober; }
        set { _targetRevenueCoinsPerDoober = value; }
      }

      private int _numRevenueDoobersDisplayCap = default(int);
      /// <summary>
      /// Cap at 9007 for the display count at tag 11. Neither is clamped to the other here.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9007, IsRequired = true, Name=@"numRevenueDoobersDisplayCap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRevenueDoobersDisplayCap
      {
        get { return _numRevenueDoobersDisplayCap; }
        set { _numRevenueDoobersDisplayCap = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _houseBuildMaturityPerCityHallLevelSchedule = null;
      /// <summary>
      /// Optional map at 9008, null when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9008, IsRequired = false, Name=@"houseBuildMaturityPerCityHallLevelSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage houseBuildMaturityPerCityHallLevelSchedule
      {
        get { return _houseBuildMaturityPerCityHallLevelSchedule; }
        set { _houseBuildMaturityPerCityHallLevelSchedule = value; }
      }

      private int _numRevenueDooberPerBusiness = default(int);
      /// <summary>
      /// numRevenueDooberPerBusiness (9009) and numRevenuePositionCap (9010) are independent ints.
      /// </summary>
      [global::ProtoBuf.ProtoMember(9009, IsRequired = true, Name=@"numRevenueDooberPerBusiness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRevenueDooberPerBusiness
      {
        get { return _numRevenueDooberPerBusiness; }
        set { _numRevenueDooberPerBusiness = value; }
      }

      private int _numRevenuePositionCap = default(int);
      [global::ProtoBuf.ProtoMember(9010, IsRequired = true, Name=@"numRevenuePositionCap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRevenuePositionCap
      {
        get { return _numRevenuePositionCap; }
        set { _numRevenuePositionCap = value; }
      }

      private global::Belsavel.Game.ContainerPartsScheduleMessage _slotUnlockScheduleForContainers = null;
      /// <summary>
      /// Four ContainerPartsScheduleMessage fields at 10000 to 10003, each optional and null by
      /// default. One may be present while another is absent, so each needs its own null check.
      /// </summary>
      [global::ProtoBuf.ProtoMember(10000, IsRequired = false, Name=@"slotUnlockScheduleForContainers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.ContainerPartsScheduleMessage slotUnlockScheduleForContainers
      {
        get { return _slotUnlockScheduleForContainers; }
        set { _slotUnlockScheduleForContainers = value; }
      }

      private global::Belsavel.Game.ContainerPartsScheduleMessage _slotUnlockScheduleForPremiumContainers = null;
      [global::ProtoBuf.ProtoMember(10001, IsRequired = false, Name=@"slotUnlockScheduleForPremiumContainers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.ContainerPartsScheduleMessage slotUnlockScheduleForPremiumContainers
      {
        get { return _slotUnlockScheduleForPremiumContainers; }
        set { _slotUnlockScheduleForPremiumContainers = value; }
      }

      private global::Belsavel.Game.ContainerPartsScheduleMessage _slotUnlockScheduleForBusinessContainers = null;
      [global::ProtoBuf.ProtoMember(10002, IsRequired = false, Name=@"slotUnlockScheduleForBusinessContainers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.ContainerPartsScheduleMessage slotUnlockScheduleForBusinessContainers
      {
        get { return _slotUnlockScheduleForBusinessContainers; }
        set { _slotUnlockScheduleForBusinessContainers = value; }
      }

      private global::Belsavel.Game.ContainerPartsScheduleMessage _slotUnlockScheduleForPremiumBusinessContainers = null;
      [global::ProtoBuf.ProtoMember(10003, IsRequired = false, Name=@"slotUnlockScheduleForPremiumBusinessContainers", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.ContainerPartsScheduleMessage slotUnlockScheduleForPremiumBusinessContainers
      {
        get { return _slotUnlockScheduleForPremiumBusinessContainers; }
        set { _slotUnlockScheduleForPremiumBusinessContainers = value; }
      }

      private int _timedOrderSetItemId = default(int);
      /// <summary>
      /// Item id at 11003, the first member of the timed order set block.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11003, IsRequired = true, Name=@"timedOrderSetItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetItemId
      {
        get { return _timedOrderSetItemId; }
        set { _timedOrderSetItemId = value; }
      }

      private long _timedOrderSetTimeout = default(long);
      /// <summary>
      /// The timeout at 11100 and cooldown at 11103 are longs, while the refresh cooldown at 11106
      /// is an int.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11100, IsRequired = true, Name=@"timedOrderSetTimeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long timedOrderSetTimeout
      {
        get { return _timedOrderSetTimeout; }
        set { _timedOrderSetTimeout = value; }
      }

      private long _timedOrderSetCooldown = default(long);
      [global::ProtoBuf.ProtoMember(11103, IsRequired = true, Name=@"timedOrderSetCooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long timedOrderSetCooldown
      {
        get { return _timedOrderSetCooldown; }
        set { _timedOrderSetCooldown = value; }
      }

      private int _timedOrderSetCooldownFavorCost = default(int);
      /// <summary>
      /// The favor cost at 11104 and the refresh cost at 11105 are ints, written even when 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11104, IsRequired = true, Name=@"timedOrderSetCooldownFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetCooldownFavorCost
      {
        get { return _timedOrderSetCooldownFavorCost; }
        set { _timedOrderSetCooldownFavorCost = value; }
      }

      private int _timedOrderSetRefreshCost = default(int);
      [global::ProtoBuf.ProtoMember(11105, IsRequired = true, Name=@"timedOrderSetRefreshCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetRefreshCost
      {
        get { return _timedOrderSetRefreshCost; }
        set { _timedOrderSetRefreshCost = value; }
      }

      private int _timedOrderSetRefreshCooldown = default(int);
      [global::ProtoBuf.ProtoMember(11106, IsRequired = true, Name=@"timedOrderSetRefreshCooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetRefreshCooldown
      {
        get { return _timedOrderSetRefreshCooldown; }
        set { _timedOrderSetRefreshCooldown = value; }
      }

      private long _timedOrderSetExpireNotificationWarningTime = default(long);
      /// <summary>
      /// Required long at 11107.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11107, IsRequired = true, Name=@"timedOrderSetExpireNotificationWarningTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long timedOrderSetExpireNotificationWarningTime
      {
        get { return _timedOrderSetExpireNotificationWarningTime; }
        set { _timedOrderSetExpireNotificationWarningTime = value; }
      }

      private int _timedOrderSetRewardCurrencyId = default(int);
      /// <summary>
      /// Currency id int at 11108, default 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11108, IsRequired = true, Name=@"timedOrderSetRewardCurrencyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetRewardCurrencyId
      {
        get { return _timedOrderSetRewardCurrencyId; }
        set { _timedOrderSetRewardCurrencyId = value; }
      }

      private float _timedOrderSetCitizenSpawnPointX = default(float);
      /// <summary>
      /// The spawn point is held as X at 11110 and Z at 11111, two fixed four-byte floats, with the
      /// radius at 11112. A radius of 0 is stored and sent like any other value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11110, IsRequired = true, Name=@"timedOrderSetCitizenSpawnPointX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float timedOrderSetCitizenSpawnPointX
      {
        get { return _timedOrderSetCitizenSpawnPointX; }
        set { _timedOrderSetCitizenSpawnPointX = value; }
      }

      private float _timedOrderSetCitizenSpawnPointZ = default(float);
      [global::ProtoBuf.ProtoMember(11111, IsRequired = true, Name=@"timedOrderSetCitizenSpawnPointZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float timedOrderSetCitizenSpawnPointZ
      {
        get { return _timedOrderSetCitizenSpawnPointZ; }
        set { _timedOrderSetCitizenSpawnPointZ = value; }
      }

      private float _timedOrderSetCitizenSpawnRadius = default(float);
      [global::ProtoBuf.ProtoMember(11112, IsRequired = true, Name=@"timedOrderSetCitizenSpawnRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float timedOrderSetCitizenSpawnRadius
      {
        get { return _timedOrderSetCitizenSpawnRadius; }
        set { _timedOrderSetCitizenSpawnRadius = value; }
      }

      private int _timedOrderSetCitizenAutoCTADismissTime = default(int);
      /// <summary>
      /// Required int at 11113, distinct from transientCitizenAutoCTADismissTime at 31.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11113, IsRequired = true, Name=@"timedOrderSetCitizenAutoCTADismissTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timedOrderSetCitizenAutoCTADismissTime
      {
        get { return _timedOrderSetCitizenAutoCTADismissTime; }
        set { _timedOrderSetCitizenAutoCTADismissTime = value; }
      }

      private long _timedOrderSetActiveOrderToasterTime = default(long);
      /// <summary>
      /// Required long at 11114.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11114, IsRequired = true, Name=@"timedOrderSetActiveOrderToasterTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long timedOrderSetActiveOrderToasterTime
      {
        get { return _timedOrderSetActiveOrderToasterTime; }
        set { _timedOrderSetActiveOrderToasterTime = value; }
      }

      private global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage _timedOrderSetBalloonSchedule = null;
      /// <summary>
      /// This optional int-to-int map at 11115 and the balloon distributions dictionary at 11116
      /// are both null when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(11115, IsRequired = false, Name=@"timedOrderSetBalloonSchedule", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.IntToIntDictionaryMessage timedOrderSetBalloonSchedule
      {
        get { return _timedOrderSetBalloonSchedule; }
        set { _timedOrderSetBalloonSchedule = value; }
      }

      private global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage _timedOrderSetBalloonDistributionsDictionary = null;
      [global::ProtoBuf.ProtoMember(11116, IsRequired = false, Name=@"timedOrderSetBalloonDistributionsDictionary", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage timedOrderSetBalloonDistributionsDictionary
      {
        get { return _timedOrderSetBalloonDistributionsDictionary; }
        set { _timedOrderSetBalloonDistributionsDictionary = value; }
      }

      private string _orderBoardFeatureKey = null;
      /// <summary>
      /// Feature key strings at 12000 to 12003 are optional and stay null when their tag is not
      /// read. Their keys take three bytes, since 12000 &lt;&lt; 3 | 2 = 96002 is at least 16384.
      /// </summary>
      [global::ProtoBuf.ProtoMember(12000, IsRequired = false, Name=@"orderBoardFeatureKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string orderBoardFeatureKey
      {
        get { return _orderBoardFeatureKey; }
        set { _orderBoardFeatureKey = value; }
      }

      private string _timedOrderSetFeatureKey = null;
      [global::ProtoBuf.ProtoMember(12001, IsRequired = false, Name=@"timedOrderSetFeatureKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string timedOrderSetFeatureKey
      {
        get { return _timedOrderSetFeatureKey; }
        set { _timedOrderSetFeatureKey = value; }
      }

      private string _craftingFeatureKey = null;
      [global::ProtoBuf.ProtoMember(12002, IsRequired = false, Name=@"craftingFeatureKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string craftingFeatureKey
      {
        get { return _craftingFeatureKey; }
        set { _craftingFeatureKey = value; }
      }

      private string _shopFeatureKey = null;
      [global::ProtoBuf.ProtoMember(12003, IsRequired = false, Name=@"shopFeatureKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string shopFeatureKey
      {
        get { return _shopFeatureKey; }
        set { _shopFeatureKey = value; }
      }

      private bool _deselectOnApplicationPause = default(bool);
      /// <summary>
      /// Highest tag in the class: key 13000 &lt;&lt; 3 = 104000 needs three varint bytes, so this
      /// required bool costs four bytes on every write.
      /// </summary>
      [global::ProtoBuf.ProtoMember(13000, IsRequired = true, Name=@"deselectOnApplicationPause", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool deselectOnApplicationPause
      {
        get { return _deselectOnApplicationPause; }
        set { _deselectOnApplicationPause = value; }
      }

      /// <summary>
      /// Read-only view that returns the stored _sharedConstants reference, not a copy. It has no
      /// setter, so replacement goes through sharedConstants.
      /// </summary>
      public global::Belsavel.Core.AppConstants.SharedConstantsMessage SharedConstants
      {
        get { return _sharedConstants; }
      }

    }

  }
}
