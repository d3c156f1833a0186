/*
 * Dialog view that shows whether a disconnected building and the train station are linked by road,
 * with buttons to start or finish road editing. Configure copies state from its controller into
 * two toggles and the button set. Each button handler forwards straight to that controller, so
 * Configure must run before any tap reaches it. The view registers with the ViewShowHideHelper on
 * its own object for its whole lifetime.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class DisconnectedRoadsView : MonoBehaviour, IConfigurable<DisconnectedRoadsViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        private DisconnectedRoadsViewController _controller;

        [SerializeField]
        private Toggle _trainStationConnectionToggle;

        [SerializeField]
        private Toggle _buildingsConnectionToggle;

        [SerializeField]
        private GameObject _editConfirmButton;

        [SerializeField]
        private GameObject _editCancelButton;

        [SerializeField]
        private GameObject _beginEditButton;

        void Awake()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(DisconnectedRoadsViewController controller)
        {
            _controller = controller;

            // All three buttons are hidden first so that exactly one layout remains: confirm plus
            // cancel while editing, otherwise only begin-edit.
            _editConfirmButton.SetActive(false);
            _editCancelButton.SetActive(false);
            _beginEditButton.SetActive(false);

            if (_controller.IsEditing)
            {
                _editConfirmButton.SetActive(true);
                _editCancelButton.SetActive(true);
            }
            else
            {
                _beginEditButton.SetActive(true);
            }

            _trainStationConnectionToggle.SetIsOn(_controller.TrainStationIsConnected);
            _buildingsConnectionToggle.SetIsOn(_controller.BuildingsAreConnected);
        }
        
        public void OnViewShowBegin(GameObject view)
        {
        }

        public void OnConfirmEditTapped()
        {
            _controller.OnConfirmEditTapped();
        }

        public void OnCancelEditTapped()
        {
            _controller.OnCancelEditTapped();
        }

        public void OnBeginEditTapped()
        {
            _controller.OnBeginEditTapped();
        }
    }
}
