/*
 * Describes one quest: its identity and title, links to other quests through parentIds,
 * orParentIds and childIds, display and ordering values, timing fields, level and rating limits, a
 * long run of reward values, tasks, several view sub-messages and a grouping id. Scalars are
 * required members and always written; strings, arrays and sub-messages are optional and stay null
 * when absent. QuestDictionaryMessage maps int keys to these quests.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestMessage")]
    public partial class QuestMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Fields 1 to 15 encode their tag in one byte and 16 and above in two, because the tag is
      /// the field number shifted left three bits: field 16 as a varint gives 128, which needs a
      /// second byte.
      /// </summary>
      private int _questId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int questId
      {
        get { return _questId; }
        set { _questId = value; }
      }

      private string _title = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string title
      {
        get { return _title; }
        set { _title = value; }
      }

      /// <summary>
      /// parentIds, orParentIds and childIds are int arrays that are null when absent; an empty
      /// array writes nothing and reads back as null, so check for null rather than for Length 0.
      /// </summary>
      private int[] _parentIds = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"parentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] parentIds
      {
        get { return _parentIds; }
        set { _parentIds = value; }
      }

      private int[] _orParentIds = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"orParentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] orParentIds
      {
        get { return _orParentIds; }
        set { _orParentIds = value; }
      }

      /// <summary>
      /// Held as int rather than as CustomType; casting gives the named value for 0 to 10, and any
      /// other int casts without error to an unnamed CustomType, so switches over it need a default
      /// branch.
      /// </summary>
      private int _customType = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"customType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int customType
      {
        get { return _customType; }
        set { _customType = value; }
      }

      /// <summary>
      /// Optional string, null when not sent.
      /// </summary>
      private string _chainName = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chainName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string chainName
      {
        get { return _chainName; }
        set { _chainName = value; }
      }

      /// <summary>
      /// displayPriority and externalPriority are separate required ints, both sent even at 0.
      /// </summary>
      private int _displayPriority = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"displayPriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int displayPriority
      {
        get { return _displayPriority; }
        set { _displayPriority = value; }
      }

      private int _externalPriority = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"externalPriority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int externalPriority
      {
        get { return _externalPriority; }
        set { _externalPriority = value; }
      }

      /// <summary>
      /// Required int, written even when the quest has no such cost.
      /// </summary>
      private int _expirationRewardFavorCost = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"expirationRewardFavorCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expirationRewardFavorCost
      {
        get { return _expirationRewardFavorCost; }
        set { _expirationRewardFavorCost = value; }
      }

      /// <summary>
      /// expirationTime and releaseTime are 64-bit, unlike the int receivedTime in GiftMessage, so
      /// copying between them needs a cast; a negative value still takes ten bytes as a varint.
      /// </summary>
      private long _expirationTime = default(long);
      [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"expirationTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long expirationTime
      {
        get { return _expirationTime; }
        set { _expirationTime = value; }
      }

      private string _icon = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string icon
      {
        get { return _icon; }
        set { _icon = value; }
      }

      private int _guideId = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"guideId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int guideId
      {
        get { return _guideId; }
        set { _guideId = value; }
      }

      /// <summary>
      /// maxLevel, minLevel and minRating are short, so they hold -32768 to 32767; on the wire they
      /// are ordinary varints, the same size as an int of equal value.
      /// </summary>
      private short _maxLevel = default(short);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }

      private short _minLevel = default(short);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private short _minRating = default(short);
      [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"minRating", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short minRating
      {
        get { return _minRating; }
        set { _minRating = value; }
      }

      /// <summary>
      /// releaseTime is at field 16, the first member whose tag takes two bytes, so even a zero
      /// release time costs three bytes.
      /// </summary>
      private long _releaseTime = default(long);
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"releaseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long releaseTime
      {
        get { return _releaseTime; }
        set { _releaseTime = value; }
      }

      /// <summary>
      /// rewardCash through rewardFood are required ints, so a quest that rewards only experience
      /// still writes 0 for every other reward field.
      /// </summary>
      private int _rewardCash = default(int);
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"rewardCash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardCash
      {
        get { return _rewardCash; }
        set { _rewardCash = value; }
      }

      private int _rewardSecondary = default(int);
      [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"rewardSecondary", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardSecondary
      {
        get { return _rewardSecondary; }
        set { _rewardSecondary = value; }
      }

      private int _rewardExperience = default(int);
      [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"rewardExperience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardExperience
      {
        get { return _rewardExperience; }
        set { _rewardExperience = value; }
      }

      private int _rewardFavorPoints = default(int);
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"rewardFavorPoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardFavorPoints
      {
        get { return _rewardFavorPoints; }
        set { _rewardFavorPoints = value; }
      }

      private int _rewardFood = default(int);
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"rewardFood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardFood
      {
        get { return _rewardFood; }
        set { _rewardFood = value; }
      }

      /// <summary>
      /// rewardStars and rewardEnergy are short and share the -32768 to 32767 range of the level
      /// limits above.
      /// </summary>
      private short _rewardStars = default(short);
      [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"rewardStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short rewardStars
      {
        get { return _rewardStars; }
        set { _rewardStars = value; }
      }

      private short _rewardEnergy = default(short);
      [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"rewardEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public short rewardEnergy
      {
        get { return _rewardEnergy; }
        set { _rewardEnergy = value; }
      }

      /// <summary>
      /// rewardItemId and rewardItemQuantity sit apart at fields 24 and 27; both are required, so a
      /// quest with no item reward sends 0 for each, three bytes apiece and six in total.
      /// </summary>
      private int _rewardItemId = default(int);
      [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"rewardItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardItemId
      {
        get { return _rewardItemId; }
        set { _rewardItemId = value; }
      }

      /// <summary>
      /// Optional image name, null when not sent.
      /// </summary>
      private string _rewardImageName = null;
      [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"rewardImageName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rewardImageName
      {
        get { return _rewardImageName; }
        set { _rewardImageName = value; }
      }

      /// <summary>
      /// Required bool, written as 0 or 1 after a two-byte tag.
      /// </summary>
      private bool _rewardHidden = default(bool);
      [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"rewardHidden", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool rewardHidden
      {
        get { return _rewardHidden; }
        set { _rewardHidden = value; }
      }

      private int _rewardItemQuantity = default(int);
      [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"rewardItemQuantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardItemQuantity
      {
        get { return _rewardItemQuantity; }
        set { _rewardItemQuantity = value; }
      }

      /// <summary>
      /// The three unlock ids are independent required ints, and each is written even when 0.
      /// </summary>
      private int _rewardUnlockItemId = default(int);
      [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"rewardUnlockItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardUnlockItemId
      {
        get { return _rewardUnlockItemId; }
        set { _rewardUnlockItemId = value; }
      }

      private int _rewardUnlockCraftId = default(int);
      [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"rewardUnlockCraftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardUnlockCraftId
      {
        get { return _rewardUnlockCraftId; }
        set { _rewardUnlockCraftId = value; }
      }

      private int _rewardUnlockExpansionId = default(int);
      [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"rewardUnlockExpansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int rewardUnlockExpansionId
      {
        get { return _rewardUnlockExpansionId; }
        set { _rewardUnlockExpansionId = value; }
      }

      /// <summary>
      /// Optional string, null when not sent, like the other strings here.
      /// </summary>
      private string _rewardAction = null;
      [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"rewardAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string rewardAction
      {
        get { return _rewardAction; }
        set { _rewardAction = value; }
      }

      /// <summary>
      /// Array of QuestTaskMessage that is null when absent, so code iterating tasks must check for
      /// null first.
      /// </summary>
      private global::Belsavel.Core.GameContext.QuestTaskMessage[] _tasks = null;
      [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.QuestTaskMessage[] tasks
      {
        get { return _tasks; }
        set { _tasks = value; }
      }

      /// <summary>
      /// timeLimit is an int while expirationTime is a long, so they are not interchangeable
      /// without a cast.
      /// </summary>
      private int _timeLimit = default(int);
      [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"timeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timeLimit
      {
        get { return _timeLimit; }
        set { _timeLimit = value; }
      }

      /// <summary>
      /// detailsView, rewardView, introView and expirationView are optional sub-messages that
      /// default to null and are written only when set.
      /// </summary>
      private global::DetailsViewMessage _detailsView = null;
      [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"detailsView", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::DetailsViewMessage detailsView
      {
        get { return _detailsView; }
        set { _detailsView = value; }
      }

      private global::RewardViewMessage _rewardView = null;
      [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"rewardView", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::RewardViewMessage rewardView
      {
        get { return _rewardView; }
        set { _rewardView = value; }
      }

      private global::IntroViewMessage _introView = null;
      [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"introView", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::IntroViewMessage introView
      {
        get { return _introView; }
        set { _introView = value; }
      }

      private global::ExpirationViewMessage _expirationView = null;
      [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"expirationView", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::ExpirationViewMessage expirationView
      {
        get { return _expirationView; }
        set { _expirationView = value; }
      }

      /// <summary>
      /// An array, so several views can be attached; it is null when none were read.
      /// </summary>
      private global::IllustrationViewMessage[] _illustrationViews = null;
      [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"illustrationViews", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::IllustrationViewMessage[] illustrationViews
      {
        get { return _illustrationViews; }
        set { _illustrationViews = value; }
      }

      /// <summary>
      /// Null when absent, like parentIds; it is not packed, so each child id carries its own
      /// two-byte tag.
      /// </summary>
      private int[] _childIds = null;
      [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"childIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] childIds
      {
        get { return _childIds; }
        set { _childIds = value; }
      }

      /// <summary>
      /// Required int written as a signed varint; if its top bit is set, the value is negative and
      /// costs ten bytes on the wire.
      /// </summary>
      private int _flags = default(int);
      [global::ProtoBuf.ProtoMember(40, IsRequired = true, Name=@"flags", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int flags
      {
        get { return _flags; }
        set { _flags = value; }
      }

      /// <summary>
      /// Required like the other ints, so 0 is written explicitly rather than left out.
      /// </summary>
      private int _mutuallyExclusiveGroupId = default(int);
      [global::ProtoBuf.ProtoMember(41, IsRequired = true, Name=@"mutuallyExclusiveGroupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int mutuallyExclusiveGroupId
      {
        get { return _mutuallyExclusiveGroupId; }
        set { _mutuallyExclusiveGroupId = value; }
      }

      /// <summary>
      /// Optional string that stays null when missing.
      /// </summary>
      private string _achievementId = null;
      [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"achievementId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string achievementId
      {
        get { return _achievementId; }
        set { _achievementId = value; }
      }

      /// <summary>
      /// Null when absent; this sub-message is separate from the individual reward ints above,
      /// which are written in every case.
      /// </summary>
      private global::Belsavel.Currency.GameCurrencyAmountGroupMessage _rewardCurrencyGroup = null;
      [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"rewardCurrencyGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Currency.GameCurrencyAmountGroupMessage rewardCurrencyGroup
      {
        get { return _rewardCurrencyGroup; }
        set { _rewardCurrencyGroup = value; }
      }

      /// <summary>
      /// The kinds customType holds.
      /// </summary>
      public enum CustomType
      {
        /// <summary>
        /// These values match the ints stored in customType, so renumbering any of them changes how
        /// stored quests read back.
        /// </summary>
        NORMAL = 0,
        FEATURED = 1,
        RECURRING = 2,
        GUIDED = 3,
        TUTORIAL = 4,
        CHAINED = 5,
        CHAIN_CHECKLIST = 6,
        AUTOSTART = 7,
        AUTOFLIPBOOK = 8,
        DIRECTIVE = 9,
        RANDOM_SET = 10
      }

    }

  }
}
