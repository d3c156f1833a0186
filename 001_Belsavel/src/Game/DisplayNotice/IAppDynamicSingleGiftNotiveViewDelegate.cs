/*
 * Exposes header, body and action text, a quantity, a population value and two image names, plus
 * callbacks for the close and action buttons.
 */
namespace Belsavel.Game.DisplayNotice
{
    public interface IAppDynamicSingleGiftNotiveViewDelegate
    {
        string HeaderText { get; }
        string BodyText { get; }
        string ActionText { get; }
        int Quantity { get; }
        int Population { get; }
        string ImageName { get; }
        string ImagePrefab { get; }

        void CloseButtonTriggered();
        void ActionButtonTriggered();
    }
}
