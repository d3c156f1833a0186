/*
 * Config struct whose only field is the customer service info view controller.
 */
namespace Belsavel.UI
{
	public struct CustomerServiceInfoViewConfig {
		public CustomerServiceInfoViewController controller;
	}
}
