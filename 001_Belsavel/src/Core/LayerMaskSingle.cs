using UnityEngine;
using System;

namespace Belsavel.Core
{

  [Serializable]
  public class LayerMaskSingle
  {
    public string layerName = "Default";

    // take a string representing a layer name and return its index
    public int valueIndex
    {
        get {
            return LayerMask.NameToLayer(layerName);
        }
    }

    // create a layer mask with a single layer enabled
    public int value
    {
        get {
            return 1 << valueIndex;
        }
    }
  }

}
