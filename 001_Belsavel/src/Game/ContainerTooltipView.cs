/*
 * Shows a floating tooltip over a container cell with its name, its fill count against capacity,
 * and a population or mastery-star badge. ContainerTooltipViewConfig carries a snapshot of those
 * values. ContainerTooltipView hides every sub-view and then turns on either the normal layout or
 * the full layout, depending on isFull. ContainerTooltipViewController loads or reuses the view,
 * subscribes to container add, remove and slot-unlock events so that each one rebuilds the config
 * through Refresh, and keeps the view pinned to the cell with FollowTransformUIObject. Dismissing
 * cancels the load request and hides the view, and the dismiss callback then drops the event
 * subscriptions and view references.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class ContainerTooltipViewConfig 
    {
        public bool isHouseContainer;

        public bool isBusinessContainer;

        public bool isFull;

        public string itemName;

        public int itemCount;

        /// <summary>
        /// The controller fills this with the unlocked slot count, so the label shows stored items
        /// against the slots usable now.
        /// </summary>
        public int capacity;

        /// <summary>
        /// In the normal layout a positive population takes precedence over mastery stars, so at
        /// most one badge is shown.
        /// </summary>
        public int population;

        public int masteryStars;
    }

    public class ContainerTooltipView : MonoBehaviour, IConfigurable<ContainerTooltipViewConfig> 
    {
        public float DisplayOffsetDistance
        {
            get { return _displayOffsetDistance; }
        }

        /// <summary>
        /// Starts with ResetState because the view can be reused, so nothing from a previous
        /// configure stays visible. In the normal layout the badge is population if it is above 0,
        /// otherwise mastery stars if they are above 0, otherwise none; for example, population 0
        /// and stars 12 shows the stars badge. In the full layout the badges follow the container
        /// type flags instead of the values, so a house container shows its population badge even
        /// when the population is 0.
        /// </summary>
        public void Configure(ContainerTooltipViewConfig config)
        {
            ResetState();
            if ( ! config.isFull )
            {
                _normalView.SetActive(true);

                _nameLabel.text = config.itemName;
                // Renders as count/capacity; for example, 3 items and capacity 5 give "3/5".
                _capacityLabel.text = string.Format("{0}/{1}", config.itemCount, config.capacity);
                if (config.population > 0)
                {
                    _populationView.SetActive(true);
                    // The n0 format adds group separators and no decimals, so 12345 becomes
                    // "12,345" under an English culture.
                    _populationLabel.text = config.population.ToString("n0");
                }
                else if (config.masteryStars > 0)
                {
                    _masteryStarsView.SetActive(true);
                    _masteryStarsLabel.text = config.masteryStars.ToString("n0");
                }
                _houseIconView.SetActive(config.isHouseContainer);
                _businessIconView.SetActive(config.isBusinessContainer);
            }
            else
            {
                _fullView.SetActive(true);

                _fullNameLabel.text = config.itemName;
                _fullCapacityLabel.text = string.Format("{0}/{1}", config.itemCount, config.capacity);
                _fullPopulationView.SetActive(config.isHouseContainer);
                _fullMasteryStarsView.SetActive(config.isBusinessContainer);
                // Each shown badge's label gets its text here; a hidden one keeps whatever text
                // it had from an earlier configure.
                if (config.isHouseContainer)
                {
                    _fullPopulationLabel.text = config.population.ToString("n0");
                }
                if (config.isBusinessContainer)
                {
                    _fullMasteryStarsLabel.text = config.masteryStars.ToString("n0");
                }
                _fullHouseIconView.SetActive(config.isHouseContainer);
                _fullBusinessIconView.SetActive(config.isBusinessContainer);
            }
        }

        /// <summary>
        /// Turns off every toggled object in both layouts; Configure relies on this because it only
        /// ever activates pieces.
        /// </summary>
        private void ResetState()
        {
            _normalView.SetActive(false);
            _populationView.SetActive(false);
            _masteryStarsView.SetActive(false);
            _houseIconView.SetActive(false);
            _businessIconView.SetActive(false);

            _fullView.SetActive(false);
            _fullPopulationView.SetActive(false);
            _fullMasteryStarsView.SetActive(false);
            _fullHouseIconView.SetActive(false);
            _fullBusinessIconView.SetActive(false);
        }

        #region Members

        [SerializeField]
        private GameObject _normalView;
        [SerializeField]
        private GameObject _populationView;
        [SerializeField]
        private GameObject _masteryStarsView;
        [SerializeField]
        private GameObject _houseIconView;
        [SerializeField]
        private GameObject _businessIconView;
        [SerializeField]
        private FontController _nameLabel;
        [SerializeField]
        private FontController _capacityLabel;
        [SerializeField]
        private FontController _populationLabel;
        [SerializeField]
        private FontController _masteryStarsLabel;

        [SerializeField]
        private GameObject _fullView;
        [SerializeField]
        private GameObject _fullPopulationView;
        [SerializeField]
        private GameObject _fullMasteryStarsView;
        [SerializeField]
        private GameObject _fullHouseIconView;
        [SerializeField]
        private GameObject _fullBusinessIconView;
        [SerializeField]
        private FontController _fullNameLabel;
        [SerializeField]
        private FontController _fullCapacityLabel;
        [SerializeField]
        private FontController _fullPopulationLabel;
        [SerializeField]
        private FontController _fullMasteryStarsLabel;

        /// <summary>
        /// The controller uses this as the y component of the follow offset, so the default -2.5
        /// places the tooltip at a negative vertical offset from the cell.
        /// </summary>
        [SerializeField]
        private float _displayOffsetDistance = -2.5f;
        #endregion
    }

    public class ContainerTooltipViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Only stores the item and cell behaviour; no view or event subscription exists until
        /// Present is called.
        /// </summary>
        public ContainerTooltipViewController(IAppItem appItem, IContainerCellBehaviour cellBehaviour)
        {
            _appItem = appItem;
            _cellBehaviour = cellBehaviour;
        }

        /// <summary>
        /// Removes the same three handlers that OnViewDismiss removes; removing a handler that is
        /// not subscribed leaves a C# event unchanged.
        /// </summary>
        private void OnDestroy()
        {
            ContainerModel.OnContainerItemAddedToSlot  -= OnContainerItemAdded;
            ContainerModel.OnContainerItemRemovedFromSlot -= OnContainerItemRemoved;

            _cellBehaviour.ContainerModel.OnContainerSlotUnlocked -= this.Refresh;
        }

        public static void Present(ContainerTooltipViewController controller)
        {
            // The view is set up only when the load callback passed to ReuseOrCreate runs.
            controller.ShowView();
        }

        public bool IsShowing
        {
            // True from the load callback until OnViewDismiss clears the reference.
            get { return _reusableView != null; }
        }

        private void ShowView()
        {
            // Subscriptions are made inside the callback, so no refresh runs before a view exists.
            // The add and remove events are static on ContainerModel, so a change in any container
            // refreshes this tooltip, while slot unlocks are taken only from this cell's model.
            _viewLoadRequest  = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("ContainerInfoView", 
                reusableView => {
                    ContainerModel.OnContainerItemAddedToSlot  += OnContainerItemAdded;
                    ContainerModel.OnContainerItemRemovedFromSlot += OnContainerItemRemoved;

                    _cellBehaviour.ContainerModel.OnContainerSlotUnlocked += this.Refresh;

                    _reusableView = reusableView;
                    _tooltipView = reusableView.GetComponent<ContainerTooltipView>();
                    _followTransformUIObject = _tooltipView.gameObject.GetOrAddComponent<FollowTransformUIObject>();
                    // Refresh runs before Show, so the view is shown with its content and position
                    // already set.
                    Refresh();

                    // register the view to receive events and display the view itself.
                    _reusableView.SubscribeToViewEvents(this);
                    _reusableView.Show();

                    ViewManagerRegistry.MainViewManager.MoveToBottom(_reusableView.gameObject);
                } );
        }


        /// <summary>
        /// Refresh this instance.
        /// </summary>
        private void Refresh()
        {
            // _tooltipView stays null until the load callback assigns it, so a call before then
            // does nothing.
            if (_tooltipView == null)
            {
                return;
            }
            _tooltipView.Configure(new ContainerTooltipViewConfig 
            {
                isHouseContainer = _appItem.IsHouseContainer,
                isBusinessContainer = _appItem.IsBusinessContainer,
                isFull = _cellBehaviour.IsFull,
                itemName = _appItem.Item.Name,
                itemCount = _cellBehaviour.ContainerItemCount,
                capacity = _cellBehaviour.UnlockedSlotsCount,
                population = _cellBehaviour.Population,
                masteryStars = _cellBehaviour.MasteryStars
            });
            // Each refresh retargets and re-enables following, which undoes the disable done on
            // dismissal.
            _followTransformUIObject.TargetTransform = _cellBehaviour.CellTransform;
            _followTransformUIObject.Offset = new Vector3(0, _tooltipView.DisplayOffsetDistance);
            _followTransformUIObject.enabled = true;
        }

        /// <summary>
        /// Both handlers ignore their arguments and rebuild the whole tooltip.
        /// </summary>
        private void OnContainerItemAdded(AppCellMessage addedAppCellMessage, AppCellMessage sender)
        {
            Refresh();
        }

        private void OnContainerItemRemoved(IAppItem item, AppCellMessage sender)
        {
            Refresh();
        }

        #region IViewDismissSubscriber (interface+implementation){
        /// <summary>
        /// Cancels the load request and hides the view only if one has been delivered; the rest of
        /// the teardown happens in OnViewDismiss.
        /// </summary>
        public void Dismiss()
        {
            _viewLoadRequest.Cancel();
            if ( _reusableView != null )
                _reusableView.Hide();
        }
        /// <summary>
        /// Undoes the load callback's subscriptions and view reference. The follow component is
        /// disabled rather than removed, so a later Present gets it back through GetOrAddComponent,
        /// and _tooltipView is kept.
        /// </summary>
        public void OnViewDismiss(UnityEngine.GameObject view)
        {
            ContainerModel.OnContainerItemAddedToSlot  -= OnContainerItemAdded;
            ContainerModel.OnContainerItemRemovedFromSlot -= OnContainerItemRemoved;

            _cellBehaviour.ContainerModel.OnContainerSlotUnlocked -= this.Refresh;

            // view is destroyed, remove references
            if (_reusableView != null)
            {
                _reusableView.UnsubscribeToViewEvents(this);
                _reusableView = null;
            }

            if (_followTransformUIObject != null)
            {
                _followTransformUIObject.enabled = false;
            }
        }
        #endregion

        #region Members

        private ContainerTooltipView _tooltipView;
        private ReusableView _reusableView;

        private FollowTransformUIObject _followTransformUIObject;
        private IAppItem _appItem;
        private IContainerCellBehaviour _cellBehaviour;
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();
        #endregion
    }
}
