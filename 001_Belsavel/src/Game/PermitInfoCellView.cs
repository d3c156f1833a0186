/*
 * Displays one permit cell. Its image loads from a URL, and exactly one of two labels is active:
 * the count label when the count is positive, the missing label otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
public class PermitInfoCellViewConfig
{
    public string imageUrl;
    public int count;
}

public class PermitInfoCellView : 
    MonoBehaviour, IConfigurable<PermitInfoCellViewConfig>
{
    [SerializeField]
    private Image _permitImage;
    
    [SerializeField]
    private FontController _positivePermitCountLabel;
    
    [SerializeField]
    private FontController _missingPermitCountLabel;
    
    public void Configure(PermitInfoCellViewConfig config)
    {
        _permitImage.AsyncLoadSprite(config.imageUrl);
        
        bool hasPermits = config.count > 0;
        _positivePermitCountLabel.gameObject.SetActive(hasPermits);
        _missingPermitCountLabel.gameObject.SetActive(!hasPermits);
        if(hasPermits)
        {
            // "n0" adds group separators and no decimals, so 1500 reads "x1,500" in a culture that
            // uses commas. For a count of zero or less this label is hidden and its text is left
            // unchanged.
            _positivePermitCountLabel.text = "x" + config.count.ToString("n0");   
        }
    }
}
}
