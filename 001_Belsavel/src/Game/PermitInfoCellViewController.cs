/*
 * Manages one permit info cell. Present instantiates the PermitInfoCell prefab under the parent
 * container through a load callback. Refresh pushes the current count and thumbnail URL into the
 * cell view, and Dismiss destroys the cell.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
public class PermitInfoCellViewController : IPoolableViewController
{
    const string kPrefabName = "PermitInfoCell";
    private RectTransform _parentContainer;
    private PermitInfoCellView _infoCellView;
    
    // Constructor
    public PermitInfoCellViewController(RectTransform parentContainer)
    {
        _parentContainer = parentContainer;
    }
    
    // Public Properties
    public int BusinessPermitCount { get; set; }
    public string BusinessPermitUrl { get; set; }
    
    public void Present()
    {
       ShowView();
    }
    
    private void ShowView()
    {
        PrefabLoader.InstantiateOnObject(_parentContainer.gameObject, kPrefabName, 
            delegate(GameObject obj)
        {
            _infoCellView = obj.GetComponent<PermitInfoCellView>();
            // The load callback applies any properties that were set before the prefab finished
            // loading.
            this.Refresh();
        });
    }
    
    public void Refresh()
    {
        // There is no view before the prefab loads or after Dismiss, so Refresh does nothing then.
        if (_infoCellView != null)
        {
            _infoCellView.Configure(new PermitInfoCellViewConfig()
            {
                imageUrl = BusinessPermitUrl,
                count = BusinessPermitCount
            });
        }
    }
    
    public void Dismiss()
    {
        if (_infoCellView != null)
        {
            PrefabLoader.DestroyObject(_infoCellView.gameObject, kPrefabName); 
            // Clearing the reference turns a second Dismiss, and later Refresh calls, into no-ops.
            _infoCellView = null;
        }
    }
}
}
