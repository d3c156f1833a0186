/*
 * Holds a player's profile as a protobuf-net message. It covers identity strings, level and
 * experience, currency and energy counters with their checkpoints, nested settings, unlocked items
 * and several account flags. Each member pairs a private field with a ProtoMember tag that fixes
 * its wire identity, so tags cannot be renumbered without misreading stored data. The class also
 * implements IUserInfoMessage. Its UserInfo property returns the instance itself, so reads and
 * writes through either path reach the same fields.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel
{
  namespace Core.GameContext
  {
    /// <summary>
    /// The player's profile, the "UserInfo" model. Field numbers 1 to 19 follow the order of
    /// Belsavel.Core.UserInfo's members, 20 and 21 the energy fields EnergyManager reads.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfoMessage")]
    public partial class UserInfoMessage : ProtobufMessage, IUserInfoMessage
    {
      /// <summary>
      /// Required, so it is written on every serialization, even when 0.
      /// </summary>
      private int _id = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Starts as an empty string rather than null, unlike the strings in the other messages, so a
      /// new instance can be read without a null check; name and facebookId do the same.
      /// </summary>
      private string _mobId = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string mobId
      {
        get { return _mobId; }
        set { _mobId = value; }
      }

      private int _level = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }

      /// <summary>
      /// experience is a 64-bit long, while level and cash are 32-bit ints; all use plain varint
      /// encoding.
      /// </summary>
      private long _experience = default(long);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"experience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long experience
      {
        get { return _experience; }
        set { _experience = value; }
      }

      private int _cash = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cash", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cash
      {
        get { return _cash; }
        set { _cash = value; }
      }

      private int _energy = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int energy
      {
        get { return _energy; }
        set { _energy = value; }
      }

      private int _favorAmount = default(int);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"favorAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int favorAmount
      {
        get { return _favorAmount; }
        set { _favorAmount = value; }
      }

      /// <summary>
      /// A nested message at tag 8. It is null until assigned and is left out of the output while
      /// null.
      /// </summary>
      private global::Belsavel.Core.GameContext.UserSettingsMessage _settings = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"settings", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.GameContext.UserSettingsMessage settings
      {
        get { return _settings; }
        set { _settings = value; }
      }

      private int _happiness = default(int);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"happiness", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int happiness
      {
        get { return _happiness; }
        set { _happiness = value; }
      }

      /// <summary>
      /// This list has no setter and is created with the object, so it is never null. Callers
      /// change it in place, and protobuf-net adds the items it reads to this same list.
      /// </summary>
      private readonly global::System.Collections.Generic.List<string> _unlockedItemIds = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(10, Name=@"unlockedItemIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> unlockedItemIds
      {
        get { return _unlockedItemIds; }
      }

      private string _name = "";
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// A long, while energyLastCheckpoint at tag 21 is an int, so the two checkpoints differ in
      /// width.
      /// </summary>
      private long _cashLastCheckpoint = default(long);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"cashLastCheckpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long cashLastCheckpoint
      {
        get { return _cashLastCheckpoint; }
        set { _cashLastCheckpoint = value; }
      }

      /// <summary>
      /// A 32-bit int, narrower than cashLastCheckpoint above.
      /// </summary>
      private int _lastPurchaseTime = default(int);
      [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"lastPurchaseTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int lastPurchaseTime
      {
        get { return _lastPurchaseTime; }
        set { _lastPurchaseTime = value; }
      }

      /// <summary>
      /// The flags at tags 14, 16, 17 and 18 are required, so false is written explicitly.
      /// </summary>
      private bool _isTestingUser = default(bool);
      [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"isTestingUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isTestingUser
      {
        get { return _isTestingUser; }
        set { _isTestingUser = value; }
      }

      private string _facebookId = "";
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"facebookId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string facebookId
      {
        get { return _facebookId; }
        set { _facebookId = value; }
      }

      private bool _receivedFbInitialLoginBonus = default(bool);
      [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"receivedFbInitialLoginBonus", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool receivedFbInitialLoginBonus
      {
        get { return _receivedFbInitialLoginBonus; }
        set { _receivedFbInitialLoginBonus = value; }
      }

      private bool _loggedInToFbAtLeastOnce = default(bool);
      [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"loggedInToFbAtLeastOnce", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool loggedInToFbAtLeastOnce
      {
        get { return _loggedInToFbAtLeastOnce; }
        set { _loggedInToFbAtLeastOnce = value; }
      }

      private bool _isPayer = default(bool);
      [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"isPayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isPayer
      {
        get { return _isPayer; }
        set { _isPayer = value; }
      }

      /// <summary>
      /// An int at tag 19 sent as a plain varint; a negative value would cost ten bytes on the
      /// wire.
      /// </summary>
      private int _source = default(int);
      [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int source
      {
        get { return _source; }
        set { _source = value; }
      }

      /// <summary>
      /// Protobuf readers skip tags they do not know. Adding members at new numbers, as tags 20 and
      /// 21 do, therefore keeps bytes readable both with and without them.
      /// </summary>
      private int _maxEnergy = default(int);
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"maxEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxEnergy
      {
        get { return _maxEnergy; }
        set { _maxEnergy = value; }
      }

      private int _energyLastCheckpoint = default(int);
      [global::ProtoBuf.ProtoMember(21, IsRequired = true, Name=@"energyLastCheckpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int energyLastCheckpoint
      {
        get { return _energyLastCheckpoint; }
        set { _energyLastCheckpoint = value; }
      }

      /// <summary>
      /// Returns this, not a copy. It has no ProtoMember attribute, so it is not serialized and
      /// causes no self-reference in the output.
      /// </summary>
      public UserInfoMessage UserInfo
      {
        get { return this; }
      }

    }

  }
}
