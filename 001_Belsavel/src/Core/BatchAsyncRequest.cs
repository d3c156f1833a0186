/*
 * Treats a list of async requests as one request. It finishes when every request finishes or as
 * soon as any request reports an error. Reading IsFinished polls the list and drops finished
 * entries, and Progress and keepWaiting both read IsFinished, so reading either of them also
 * updates the state. A Unity coroutine that yields this object polls keepWaiting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class BatchAsyncRequest : CustomYieldInstruction, IAsyncRequest
    {
        private List<IAsyncRequest> _requests;

        private string _error;
        private int _completedRequests;
        
        public BatchAsyncRequest(List<IAsyncRequest> bundleRequests)
        {
            _error = null;
            
            // The list is stored without copying and shrinks in place, so the caller's list
            // empties as its requests finish.
            _requests = bundleRequests;
        }
        
        public string Error
        {
            get { return _error; }
        }

        public bool IsFinished
        {
            get
            {
                if (Error != null)
                {
                    return true;
                }

                UpdateCompletionState();
                // An empty list counts as finished, so a batch with no requests completes at once.
                return _requests.Count == 0;
            }
        }

        public float Progress
        {
            get
            {
                if (IsFinished)
                {
                    return 1.0f;
                }

                // Example: four requests, one finished and the others at 0.5, 0 and 0, give (1 +
                // 0.5) / 4 = 0.375.
                float totalRequests = _requests.Count + _completedRequests;
                
                float progress = _completedRequests;
                for (int i = 0; i < _requests.Count; i++)
                {
                    var request = _requests[i];
                    
                    progress += request.Progress;
                }
                
                return progress/(totalRequests);
            }
        }

        void UpdateCompletionState()
        {
            for (int i = 0; i < _requests.Count; i++)
            {
                var request = _requests[i];
                
                if (request.Error != null)
                {
                    // On the first error, the remaining requests count as completed and the list
                    // is cleared, which ends the batch.
                    _completedRequests += _requests.Count;
                    _requests.Clear();
                    
                    _error = request.Error;
                    
                    break;
                }

                if (request.IsFinished)
                {
                    _requests.RemoveAt(i);
                    i --;
                    _completedRequests ++;
                }
            }
        }

        

        public override bool keepWaiting
        {
            get
            {
                return !IsFinished;
            }
        }
    }
}
