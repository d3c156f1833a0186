using UnityEngine;
using Belsavel.Core;
using Belsavel.DisplayNotice;
using Belsavel.UI;

namespace Belsavel.DailyBonus
{
    public class DailyBonusNoticeViewConfig
    {
        public DailyBonusNoticeViewController controller;
        public DailyBonusNoticeMessage message;
        public IDailyBonusHandler handler;
    }

    /// <summary>
    /// One cell per day of the streak, as many as the prefab holds; the day reached is
    /// highlighted, and today's bonus shown by the icon the collected coins fly from.
    /// </summary>
    public class DailyBonusNoticeView : MonoBehaviour, IConfigurable<DailyBonusNoticeViewConfig>
    {
        [SerializeField] private FontController[] _dayLabels;
        [SerializeField] private FontController[] _dayBonusLabels;
        [SerializeField] private GameObject[] _dayHighlights;
        [SerializeField] private FontController _bonusAmountLabel;
        [SerializeField] private RectTransform _bonusIcon;

        private DailyBonusNoticeViewController _controller;

        public void Configure(DailyBonusNoticeViewConfig config)
        {
            _controller = config.controller;
            DailyBonusNoticeMessage message = config.message;

            int[] dailyBonuses = message.dailyBonusArray ?? new int[0];
            for (int i = 0; i < _dayLabels.Length; i++)
            {
                bool hasDay = i < dailyBonuses.Length;
                _dayLabels[i].gameObject.SetActive(hasDay);
                _dayBonusLabels[i].gameObject.SetActive(hasDay);
                // Days count from 1; the streak so far is dailyBonusCount days.
                _dayHighlights[i].SetActive(hasDay && i + 1 == message.dailyBonusCount);
                if (hasDay)
                {
                    _dayLabels[i].text = config.handler != null ? config.handler.DayNumberString(i + 1) : (i + 1).ToString();
                    _dayBonusLabels[i].text = dailyBonuses[i].ToString("n0");
                }
            }

            _bonusAmountLabel.text = message.bonusAmount.ToString("n0");
        }

        public RectTransform GetBonusIconRect()
        {
            return _bonusIcon;
        }

        public void OnCollectPressed()
        {
            _controller.Collect();
        }
    }
}
