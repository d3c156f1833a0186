/*
 * Supplies the order board with AppOrder instances: when its component wakes,
 * AppOrderFactoryInitalizer registers an AppOrderFactory as the global order factory, and
 * MakeOrder then wraps each message in an AppOrder.
 */
using UnityEngine;
using Belsavel.OrderBoard;

namespace Belsavel.Game
{
	public class AppOrderFactory : IOrderFactory
	{
		#region IOrderFactory implementation
		public IOrder MakeOrder (object orderMessage)
		{
			return new AppOrder(orderMessage as AppOrderMessage);
		}
		#endregion
	}
	
	public class AppOrderFactoryInitalizer : MonoBehaviour
	{
		void Awake()
		{
			OrderFactory.SetOrderFactory(new AppOrderFactory());
		}
	}
}
