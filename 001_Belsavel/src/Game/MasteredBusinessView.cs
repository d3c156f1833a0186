/*
 * Fills the mastered-business panel from a config carrying the business name and its controller.
 * Daily revenue and the header image path are pulled from the controller, and the panel is moved
 * onto the business on screen.
 */
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	using UnityEngine;

	public class MasterBusinessViewConfig
	{
		public MasteredBusinessViewController controller;
		public string businessName;
	}

	public class MasteredBusinessView : MonoBehaviour, IConfigurable<MasterBusinessViewConfig>
	{
		[SerializeField]
		private FontController _businessName;
		
		[SerializeField]
		private GameObject _masteryContainer;
		
		[SerializeField]
		private FontController _dailyRevenueAmount;
		
		[SerializeField]
		private Image _headerImage;
		
		public void Configure(MasterBusinessViewConfig config)
		{
			MasteredBusinessViewController controller = config.controller;

			_businessName.text = config.businessName;
			
			// The "n0" format adds group separators and drops decimals, so 12345 shows as 12,345
			// in an English culture.
			_dailyRevenueAmount.text = controller.DailyRevenue.ToString("n0");
			
			_headerImage.AsyncLoadSprite(controller.HeaderImagePath);

			// Needs a Canvas among the parents, because the business object's world position is
			// converted to a point on that canvas.
			Canvas canvas = GetComponentInParent<Canvas>();
			Vector3 position = canvas.GetUIWorldPoint(controller.SelectableObject.transform.position);
			transform.position = position;
		}
	}
}
