/*
 * Permit-needed dialog view. Configure loads the permit image and fills the header and body from
 * shared format strings, and the fill-order button calls the controller.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
public class PermitNeededViewConfig
{
   public PermitNeededViewController controller;
   public string imagePath;
   public string permitName;
   public string businessName;
}

public class PermitNeededView : MonoBehaviour, IConfigurable<PermitNeededViewConfig>
{
    [SerializeField]
    private Image _permitImage;
    
    [SerializeField]
    private FontController _headerLabel;
    
    [SerializeField]
    private FontController _bodyLabel;
    
    private PermitNeededViewController _controller;
    
    // Configuration ----------
    public void Configure(PermitNeededViewConfig config)
    {
        _controller = config.controller;
        _permitImage.AsyncLoadSprite(config.imagePath);
        
        // The header format receives the permit name as {0}. The body receives the permit name as
        // {0} and the business name as {1}.
        _headerLabel.text = string.Format(AppSharedStrings.FailMessageTitleNotEnoughPermits, config.permitName);
        _bodyLabel.text = string.Format(AppSharedStrings.FailMessageBodyNotEnoughPermits, config.permitName, config.businessName);
    }
    
    // Button Callbacks ------
    public void OnFillOrderButtonPressed()
    {
        // Uses the controller set by Configure.
        _controller.GoToOrder();
    }
}
}
