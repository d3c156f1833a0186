/*
 * Writes the localized stage-complete text, formatted with the controller's StageIndex, into the
 * dialog's label.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetStageCompleteView : MonoBehaviour, IConfigurable<RepairOrderSetStageCompleteViewController>
        {
                [SerializeField]
                private FontController _stageLabel;
                
                public void Configure(RepairOrderSetStageCompleteViewController data)
                {
                        _stageLabel.text = AppStrings.Instance.StringForKey("REPAIR_ORDER_SET_STAGE_COMPLETE", data.StageIndex);
                }
        }
}
