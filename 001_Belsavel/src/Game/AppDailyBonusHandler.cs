/*
 * Handles the game side of the daily bonus. When a notice is set, the bonus is taken off the
 * displayed cash. On collection it logs the coin flow, blocks touches, and flies the cash reward
 * from the notice's bonus icon. When the flight finishes it calls AddToDisplayValue on the reward,
 * dismisses the notice dialog and removes the touch blocker, so touches stay blocked from
 * collection until the flight lands.
 */
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using AppStrings = Belsavel.Core.AppStrings;
using Belsavel.DailyBonus;
using Belsavel.DisplayNotice;
using Belsavel.Core;

using UnityEngine;

namespace Belsavel.Game {    
    public class AppDailyBonusHandler : IDailyBonusHandler {
        
        private TouchEatingViewController _touchEatingViewController;

        public void OnDailyBonusNoticeSet(DailyBonusNoticeMessage notice) {
            if(notice != null) {
                // The displayed cash is lowered by the bonus here. The completion callback in
                // AnimateCollect later calls AddToDisplayValue for the reward.
                DisplayValueManager.AdjustDisplayValue(DisplayValueManager.kCashKey, -notice.bonusAmount); 
            }
        }

        public void OnDailyBonusCollected(DailyBonusNoticeViewController controller) {
            if (controller != null) {
                IReward reward = new CashReward(controller.GetBonusAmount());
                int amount = reward.Count();

                CoinFlowTrackUtils.LogCoinflow(true, "DailyBonus", null, null, string.Empty, 0, amount);

                AnimateCollect(reward, controller);
                SetInteractionEnabled(false);
            }
        }

        public string DayNumberString(int dayNumber) {
            return string.Format(Core.GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("DAILY_BONUS:DAY_NUMBER"), dayNumber);
        }

        private void AnimateCollect(IReward reward, DailyBonusNoticeViewController controller) {
            RectTransform fromRect = controller.GetView().GetBonusIconRect();
            IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, fromRect);
            config.prefabName = "HUDFlyingObject";
            config.completionCallback = ()=>{ 
                reward.AddToDisplayValue();
                controller.DismissDialog();
                SetInteractionEnabled(true);
            };
            FlyingObjectViewController.Present(new FlyingObjectViewController(config));
        }
        
        /// <summary>
        /// At most one touch-eating view is held at a time. Disabling presents one only if none is
        /// held, and enabling dismisses and forgets it, so repeated calls in either direction add
        /// nothing.
        /// </summary>
        private void SetInteractionEnabled(bool enabled) {
            if (enabled) {
                if(_touchEatingViewController != null) {
                    _touchEatingViewController.Dismiss();
                    _touchEatingViewController = null;
                }
            } else {
                if(_touchEatingViewController == null) {
                    _touchEatingViewController = new TouchEatingViewController(TouchEatingViewController.Type.AboveUI, 5f);
                    TouchEatingViewController.Present(_touchEatingViewController);
                }
            }
        }
    }
}
