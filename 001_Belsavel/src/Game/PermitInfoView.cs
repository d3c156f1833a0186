/*
 * Shows permit progress. Configure sets a slider to the fraction toward the next unlock and a
 * current/target population label, and shows a button only when no permits are held. On the view's
 * show-begin event, received through ViewShowHideHelper, it has its controller refresh the permit
 * cells. It forwards the fill-orders button to the controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine.UI;

namespace Belsavel.Game
{
public class PermitInfoViewConfig
{
   public float percentFromNextUnlock;
   public int currentPopulation;
   public int unlockPopulation;
   public bool hasPermits;
   public PermitInfoViewController controller;
}

public class PermitInfoView : MonoBehaviour, IConfigurable<PermitInfoViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
{
    [SerializeField] private RectTransform _permitContainer;
    [SerializeField] private FontController _populationLabel;
    [SerializeField] private Slider _populationSlider;
    [SerializeField] private Button _getMoreHousesButton;
    
    private PermitInfoViewController _controller;
    
    // Properties -----------------------
    public RectTransform PermitContainer { get { return _permitContainer; } }
    
    // Unity Methods ------------------------
    private void Awake()
    {
        // Subscribing in Awake and unsubscribing in OnDestroy ties the event link to this
        // component's lifetime.
        this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
    }
    
    private void OnDestroy()
    {
        this.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
    }
   
    // Configuration --------------
    public void Configure(PermitInfoViewConfig config)
    {
        _controller = config.controller;
        _populationSlider.value = config.percentFromNextUnlock;
        // For example, 1200 and 2000 give "1,200/2,000" where commas are the group separator.
        _populationLabel.text = config.currentPopulation.ToString("n0") + "/" + config.unlockPopulation.ToString("n0");
        _getMoreHousesButton.gameObject.SetActive(!config.hasPermits);
    }
    
    public void OnViewShowBegin(GameObject view)
    {
        // Uses the controller set by Configure, so Configure must run before the view starts
        // showing.
        _controller.RefreshPermits();
    }
    
    //Button Callbacks
    public void OnFillOrdersButtonPressed()
    {
        _controller.GoToOrder();
    }
}
}
