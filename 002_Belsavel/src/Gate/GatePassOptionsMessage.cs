/*
 * Four flags named for ways of passing a gate: gems, time, friends and currency cost. They are
 * independent of each other, so any number of them can be true at once, including none.
 */
namespace Belsavel
{
  namespace Gate
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GatePassOptionsMessage")]
    public partial class GatePassOptionsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Each flag is required, so protobuf-net writes it even when it is false; a new instance has
      /// every flag off.
      /// </summary>
      private bool _passWithGems = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"passWithGems", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool passWithGems
      {
        get { return _passWithGems; }
        set { _passWithGems = value; }
      }

      private bool _passWithTime = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"passWithTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool passWithTime
      {
        get { return _passWithTime; }
        set { _passWithTime = value; }
      }

      private bool _passWithFriends = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"passWithFriends", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool passWithFriends
      {
        get { return _passWithFriends; }
        set { _passWithFriends = value; }
      }

      /// <summary>
      /// Tags fix the encoded identity of these flags, so a new flag needs an unused number rather
      /// than a reused one.
      /// </summary>
      private bool _passWithCurrencyCost = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"passWithCurrencyCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool passWithCurrencyCost
      {
        get { return _passWithCurrencyCost; }
        set { _passWithCurrencyCost = value; }
      }

    }

  }
}
