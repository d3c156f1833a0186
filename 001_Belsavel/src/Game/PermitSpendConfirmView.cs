/*
 * Confirmation view whose body text is a shared format string filled with the permit and business
 * names. Its confirm button calls back to the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
public class PermitSpendConfirmViewConfig
{
   public PermitSpendConfirmViewController controller;
   public string permitName;
   public string businessName;
}

public class PermitSpendConfirmView : MonoBehaviour, IConfigurable<PermitSpendConfirmViewConfig>
{
    [SerializeField]
    private FontController _bodyLabel;
    
    private PermitSpendConfirmViewController _controller;
    
    // Configuration ----------
    public void Configure(PermitSpendConfirmViewConfig config)
    {
        _controller = config.controller;
        
        // The permit name fills {0} and the business name fills {1}.
        _bodyLabel.text = string.Format(AppSharedStrings.ConfirmMessageBodyUseUniversalPermits, config.permitName, config.businessName);
    }
    
    // Button Callbacks ------
    public void OnConfirmButtonPressed()
    {
        _controller.ConfirmPurchase();
    }
}
}
