/*
 * Holds one row of city hall level data as a protobuf-net contract: an id plus five integer
 * thresholds and costs (population, mastery stars, coin cost, build maturity, speed-up cost).
 * Every field is marked required, so protobuf-net writes each one even when it is zero, and all
 * use varint (TwosComplement) encoding.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityHallLevelMessage")]
    public partial class CityHallLevelMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _id = default(int);
      /// <summary>
      /// Tag numbers 1 to 6 identify the fields on the wire; renumbering or reusing one makes
      /// previously serialized data read into the wrong property.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      private int _requiredPopulation = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"requiredPopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredPopulation
      {
        get { return _requiredPopulation; }
        set { _requiredPopulation = value; }
      }

      private int _requiredMasteryStars = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredMasteryStars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredMasteryStars
      {
        get { return _requiredMasteryStars; }
        set { _requiredMasteryStars = value; }
      }

      private int _upgradeCoinCost = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"upgradeCoinCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int upgradeCoinCost
      {
        get { return _upgradeCoinCost; }
        set { _upgradeCoinCost = value; }
      }

      /// <summary>
      /// Stored and sent as a plain int with no unit or range enforced here; a negative value under
      /// TwosComplement costs ten bytes on the wire.
      /// </summary>
      private int _buildMaturity = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"buildMaturity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildMaturity
      {
        get { return _buildMaturity; }
        set { _buildMaturity = value; }
      }

      private int _buildSpeedUpCost = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"buildSpeedUpCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int buildSpeedUpCost
      {
        get { return _buildSpeedUpCost; }
        set { _buildSpeedUpCost = value; }
      }

    }

  }
}
