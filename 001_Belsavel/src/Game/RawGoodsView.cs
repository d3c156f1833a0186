/*
 * Lays out the raw goods dialog. It shows the producer name, picks the odd or even row of package
 * slots by package count, and centres the active slots in that row. It also exposes the hand drop
 * target, a hit test on the drop area, and its world rect under a fixed registry key.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class RawGoodsView : MonoBehaviour, IRectRegistryObject, IConfigurable<RawGoodsViewConfig>
  {
    [SerializeField]
    private GameObject _oddPackagesParent;

    [SerializeField]
    private GameObject _evenPackagesParent;

    [SerializeField]
    private GameObject[] _oddPackages;

    [SerializeField]
    private GameObject[] _evenPackages;

    [SerializeField]
    private GameObject _dropTargetView;

    [SerializeField]
    private RectTransform _handDropTarget;

    [SerializeField]
    private FontController _nameText;
    
    private int _packagesCount;
    private string _name;

    public Transform GetFirstPackageTransform()
    {
      return GetPackagesParent(0).transform;
    }
    
    public RectTransform GetDropTarget()
    {
      return _handDropTarget;
    }

    #region IConfigurable
    public void Configure(RawGoodsViewConfig config)
    {
      _packagesCount = config.PackagesCount;
      _name = config.Name;
      SetupContainers();
    }
    #endregion

    #region IRectRegistryObject
    public string GetRectRegistryKey()
    {
      return "RAW_GOODS_BOUNDING_RECT";
    }

    public Rect GetRectRegistryValue()
    {
      return (transform as RectTransform).GetWorldRect();
    }
    #endregion

    /// <summary>
    /// Maps a package index to a centred slot. With a count of 3 and a five-slot odd row, width is
    /// 2 and offset is (5 - 2) / 2 = 1, so index 0 lands on slot 1.
    /// </summary>
    public GameObject GetPackagesParent(int index)
    {
      bool isEven  = _packagesCount % 2 == 0;
      GameObject[] packageParents = !isEven ? _oddPackages : _evenPackages;
      int width = _packagesCount - 1;
      int offset = (packageParents.Length - width) / 2;
      return packageParents[offset + index];
    }

    private void SetupContainers()
    {
      bool isEven  = _packagesCount % 2 == 0;

      _evenPackagesParent.SetActive(isEven);
      _oddPackagesParent.SetActive(!isEven);

      _nameText.text = _name;

      GameObject[] packageParents = !isEven ? _oddPackages : _evenPackages;
      int width = _packagesCount - 1;
      int offset = (packageParents.Length - width) / 2;

      // Shows the slots from offset through offset + width, which is exactly count slots, so slots
      // 1 to 3 in the example above. With a count of zero, no slot is shown.
      for(int i = 0; i < packageParents.Length; i++)
      {        
        bool isVisible = (i >= offset && i <= offset + width);
        packageParents[i].SetActive(isVisible);
      }
    }

    #region User Events
    public bool IsPositionInTargetArea(PointerEventData eventData)
    {
      return RectTransformUtility.RectangleContainsScreenPoint(_dropTargetView.transform as RectTransform, eventData.position, eventData.pressEventCamera);
    }
    #endregion
  }
}
