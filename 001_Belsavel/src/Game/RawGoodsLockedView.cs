/*
 * Shows the controller's locked requirement as a grouped number through the "n0" format, for
 * example 12,000 for 12000 in an English culture, and passes city hall and close taps back to that
 * controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
  public class RawGoodsLockedView : MonoBehaviour, IConfigurable<RawGoodsLockedViewController>
  {
    [SerializeField]
    private FontController _lockedText;

    private RawGoodsLockedViewController _controller;

    #region Configuration
    public void Configure(RawGoodsLockedViewController controller)
    {
      _controller = controller;
      _lockedText.text = _controller.LockedRequirement.ToString("n0");
    }
    #endregion

    #region Button control
    public void OnViewCityHallTapped()
    {
      _controller.NavigateToCityHall();
    }

    public void OnCloseTapped()
    {
      _controller.Dismiss();
    }
    #endregion
  }
}
