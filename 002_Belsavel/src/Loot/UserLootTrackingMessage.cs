/*
 * Unlike the other loot messages it has no base class, and it offers a two-argument constructor
 * for building a record in one step beside the parameterless one.
 */
namespace Belsavel
{
  namespace Loot
  {
    /// <summary>
    /// How often a loot drop was rolled without paying out: 1 dropId, 2 numRolled.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserLootTrackingMessage")]
    public partial class UserLootTrackingMessage
    {
      private int _dropId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"dropId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int dropId
      {
        get { return _dropId; }
        set { _dropId = value; }
      }

      private int _numRolled = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"numRolled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numRolled
      {
        get { return _numRolled; }
        set { _numRolled = value; }
      }

      /// <summary>
      /// Leaves both fields at 0; the serializer fills tags 1 and 2 afterwards when reading.
      /// </summary>
      public UserLootTrackingMessage()
      {
      }

      /// <summary>
      /// Stores the values as given, without checks; for example (7, 3) gives dropId 7 and
      /// numRolled 3.
      /// </summary>
      public UserLootTrackingMessage(int dropId, int numRolled)
      {
        _dropId = dropId;
        _numRolled = numRolled;
      }

    }

  }
}
