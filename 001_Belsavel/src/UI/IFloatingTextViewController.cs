/*
 * Floating text view that exposes its text and image and can be dismissed.
 */
namespace Belsavel.UI
{
	public interface IFloatingTextViewController {
		string Text { get; }
		string Image { get; }
		void DismissFloatingText();
	}
}
