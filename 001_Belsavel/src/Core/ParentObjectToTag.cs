/*
 * On Start, reparents this object under the first object found for the earliest listed tag,
 * keeping local transform values; if no tag matches, the parent is unchanged.
 */
using UnityEngine;

namespace Belsavel.Core
{
  public class ParentObjectToTag : MonoBehaviour
  {
    [Tooltip("Tags to parent this object to, in priority order.\nIf one tag is not found, the next one in the array will be searched for.")]
    public string[] tags = new string[0];

    void Start()
    {
      for(int i=0; i<tags.Length; i++) {
        GameObject container = GameObject.FindWithTag(tags[i]);
        
        if(container != null) {
          if (container.transform != transform.parent) {
            transform.SetParent(container.transform, false);
          }
          break;
        }
      }
    }
  }
}
