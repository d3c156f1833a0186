/*
 * Does-nothing generator: it creates no decoration nodes and just invokes the completion callback
 * at once, when one is given.
 */
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.UI {
  public class NullUI3DDecorationNodesGenerator : IUI3DDecorationNodesGenerator {
    #region IUI3DDecorationNodesGenerator implementation

    public void GenerateNodes(GameObject targetObject, PrefabLoader prefabLoader, Action completionCallback) {
      if (completionCallback != null) completionCallback();
    }

    #endregion
  }
}
