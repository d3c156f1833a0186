/*
 * Attribute holding a list of inspector extension names in Extensions; passing an explicit null
 * array stores an empty one instead.
 */
using UnityEngine;

namespace Belsavel.Core
{
  public class MultiplePropertyDrawerAttribute : PropertyAttribute
  {
    public MultiplePropertyDrawerAttribute(params string[] inspectorExtensions)
    {
      if (inspectorExtensions == null)
      {
        inspectorExtensions = new string[0];
      }

      Extensions = inspectorExtensions;
    }

    public string[] Extensions { get; set; }
  }
}
