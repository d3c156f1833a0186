/*
 * Forwards the road edit dialog's confirm and close buttons to the controller that Configure
 * assigns.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{    
    public class RoadEditInfoView : MonoBehaviour, IConfigurable<RoadEditInfoViewController>
    {
        private RoadEditInfoViewController _controller;
        
        public void Configure(RoadEditInfoViewController controller)
        {
            _controller = controller;
        }
        
        public void OnConfirmPressed()
        {
            _controller.ConfirmEditChanges();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}
