using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Tooltip over one of the player's listings on sale, offering to withdraw it.
    /// </summary>
    public class TradingSaleItemTooltipView : MonoBehaviour
    {
        private TradingViewController _controller;
        private int _slotIndex;

        public void Configure(TradingViewController controller, int slotIndex)
        {
            _controller = controller;
            _slotIndex = slotIndex;
        }

        public void OnWithdrawPressed()
        {
            _controller.WithdrawSaleItem(_slotIndex);
        }
    }
}
