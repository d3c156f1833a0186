/*
 * Extends a shared ExpansionMessage with unlock requirements (other expansions, population and
 * city hall level), foliage and preview prefab names, and a list of aspirational reward items, all
 * as protobuf-net members on tags 1 to 8. The base expansion and the reward list each have a
 * serialized underscore property and a read-only accessor over the same field, so items added
 * through AspirationalRewards are the ones that get serialized. Only the base and the list have
 * such accessors; the other members are plain settable properties.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppExpansionMessage")]
    public partial class AppExpansionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.CellBoard.IExpansionMessage
    {
      private global::Belsavel.CellBoard.ExpansionMessage __baseExpansion = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"baseExpansion", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.CellBoard.ExpansionMessage _baseExpansion
      {
        get { return __baseExpansion; }
        set { __baseExpansion = value; }
      }

      private int[] _requiredExpansionIds = null;
      /// <summary>
      /// With no IsPacked flag, each id is written as a separate tag-2 field, and the array starts
      /// out null.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"requiredExpansionIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] requiredExpansionIds
      {
        get { return _requiredExpansionIds; }
        set { _requiredExpansionIds = value; }
      }

      private int _requiredPopulation = default(int);
      /// <summary>
      /// Required, so a population requirement of zero is still written explicitly instead of being
      /// omitted.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"requiredPopulation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredPopulation
      {
        get { return _requiredPopulation; }
        set { _requiredPopulation = value; }
      }

      private int _requiredCityHallLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"requiredCityHallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int requiredCityHallLevel
      {
        get { return _requiredCityHallLevel; }
        set { _requiredCityHallLevel = value; }
      }

      private string _overlayFoliagePrefabName = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"overlayFoliagePrefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string overlayFoliagePrefabName
      {
        get { return _overlayFoliagePrefabName; }
        set { _overlayFoliagePrefabName = value; }
      }

      private string _overlayFoliageAnimatedPrefabName = null;
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"overlayFoliageAnimatedPrefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string overlayFoliageAnimatedPrefabName
      {
        get { return _overlayFoliageAnimatedPrefabName; }
        set { _overlayFoliageAnimatedPrefabName = value; }
      }

      /// <summary>
      /// The list starts empty so readers need no null check; protobuf-net appends decoded entries
      /// to the existing list, but the public setter can still replace it with null.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Game.AppExpansionAspirationalItemMessage> __aspirationalRewards = new global::System.Collections.Generic.List<global::Belsavel.Game.AppExpansionAspirationalItemMessage>();
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"aspirationalRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppExpansionAspirationalItemMessage> _aspirationalRewards
      {
        get { return __aspirationalRewards; }
        set { __aspirationalRewards = value; }
      }

      private string _expansionPreviewPrefabName = null;
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"expansionPreviewPrefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string expansionPreviewPrefabName
      {
        get { return _expansionPreviewPrefabName; }
        set { _expansionPreviewPrefabName = value; }
      }

      public global::Belsavel.CellBoard.ExpansionMessage BaseExpansion
      {
        get { return __baseExpansion; }
      }

      /// <summary>
      /// Returns the live list rather than a copy, so adding or removing entries through it changes
      /// what is serialized under tag 7.
      /// </summary>
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppExpansionAspirationalItemMessage> AspirationalRewards
      {
        get { return __aspirationalRewards; }
      }

    }

  }
}
