/*
 * Gathers what the client sends when logging in: the shared RequestMessage, many optional device
 * and account strings, several required scalars, two optional nested messages and a float,
 * numbered 1 to 35. Null strings and null nested messages are skipped, while the required bools,
 * ints and float are written even at their default values. Only the field numbers matter on the
 * wire: renaming a property leaves the bytes unchanged, but renumbering or reusing a number breaks
 * other readers. Every value is set through properties, as there is only the implicit constructor.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginMessage")]
    public partial class LoginMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Created by the field initializer, so field 1 is never null and is always written unless a
      /// caller assigns null.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      /// <summary>
      /// An optional identifier string. Left null, it is not written, and a reader that finds no
      /// field 2 leaves it null.
      /// </summary>
      private string _udid = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"udid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string udid
      {
        get { return _udid; }
        set { _udid = value; }
      }

      private string _openUdid = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openUdid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string openUdid
      {
        get { return _openUdid; }
        set { _openUdid = value; }
      }

      /// <summary>
      /// Each identifier from here to field 8 is a separate optional string. Any subset may be
      /// sent, and this class derives none of them from another.
      /// </summary>
      private string _asid = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"asid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string asid
      {
        get { return _asid; }
        set { _asid = value; }
      }

      private string _adid = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"adid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string adid
      {
        get { return _adid; }
        set { _adid = value; }
      }

      private string _uuid = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string uuid
      {
        get { return _uuid; }
        set { _uuid = value; }
      }

      private string _idfv = null;
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"idfv", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string idfv
      {
        get { return _idfv; }
        set { _idfv = value; }
      }

      private string _idfa = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"idfa", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string idfa
      {
        get { return _idfa; }
        set { _idfa = value; }
      }

      /// <summary>
      /// A required bool is always written, so false is sent as a one-byte tag, (9 &lt;&lt; 3) | 0
      /// = 72, followed by a one-byte 0.
      /// </summary>
      private bool _tefa = default(bool);
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"tefa", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool tefa
      {
        get { return _tefa; }
        set { _tefa = value; }
      }

      /// <summary>
      /// Field 10 still takes a one-byte tag: (10 &lt;&lt; 3) | 2 = 82.
      /// </summary>
      private string _advertisingId = null;
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"advertisingId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string advertisingId
      {
        get { return _advertisingId; }
        set { _advertisingId = value; }
      }

      private string _sr = null;
      [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string sr
      {
        get { return _sr; }
        set { _sr = value; }
      }

      /// <summary>
      /// A required int with TwosComplement is a plain varint: values 0 to 127 fit in one byte
      /// after tag 96, but a negative value such as -1 takes ten bytes.
      /// </summary>
      private int _points = default(int);
      [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"points", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int points
      {
        get { return _points; }
        set { _points = value; }
      }

      private string _model = null;
      [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string model
      {
        get { return _model; }
        set { _model = value; }
      }

      /// <summary>
      /// osName and osVersion travel as separate optional strings, so either may arrive without the
      /// other.
      /// </summary>
      private string _osName = null;
      [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"osName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string osName
      {
        get { return _osName; }
        set { _osName = value; }
      }

      private string _osVersion = null;
      [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"osVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string osVersion
      {
        get { return _osVersion; }
        set { _osVersion = value; }
      }

      /// <summary>
      /// Field 16 is the first whose tag needs two bytes: (16 &lt;&lt; 3) | 2 = 130, which exceeds
      /// 127, so each field from here costs one extra byte.
      /// </summary>
      private string _clientVersion = null;
      [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string clientVersion
      {
        get { return _clientVersion; }
        set { _clientVersion = value; }
      }

      private string _hw = null;
      [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"hw", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hw
      {
        get { return _hw; }
        set { _hw = value; }
      }

      /// <summary>
      /// Both this and systemDataPatchId are strings, so any comparison of them is textual unless
      /// the code using them parses them.
      /// </summary>
      private string _systemDataVersion = null;
      [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"systemDataVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string systemDataVersion
      {
        get { return _systemDataVersion; }
        set { _systemDataVersion = value; }
      }

      private string _systemDataPatchId = null;
      [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"systemDataPatchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string systemDataPatchId
      {
        get { return _systemDataPatchId; }
        set { _systemDataPatchId = value; }
      }

      /// <summary>
      /// Required like tefa: a false value is still written, so a receiver cannot tell an unset
      /// premium from an explicit false.
      /// </summary>
      private bool _premium = default(bool);
      [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"premium", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool premium
      {
        get { return _premium; }
        set { _premium = value; }
      }

      /// <summary>
      /// Handled like every other optional string in this class: nothing is done to it here, and it
      /// is written only when not null.
      /// </summary>
      private string _secret = null;
      [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"secret", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string secret
      {
        get { return _secret; }
        set { _secret = value; }
      }

      private string _refId = null;
      [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"refId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string refId
      {
        get { return _refId; }
        set { _refId = value; }
      }

      private string _source = null;
      [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string source
      {
        get { return _source; }
        set { _source = value; }
      }

      /// <summary>
      /// loc and lang are independent optional strings, and this class does not check their format.
      /// </summary>
      private string _loc = null;
      [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"loc", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string loc
      {
        get { return _loc; }
        set { _loc = value; }
      }

      private string _lang = null;
      [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"lang", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string lang
      {
        get { return _lang; }
        set { _lang = value; }
      }

      private string _m = null;
      [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"m", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string m
      {
        get { return _m; }
        set { _m = value; }
      }

      private string _fbAttributionId = null;
      [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"fbAttributionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string fbAttributionId
      {
        get { return _fbAttributionId; }
        set { _fbAttributionId = value; }
      }

      /// <summary>
      /// A required int, so 0 is always sent. Like points it is a plain varint, so 300 would take
      /// two bytes after its two-byte tag, (28 &lt;&lt; 3) | 0 = 224.
      /// </summary>
      private int _bv = default(int);
      [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"bv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bv
      {
        get { return _bv; }
        set { _bv = value; }
      }

      private string _profileId = null;
      [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"profileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string profileId
      {
        get { return _profileId; }
        set { _profileId = value; }
      }

      private string _thirdPartyId = null;
      [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"thirdPartyId", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string thirdPartyId
      {
        get { return _thirdPartyId; }
        set { _thirdPartyId = value; }
      }

      /// <summary>
      /// Paired with thirdPartyId by name only; nothing in this class requires both or neither to
      /// be set.
      /// </summary>
      private string _thirdPartyToken = null;
      [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"thirdPartyToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string thirdPartyToken
      {
        get { return _thirdPartyToken; }
        set { _thirdPartyToken = value; }
      }

      private string _q = null;
      [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"q", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string q
      {
        get { return _q; }
        set { _q = value; }
      }

      /// <summary>
      /// Unlike RequestMessage this starts null, so no field 33 is written until a dictionary is
      /// assigned, and readers must check for null.
      /// </summary>
      private global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage _socialIds = null;
      [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"socialIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Protobuf.StringToStringDictionaryMessage socialIds
      {
        get { return _socialIds; }
        set { _socialIds = value; }
      }

      /// <summary>
      /// Also null by default. An absent field 34 reads back as null, so consumers must not assume
      /// it is present.
      /// </summary>
      private global::Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage _signinParameters = null;
      [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"signinParameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage signinParameters
      {
        get { return _signinParameters; }
        set { _signinParameters = value; }
      }

      /// <summary>
      /// A FixedSize float is always four bytes of value after a two-byte tag, (35 &lt;&lt; 3) | 5
      /// = 285. It is sent even when 0 because it is required.
      /// </summary>
      private float _deviceSize = default(float);
      [global::ProtoBuf.ProtoMember(35, IsRequired = true, Name=@"deviceSize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float deviceSize
      {
        get { return _deviceSize; }
        set { _deviceSize = value; }
      }

    }

  }
}
