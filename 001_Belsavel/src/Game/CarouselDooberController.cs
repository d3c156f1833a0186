/*
 * Keeps an ordered queue of doobers and shows them in a carousel prefab that is loaded
 * asynchronously into a given container. Doobers can be added before the prefab finishes loading;
 * they wait in the list and are placed in slots when the load callback runs. Only the first
 * MaxVisible entries get a slot and are visible, and only the head of the queue is highlighted.
 * Slots are handed out round-robin through _nextContainer rather than by list index. Cleanup
 * returns the view to the prefab loader but leaves the doober list intact.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using U = UnityEngine;

namespace Belsavel.Game
{
    public class CarouselDooberController : IDooberController
    {
        private DooberCarouselView _view;
        private IPrefabLoadRequest _loadRequest;
        /// <summary>
        /// Slot index for the next doober made visible; it wraps at MaxVisible and carries over
        /// across collects, so it is not tied to a doober's list position.
        /// </summary>
        private int _nextContainer;

        private readonly List<IDoober> _doobers = new List<IDoober>();

        private static string kPrefabName = "DooberCarousel";

        public CarouselDooberController(U.Transform container)
        {
            LoadCarousel(container);
        }

        private void CancelLoadRequest()
        {
            if(_loadRequest != null)
            {
                _loadRequest.Cancel();
                _loadRequest = null;
            }
        }

        private void LoadCarousel(U.Transform container)
        {
            if(container == null)
            {
                return;
            }

            // Runs when the prefab arrives: it places every queued doober that fits, then hides
            // the overflow and highlights the head.
            _loadRequest = PrefabLoader.InstantiateOnObject(container.gameObject, kPrefabName, delegate (U.GameObject obj) 
            {
                _view = obj.GetComponent<DooberCarouselView>();
                _view.OnReuse();

                for(int i = 0; i < _doobers.Count; ++i)
                {
                    RefreshDooberContainer(_doobers[i], i);
                }

                RefreshVisibility();
            });
        }

        #region IDooberController implementation

        public void Add(IDoober doober)
        {
            _doobers.Add(doober);
            doober.Controller = this;
            RefreshDooberContainer(doober, _doobers.Count - 1);
            RefreshVisibility();
        }

        public void Collect(IDoober doober)
        {
            // Doobers that are unknown or already collected are ignored, so a repeated call does
            // nothing.
            if(_doobers.Contains(doober))
            {
                _doobers.Remove(doober);

                if(_view != null)
                {
                    _view.AdvanceCarousel();
                }
                RefreshVisibility();
            }
        }

        public void CollectNext()
        {
            // Only asks the head doober to collect itself; the list is changed in
            // Collect(IDoober), not here.
            if(!_doobers.IsEmpty()) {
                _doobers[0].Collect();
            }
        }

        public void RemoveAll()
        {
            for(int i = 0; i < _doobers.Count; ++i)
            {
                _doobers[i].Cleanup();
            }

            _doobers.Clear();
        }

        public void RefreshContainer(U.Transform container)
        {
            if(_view == null)
            {
                // With no view yet, any pending load into the old container is dropped and a fresh
                // one is started in the new container.
                CancelLoadRequest();
                LoadCarousel(container);
            } else {
                // Passing false for worldPositionStays keeps the carousel's local layout relative
                // to the new parent.
                _view.transform.SetParent(container, false);
            }
        }

        public void Cleanup()
        {
            CancelLoadRequest();

            if(_view != null) {
                _view.OnStore();
                PrefabLoader.DestroyObject(_view.gameObject, kPrefabName);
                _view = null;
            }
        }

        #endregion

        #region Helpers

        private void RefreshDooberContainer(IDoober doober, int index)
        {
            if(_view == null)
            {
                return;
            }

            // Example with MaxVisible 3 and four doobers: the first three take slots 0, 1 and 2,
            // and the fourth stays hidden. After the head is collected, the fourth moves to index
            // 2 and RefreshVisibility gives it slot 0, because _nextContainer has wrapped.
            if(index < _view.MaxVisible) {
                doober.IsVisible = true;
                doober.RefreshContainer(_view.GetContainer(_nextContainer));
                _nextContainer = (_nextContainer + 1) % _view.MaxVisible;
            }
        }

        private void RefreshVisibility()
        {
            if(_view == null)
            {
                return;
            }

            for(int i = 0; i < _doobers.Count; ++i)
            {
                IDoober doober = _doobers[i];

                if(i < _view.MaxVisible)
                {
                    // Doobers that are already visible keep their slot; only newly revealed ones
                    // draw the next slot.
                    if(!doober.IsVisible) {
                        RefreshDooberContainer(doober, i);
                    }
                } else {
                    doober.IsVisible = false;
                }

                doober.IsHighlighted = i == 0; 
            }
        }

        #endregion
    }
}
