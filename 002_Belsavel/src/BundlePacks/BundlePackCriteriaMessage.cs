/*
 * Holds the conditions attached to a bundle pack: two payer flags, a list of earlier purchase ids
 * and a count of seconds since the last purchase. BundlePackMessage carries it as an optional
 * nested message, so a pack may arrive without any criteria at all.
 */
namespace Belsavel
{
  namespace BundlePacks
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BundlePackCriteriaMessage")]
    public partial class BundlePackCriteriaMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Required flag, so false is still written. NonPayer and Payer are separate fields, and
      /// nothing here keeps them mutually exclusive.
      /// </summary>
      private bool _NonPayer = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NonPayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool NonPayer
      {
        get { return _NonPayer; }
        set { _NonPayer = value; }
      }

      private bool _Payer = default(bool);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Payer", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool Payer
      {
        get { return _Payer; }
        set { _Payer = value; }
      }

      /// <summary>
      /// Starts null rather than empty, so readers must check for null before iterating. When it is
      /// set, each id is written as its own field-3 entry in array order.
      /// </summary>
      private int[] _previousPurchaseIds = null;
      [global::ProtoBuf.ProtoMember(3, Name=@"previousPurchaseIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] previousPurchaseIds
      {
        get { return _previousPurchaseIds; }
        set { _previousPurchaseIds = value; }
      }

      /// <summary>
      /// A plain int, so the largest count it can hold is 2147483647 seconds, about 68 years. A
      /// negative value is not rejected here.
      /// </summary>
      private int _numberOfSecondsSinceLastPurchase = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"numberOfSecondsSinceLastPurchase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int numberOfSecondsSinceLastPurchase
      {
        get { return _numberOfSecondsSinceLastPurchase; }
        set { _numberOfSecondsSinceLastPurchase = value; }
      }

    }

  }
}
