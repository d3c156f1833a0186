/*
 * Shows a collected-revenue slider. Configure writes the revenue with a leading '+' and group
 * separators, then picks one of two messages by mastered-business count. When the view begins to
 * show, a coroutine asks the controller to dismiss it after _dismissDelay seconds. The controller
 * reference is cleared on dismiss, so a timer that ends later does nothing.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;

/// <summary>
/// Configuration information used when configuring the view.
/// </summary>
public struct RevenueCollectionViewConfig 
{
	public long Revenue;
	public int NumberOfMasteredBusinesses;
	public RevenueCollectionViewController Controller;
}

public class RevenueCollectionView : MonoBehaviour, IConfigurable<RevenueCollectionViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
{
	[SerializeField]
	private FontController _revenueLabel;
	
	[SerializeField]
	private FontController _messageLabel;
	
	[SerializeField]
	private float _dismissDelay = 2.5f;

	private RevenueCollectionViewController _controller;

	void Awake()
	{
		// Show and dismiss events come from the ViewShowHideHelper on the same object; OnDestroy
		// removes the subscription.
		this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
	}
	
	void OnDestroy()
	{
		this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
	}

	public void Configure(RevenueCollectionViewConfig data)
	{
		_controller = data.Controller;
		
    	// Example: Revenue 1234567 shows as "+1,234,567" in a culture that groups digits with
    	// commas.
    	_revenueLabel.text = "+" + data.Revenue.ToString("n0");
	
		// Zero or a negative count uses the message without a business count.
		if(data.NumberOfMasteredBusinesses > 0)
		{
			_messageLabel.text = string.Format(AppSharedStrings.RevenueCollectionMessageWithBusinesses, data.NumberOfMasteredBusinesses);
		}
		else
		{
			_messageLabel.text = AppSharedStrings.RevenueCollectionMessageWithoutBusinesses;
		}
	}
	
	#region IViewShowBeginSubscriber implementation

	public void OnViewShowBegin(GameObject view)
	{
		StartCoroutine(DismissAfterDelay(_dismissDelay));
	}

	IEnumerator DismissAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Null when the view was dismissed before the delay ended.
		if(_controller != null)
		{
			_controller.Dismiss();
		}
	}
	#endregion
	#region IViewDismissSubscriber implementation

	public void OnViewDismiss(GameObject view)
	{
		_controller = null;		
	}
	
	#endregion
}
