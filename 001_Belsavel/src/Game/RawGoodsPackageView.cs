/*
 * Handles one raw goods package cell that can be dragged onto a drop target. Configure resets the
 * tweens and the drag object, then either leaves the cell hidden or fills in the image, amount and
 * time with normal or locked visuals. Pointer and drag events go to the controller from the
 * config, but a locked cell ignores drags and answers a press with a tooltip. The controller calls
 * the Animate methods to slide a failed drop back or pulse a started delivery, and both use the
 * rest position captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
  /// <summary>
  /// Settings for one cell. The controller receives this view's input events, and isHidden skips
  /// all of the visual setup.
  /// </summary>
  public class RawGoodsPackageViewConfig
  {
    public bool isHidden;
    public bool isLocked;
    public int amount;
    public int timeToComplete;
    public string imageName;
    public RawGoodsPackageViewController controller;
  }

  public class RawGoodsPackageView : MonoBehaviour, IPointerUpHandler, IPointerDownHandler, IConfigurable<RawGoodsPackageViewConfig>, IDragUIObjectListener
  {
    [SerializeField]
    private Image _packageImage;

    [SerializeField]
    private GameObject _normalBackgroundImage;

    [SerializeField]
    private GameObject _lockedBackgroundImage;

    [SerializeField]
    private DragUIObject _dragView;

    [SerializeField]
    private GameObject _infoView;

    [SerializeField]
    private FontController _amountText;

    [SerializeField]
    private FontController _timeText;

    [SerializeField]
    private TweenController _packageTweenController;

    /// <summary>
    /// The delay the controller waits after a pointer release before it removes the pointing arrow;
    /// it is read through ArrowAutoDismissTime.
    /// </summary>
    [SerializeField]
    private float _arrowAutoDismissTime = 2;
    
    [SerializeField]
    private TweenController _scalingTweenController;

    [SerializeField]
    private TweenController _translationTweenController;

    [SerializeField]
    private TweenRectTranslationPoints _tweenRectTranslationPoints;

    [SerializeField]
    private TweenScale _tweenScale;

    private RawGoodsPackageViewController _controller;
    private bool _isLocked = false;
    private Vector2 _startingLocalPosition;
    private Vector2 _startingScale;

    public GameObject DragView
    {
      get
      {
        return _dragView.gameObject;
      }
    }

    public float ArrowAutoDismissTime
    {
      get
      {
        return _arrowAutoDismissTime;
      }
    }

    void Awake()
    {
      // Captures the rest position and scale once, so Cleanup and the delivery animations can
      // return the dragged object after any move.
      _startingLocalPosition = _dragView.transform.localPosition;
      _startingScale = _dragView.transform.localScale;
    }

    #region Configurable
    public void Configure(RawGoodsPackageViewConfig config)
    {
      // Resetting first lets a reused cell start from its rest pose, with no tween still running
      // from its previous package.
      Cleanup();
      _controller = config.controller;

      _isLocked = config.isLocked;

      if(!config.isHidden)
      {
        string imageName = config.imageName;

        // Locked cells load a variant sprite: "_locked" goes in before the last dot, so
        // "crate.png" becomes "crate_locked.png". A name with no dot, or with only a leading dot,
        // stays unchanged.
        if (_isLocked)
        {
          int extensionIndex = imageName.LastIndexOf('.');

          if (extensionIndex > 0)
          {
            imageName = imageName.Insert(extensionIndex, "_locked");
          }
        }

        _normalBackgroundImage.SetActive(!_isLocked);
        _lockedBackgroundImage.SetActive(_isLocked);
        _infoView.SetActive(!_isLocked);
        _packageImage.AsyncLoadSprite(imageName);
        _amountText.text = "x" + config.amount.ToString("n0");
        // Disabling the drag object blocks drags on locked cells; the drag handlers below also
        // check the flag.
        _dragView.enabled = !_isLocked;
        _dragView.Listener = this;

        _timeText.text = TimeUtils.FormatShortTimeString(config.timeToComplete);
      }
    }

    public void Cleanup()
    {
      _scalingTweenController.ResetController();
      _translationTweenController.ResetController();
      _packageTweenController.ResetController();
      _dragView.Cleanup(false);
      _dragView.transform.localPosition = _startingLocalPosition;
      _dragView.transform.localScale = _startingScale;

      _controller = null;
    }
    #endregion 

    #region IDragUIListener
    public void OnUIObjectBeginDrag(PointerEventData eventData)
    {
      if (_isLocked)
      {
        return;
      }

      _controller.HandleDragBegin(eventData);
    }

    public void OnUIObjectDrag(PointerEventData eventData)
    {
      if (_isLocked)
      {
        return;
      }

      _controller.HandleDragUpdated(eventData);
    }

    public void OnUIObjectEndDrag(PointerEventData eventData)
    {
      if (_isLocked)
      {
        return;
      }

      _controller.HandleDragEnded(eventData);
    }
    #endregion

    #region MonoBehaviour Messages
    public void OnPointerDown(PointerEventData eventData)
    {
      if (!_isLocked)
      {
        // Stops any leftover delivery pulse before the press feedback plays.
        _scalingTweenController.ResetController();
        _controller.HandlePointerDown(eventData);

        if (_packageTweenController != null)
        {
          _packageTweenController.PlayOneShot(null, null);
        }
      }
      else
      {
        // A locked cell cannot be dragged, so a press shows the package tooltip to the west
        // instead, and the tooltip does not persist.
        _controller.ShowTooltip(DragView, Direction.West, false);
      }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
      if (!_isLocked)
      {
        _controller.HandlePointerUp(eventData);

        if (_packageTweenController != null)
        {
          _packageTweenController.PlayOneShotReverse(null, null);
        }
      }
    }

    /// <summary>
    /// Slides the package back from where the pointer was released, converted into the drag view's
    /// parent space, to its resting spot.
    /// </summary>
    public void AnimateFailedToBeginDelivery(PointerEventData eventData)
    {
      Vector2 localPos = Vector2.zero;
      RectTransformUtility.ScreenPointToLocalPointInRectangle(_dragView.transform.parent as RectTransform, eventData.position, eventData.pressEventCamera, out localPos);
      _tweenRectTranslationPoints.StartLocalPosition = localPos;
      _tweenRectTranslationPoints.TargetLocalPosition = _startingLocalPosition;
      _translationTweenController.PlayOneShot(null, null);
    }

    public void AnimateBeginDelivery()
    {
      // Stopping the slide-back tween first keeps it from moving the package away from the rest
      // spot it is snapped to.
      _translationTweenController.Stop();
      _dragView.transform.localPosition = _startingLocalPosition;
      // The scale tween plays forward, and its completion callback plays it in reverse, which
      // gives a pulse that ends at the starting scale.
      _scalingTweenController.PlayOneShot(RestoreStartedDelivery, null);
    }

    void RestoreStartedDelivery()
    {
      _scalingTweenController.PlayOneShotReverse(null, null);
    }
    #endregion
  }
}
