/*
 * One order as a protobuf contract: a hash, a name localization key, item requirements and
 * rewards, two durations in seconds, an assigned time and a salt string, at tags 1 to 8. The
 * two-argument constructor fills only the hash and the requirements; the rest keep their defaults
 * until assigned. ItemRequirements gives read access to the same array under another name.
 */
namespace Belsavel
{
  namespace OrderBoard
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderMessage")]
    public partial class OrderMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Leaves every field at its default: strings empty, arrays null, numbers 0.
      /// </summary>
      public OrderMessage()
      {
      }

      /// <summary>
      /// For example ("h", a list of two requirements) gives hash "h", a new two-element array and
      /// null rewards; a null itemRequirements throws from the List constructor.
      /// </summary>
      public OrderMessage(string hash, global::System.Collections.Generic.IEnumerable<global::Belsavel.Items.ItemQuantityMessage> itemRequirements)
      {
        // Goes through the property setter, which only assigns the field.
        this.hash = hash;
        // Copying into a new List and then an array means later changes to the source sequence do
        // not reach this order, though the elements are the same objects.
        this._itemRequirements = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>(itemRequirements).ToArray();
      }

      private string _hash = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"hash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string hash
      {
        get { return _hash; }
        set { _hash = value; }
      }

      private string _nameLocalizationKey = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"nameLocalizationKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string nameLocalizationKey
      {
        get { return _nameLocalizationKey; }
        set { _nameLocalizationKey = value; }
      }

      /// <summary>
      /// Its public property is named _itemRequirements and uses that exact name on the wire;
      /// renaming the property changes neither the tag nor the wire name, both of which are fixed
      /// in the attribute.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage[] __itemRequirements = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"_itemRequirements", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage[] _itemRequirements
      {
        get { return __itemRequirements; }
        set { __itemRequirements = value; }
      }

      /// <summary>
      /// Repeated at tag 4 and null unless assigned; the constructor never sets it.
      /// </summary>
      private global::Belsavel.Items.ItemQuantityMessage[] __itemRewards = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"_itemRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Items.ItemQuantityMessage[] _itemRewards
      {
        get { return __itemRewards; }
        set { __itemRewards = value; }
      }

      /// <summary>
      /// Required varint of seconds; for example 3600 is an hour, and 0 is still written.
      /// </summary>
      private int _cooldownDurationSeconds = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"cooldownDurationSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int cooldownDurationSeconds
      {
        get { return _cooldownDurationSeconds; }
        set { _cooldownDurationSeconds = value; }
      }

      private int _maturityDurationSeconds = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maturityDurationSeconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maturityDurationSeconds
      {
        get { return _maturityDurationSeconds; }
        set { _maturityDurationSeconds = value; }
      }

      /// <summary>
      /// Required long, written as a varint; its unit and epoch are not set in this class.
      /// </summary>
      private long _assignedTime = default(long);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"assignedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long assignedTime
      {
        get { return _assignedTime; }
        set { _assignedTime = value; }
      }

      /// <summary>
      /// Required string starting empty; it is only stored here and never used to compute hash.
      /// </summary>
      private string _saltForHash = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"saltForHash", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string saltForHash
      {
        get { return _saltForHash; }
        set { _saltForHash = value; }
      }

      /// <summary>
      /// Read-only view returning the same array reference as _itemRequirements, so callers can
      /// still change its elements; null when no requirements were set or read.
      /// </summary>
      public global::Belsavel.Items.ItemQuantityMessage[] ItemRequirements
      {
        get { return _itemRequirements; }
      }

    }

  }
}
