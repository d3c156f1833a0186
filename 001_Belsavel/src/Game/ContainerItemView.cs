/*
 * Draws one slot of a container grid and passes taps on it back to the shared controller.
 * Configure resets the state panels, then turns on exactly one of locked, filled or empty. Filled
 * slots get their count badges and item image, and empty slots get their add-house or add-business
 * prompts. The slot-unlock animation is fired through the Animator. After a set delay, a coroutine
 * calls the controller's CleanupAnimation.
 */
namespace Belsavel.Game
{
    using System.Collections;
    using Belsavel.Core;
    using Belsavel.UI;
    using UnityEngine;

    /// <summary>
    /// Settings for Configure. isLocked wins over isFilled, and isNextAvailable and the two
    /// container-type flags only count when the slot is neither locked nor filled.
    /// </summary>
    public class ContainerItemViewConfig
    {
        public ContainerViewController controller;
        public string prefabName;
        public string itemImagePath;
        public int population;
        public int masteryStars;
        public bool isLocked;
        public bool isNextAvailable;
        public bool isFilled;
        public bool isHouseContainer;
        public bool isBusinessContainer;
    }

    public class ContainerItemView : MonoBehaviour, IConfigurable<ContainerItemViewConfig>, ICollectionViewElement
    {
        [SerializeField] GameObject _filledView;
        [SerializeField] GameObject _nextAvailableView;
        [SerializeField] GameObject _lockedView;
        [SerializeField] GameObject _emptyView;

        [SerializeField] GameObject _populationView;
        [SerializeField] GameObject _masteryStarsView;
        [SerializeField] FontController _populationText;
        [SerializeField] FontController _masteryStarsText;

        [SerializeField] GameObject _addHouseView;
        [SerializeField] GameObject _addBusinessView;

        [SerializeField] UI3DImage _itemImage;

        [SerializeField] Animator _animator;
        [SerializeField] float _unlockAnimationDuration = 0.7f;

        /// <summary>
        /// Slot position sent to the controller's ItemTapped when the filled view is tapped.
        /// </summary>
        public int Index { get; set; }

        private ContainerViewController _controller;

        public void Configure(ContainerItemViewConfig config)
        {
            _controller = config.controller;

            // Hides the four state panels first, so a reused element shows only the one chosen
            // below.
            ResetViews();

            if (config.isLocked)
            {
                _lockedView.SetActive(true);
            }
            else if (config.isFilled)
            {
                _filledView.SetActive(true);

                // A count of zero hides its badge. The n0 format adds group separators, so a
                // population of 1234 shows as 1,234 in an English culture.
                _populationView.SetActive(config.population > 0);
                _masteryStarsView.SetActive(config.masteryStars > 0);
                if (config.population > 0)
                {
                    _populationText.text = config.population.ToString("n0");
                }
                else if (config.masteryStars > 0)
                {
                    _masteryStarsText.text = config.masteryStars.ToString("n0");
                }

                // The final true is passed through to UI3DImage.Setup; CleanUp later releases this
                // image through Cleanup.
                _itemImage.Setup(config.prefabName, config.itemImagePath, true);
            }
            else
            {
                _emptyView.SetActive(true);

                _addHouseView.SetActive(config.isHouseContainer);
                _addBusinessView.SetActive(config.isBusinessContainer);

                if (config.isNextAvailable)
                {
                    _nextAvailableView.SetActive(true);
                }
            }
        }

        public void CleanUp()
        {
            _itemImage.Cleanup();
        }

        private void ResetViews()
        {
            _filledView.SetActive(false);
            _lockedView.SetActive(false);
            _emptyView.SetActive(false);
            _nextAvailableView.SetActive(false);
        }

        public void FilledViewTapped()
        {
            _controller.ItemTapped(Index);
        }

        public void AddItemsTapped()
        {
            _controller.AddItems();
        }

        public void AnimateSlotUnlock()
        {
            _animator.SetTrigger("SlotUnlock");

            // Runs the controller's CleanupAnimation once _unlockAnimationDuration has passed, 0.7
            // seconds by default.
            StartCoroutine(this.WaitForDelay(_unlockAnimationDuration, _controller.CleanupAnimation));
        }

        public IEnumerator WaitForDelay(float delay, System.Action callback)
        {
            // WaitForSeconds counts scaled game time, so a lower time scale stretches the wait
            // before the callback.
            yield return new WaitForSeconds(delay);
            callback();
        }
    }
}
